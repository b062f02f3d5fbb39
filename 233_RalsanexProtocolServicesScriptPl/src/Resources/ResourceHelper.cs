namespace Ralsanex.Protocol.Services.Script.Player.Resources {
using System.Resources;

	/// <summary>
	/// Static-only access point to the localized messages of the script player.
	/// </summary>
	internal sealed class ResourceHelper {

		private static ResourceManager resourceManager = new ResourceManager(typeof(ResourceHelper));

		private ResourceHelper() {}

		internal static string BadEntryDirective() {
			return resourceManager.GetString("BadEntryDirective");
		}

		internal static string InvalidOutpathDirective() {
			return resourceManager.GetString("InvalidOutpathDirective");
		}

		internal static string DirMustExist() {
			return resourceManager.GetString("DirMustExist");
		}

		internal static string ScriptCompilingError() {
			return resourceManager.GetString("ScriptCompilingError");
		}

		internal static string ScriptRunningError() {
			return resourceManager.GetString("ScriptRunningError");
		}

		internal static string EntryPointNotFound() {
			return resourceManager.GetString("EntryPointNotFound");
		}

		internal static string ErrorOccured() {
			return resourceManager.GetString("ErrorOccured");
		}

		internal static string BadDirective() {
			return resourceManager.GetString("BadDirective");
		}
	}
}
