namespace Ralsanex.Kernos.Licensing.Properties
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Kernos.Licensing.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string DocumentCorruptedExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("DocumentCorruptedExceptionMessage", resourceCulture);
			}
		}

		internal static string ExecutionUnauthorizedExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("ExecutionUnauthorizedExceptionMessage", resourceCulture);
			}
		}

		internal static string InvalidKeyExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("InvalidKeyExceptionMessage", resourceCulture);
			}
		}

		internal static string InvalidSerialNumberExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("InvalidSerialNumberExceptionMessage", resourceCulture);
			}
		}

		internal static string LicensingSystemVersionNotSupportedExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("LicensingSystemVersionNotSupportedExceptionMessage", resourceCulture);
			}
		}
		
		internal static string PlatformNotSupportedExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("PlatformNotSupportedExceptionMessage", resourceCulture);
			}
		}

		internal static string StorageExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("StorageExceptionMessage", resourceCulture);
			}
		}

		internal static string UnknownDocumentTypeExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("UnknownDocumentTypeExceptionMessage", resourceCulture);
			}
		}

		internal static string UnknownKeyExceptionMessage
		{
			get
			{
				return ResourceManager.GetString("UnknownKeyExceptionMessage", resourceCulture);
			}
		}
	}
}
