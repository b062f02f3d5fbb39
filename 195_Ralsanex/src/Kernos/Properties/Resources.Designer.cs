namespace Ralsanex.Kernos.Properties
{
	/// <summary>
	///   Strongly typed access to Resources.resx (the exception messages of Ralsanex.Kernos, also
	///   read by name through ExceptionMessage.GetString).
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Kernos.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string InvalidDataFormatExceptionMessage
		{
			get { return ResourceManager.GetString("InvalidDataFormatExceptionMessage", resourceCulture); }
		}

		internal static string InvalidDataFormatExceptionMessageFileName
		{
			get { return ResourceManager.GetString("InvalidDataFormatExceptionMessageFileName", resourceCulture); }
		}

		internal static string ImpossibleConvertExceptionMessage
		{
			get { return ResourceManager.GetString("ImpossibleConvertExceptionMessage", resourceCulture); }
		}

		internal static string ImpossibleConvertExceptionMessageUnits
		{
			get { return ResourceManager.GetString("ImpossibleConvertExceptionMessageUnits", resourceCulture); }
		}

		internal static string WindowsApiExceptionMessage
		{
			get { return ResourceManager.GetString("WindowsApiExceptionMessage", resourceCulture); }
		}
	}
}
