/*
 * Static helpers that report the platform's official model name, falling back to a fixed PC name,
 * and whether the OS version is 6.2 or later within major version 6.
 */
using System;
using Ralsanex.Platform;
using Ralsanex.Platform.Definitions.Detection;

namespace Ralsanex.Oltsx.Detection
{
	public static class Platform
	{
		private const string ModelNamePC = "PC PLATFORM";

		// Get the official model name from the Ralsanex.Platform.Definitions.Detection.EquipmentManifest (OfficialModel) 
		public static string GetModelName()
		{
			string modelName = string.Empty;
            IIdentification summary = null;

			try
			{
				// Any failure, whether creating the client or reading its manifest, leads to the
				// fallback name; the finally block disposes the client even then.
				summary = ClientFactory.Create<IIdentification>();
                modelName = summary.GetPlatformManifest().OfficialModel;
			}
			catch
			{
				modelName = Platform.ModelNamePC;
			}
            finally
            {
                IDisposable disposable = summary as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }

			return modelName;
		}

        // get whether the platform is running on windows 8 or not
        public static bool IsWin8()
        {
            // 6.2 and 6.3 give true; 6.1 and 10.0 give false.
            return (Environment.OSVersion.Version.Major == 6 && (Environment.OSVersion.Version.Minor >= 2));
        }
	}
}
