namespace Ralsanex.Kernos.Shell.Configuration.Compatibility
{
	/// <summary>The platform the shell runs on.</summary>
	public enum KernosPlatform { PC, FTB200, FTB500, FTB1 }
}
