namespace Ralsanex.Kernos.Shell.Configuration.Compatibility
{
	/// <summary>The layout of the full virtual keyboard.</summary>
	public enum KeyboardLayout { QWERTY, AZERTY, ABCDEF }
}
