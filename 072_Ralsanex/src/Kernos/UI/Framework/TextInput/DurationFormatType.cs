/*
 * Lists the four duration format choices that a text input can be given.
 */
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	public enum DurationFormatType
	{
		DurationDhms,
		DurationHms,
		DurationHm,
		DurationMs
	}
}
