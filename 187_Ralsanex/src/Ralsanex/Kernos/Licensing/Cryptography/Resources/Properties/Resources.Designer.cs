namespace Ralsanex.Kernos.Licensing.Cryptography.Resources.Properties
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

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
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Kernos.Licensing.Cryptography.Resources.Properties.Resources", typeof(Resources).Assembly);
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

		internal static string ExternalPublicKeys
		{
			get
			{
				return ResourceManager.GetString("ExternalPublicKeys", resourceCulture);
			}
		}

		internal static string InternalKeys
		{
			get
			{
				return ResourceManager.GetString("InternalKeys", resourceCulture);
			}
		}

		internal static string KeyStandardNamePrefix
		{
			get
			{
				return ResourceManager.GetString("KeyStandardNamePrefix", resourceCulture);
			}
		}

		internal static string LicensingSystemVersionExternalPublicKeysAssociation
		{
			get
			{
				return ResourceManager.GetString("LicensingSystemVersionExternalPublicKeysAssociation", resourceCulture);
			}
		}

		internal static string LicensingSystemVersionInternalKeyAssociation
		{
			get
			{
				return ResourceManager.GetString("LicensingSystemVersionInternalKeyAssociation", resourceCulture);
			}
		}
	}
}
