/*
 * Static accessors that look up localized strings by fixed keys, used by the exception classes to
 * build their default messages. Each call asks one shared ResourceManager for the value in the
 * current UI culture.
 */
namespace Ralsanex.Protocol.Services.Script.Recorder.Resources {
using System.Resources;
using System.Runtime.CompilerServices;

	internal sealed class ResourceHelper{
		
		private static ResourceManager resourceManager = null;

		static ResourceHelper() {
			// Built from this type, so it looks for resources under the type's full name in its
			// own assembly; a missing key makes GetString return null.
			resourceManager = new ResourceManager(typeof(ResourceHelper));
		}
		
		/// <summary>
		/// Private so the class is used only through its static members.
		/// </summary>
		private ResourceHelper() {}

		internal static string ChannelNotFound() {
			return resourceManager.GetString("ChannelNotFound");
		}
		
		internal static string ChannelNotFoundDefault() {
			return resourceManager.GetString("ChannelNotFoundDefault");
		}
		
		internal static string CodeProviderNotFound() {
			return resourceManager.GetString("CodeProviderNotFound");
		}
		
		internal static string CodeProviderNotFoundDefault() {
			return resourceManager.GetString("CodeProviderNotFoundDefault");
		}
		
		internal static string InternalHashcodeError() {
			return resourceManager.GetString("InternalHashcodeError");
		}

		internal static string SpecialCallError() {
			return resourceManager.GetString("SpecialCallError");
		}

		internal static string ObjectAlreadyExist() {
			return resourceManager.GetString("ObjectAlreadyExist");
		}

		internal static string NameAlreadyExist() {
			return resourceManager.GetString("NameAlreadyExist");
		}

		internal static string GeneratorNotInitialized() {
			return resourceManager.GetString("GeneratorNotInitialized");
		}
	}
}
