namespace Ralsanex.Kernos.Shell.Configuration.Compatibility
{
	/// <summary>The shell's colour theme.</summary>
	public enum ColorTheme { Blue, Green, Silver }
}
