using System;

namespace Meltevio.Math3d
{
	public struct Quaternion
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		/// <summary>
		/// Sets X, Y or Z by index 0, 1 or 2.
		/// </summary>
		public float this[int i]
		{
			set
			{
				switch (i)
				{
					case 0: X = value; break;
					case 1: Y = value; break;
					case 2: Z = value; break;
					default: throw new IndexOutOfRangeException();
				}
			}
		}
	}
}
