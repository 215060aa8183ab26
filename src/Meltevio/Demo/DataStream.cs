using System;
using System.IO;

namespace Meltevio.Demo
{
	/// <summary>
	/// Finds the demo's data files (music, pictures, models), which live in one folder.
	/// </summary>
	public class DataStream
	{
		/// <summary>
		/// The data folder, by default "data" beside the program.
		/// </summary>
		public static string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

		public static string GetPath(string strName)
		{
			return Path.Combine(Folder, strName);
		}
	}
}
