/*
 * Saves ElvoNix connection details to two stores: the project properties service and the
 * application settings. SaveElvoNixData always writes the flag, URL, username and encrypted
 * password to the project properties. It then either clears the saved settings or copies the same
 * values into them, and saves the settings in both cases.
 */
using System.Windows.Forms;

using Newtonsoft.Json;

using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.HostApplication.UI.ElvoNix;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UI.Dialogs;
using Ralsanex.Kernos.Tools;
using Ralsanex.Kernos.System;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.AsposeReports;

namespace Ralsanex.FastReporter.HostApplication.UI.ElvoNix
{
    static class ECUtilities
    {
        /// <summary>
        /// Passed to CipherUtility with the salt below for every password encryption in this class.
        /// </summary>
        private const string _passPhrase = "password";
        private const string _saltPhrase = "salt";

        internal static void SaveElvoNixData(bool rememberCredentials, string url, string username, string password)
        {
            IGeneralProjectProperties generalProjectProperties = FastReporterHaServices.CreateInstance().GetService<IGeneralProjectProperties>();
            generalProjectProperties.EcRememberCredentialsSelectedValue = rememberCredentials;
            generalProjectProperties.EcUrlSelectedValue = url;
            generalProjectProperties.EcUsernameSelectedValue = username;

            // Encrypted once, so both stores hold the same encrypted string and never the plain
            // password.
            string encryptedPassword = global::CipherUtility.Encrypt<System.Security.Cryptography.TripleDESCryptoServiceProvider>(password, _passPhrase, _saltPhrase);
            generalProjectProperties.EcPasswordSelectedValue = encryptedPassword;

            // Clearing only affects the settings store; the project properties set above keep the
            // values.
            if (!rememberCredentials)
            {
                Settings.Default.URL = string.Empty;
                Settings.Default.Username = string.Empty;
                Settings.Default.Password = string.Empty;
                Settings.Default.RememberCredentials = false;
                Settings.Default.Save();
                return;
            }

            // Remembered credentials are saved with the same encrypted password as the project
            // properties.
            Settings.Default.URL = url;
            Settings.Default.Username = username;
            Settings.Default.Password = encryptedPassword;
            Settings.Default.RememberCredentials = true;
            Settings.Default.Save();

        }

    }
}
