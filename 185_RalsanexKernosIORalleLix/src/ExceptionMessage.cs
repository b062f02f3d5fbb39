using System.Resources;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// Provides access to the exception message texts of this assembly (ExceptionMessage.resx).
	/// </summary>
	internal static class ExceptionMessage
	{
		static readonly ResourceManager resourceManager =
			new ResourceManager("Ralsanex.Kernos.IO.RalleLix.ExceptionMessage", typeof(ExceptionMessage).Assembly);

		/// <summary>
		/// Returns null when no resource with this name exists.
		/// </summary>
		internal static string GetString(string name)
		{
			return resourceManager.GetString(name);
		}
	}
}
