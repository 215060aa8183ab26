namespace Meltevio
{
	/// <summary>
	/// A rendering context made by Base.CreateContext and made current through Base.Context.
	/// </summary>
	public abstract class Context
	{
	}
}
