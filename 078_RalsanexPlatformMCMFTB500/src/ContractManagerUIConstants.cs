/*
 * Holds shared strings (a registry path, support and account links, help file names) and a static
 * RefreshTextBox event that any code in the assembly can raise through Fire_RefreshTextBox.
 */
using System;

namespace Ralsanex.Platform.MCM.FTB500
{
    internal static class ContractManagerUIConstants
    {
        public static event EventHandler RefreshTextBox;
        static public string ContractManagerAppRegistryPath = @"SOFTWARE\Dorlerex\ContractManager";
        static public string NorrazoSupportWebSite = @"http://www.cable-support.example";
        static public string NorrazoSupportMailId = @"Mailto:support@cable-support.example";
        static public string DorlerexRegisterSite = @"http://www.vendor-portal.example/en/Portal/Public/Register.aspx";
        static public string DorlerexPasswordSite = @"http://www.vendor-portal.example/en/Portal/Public/RecoverPassword.aspx";

        /// <summary>
        /// Raises the event with a new object as sender and empty arguments, so subscribers cannot
        /// tell who raised it. With no subscribers it does nothing.
        /// </summary>
        public static void Fire_RefreshTextBox()
        {
            if (RefreshTextBox != null)
            {
                RefreshTextBox(new object(), EventArgs.Empty);
            }
        }

        /// <summary>
        /// Help file names per device model. They are public and not readonly, so any code in the
        /// assembly can reassign them.
        /// </summary>
        public static string HELP_FTB_1 = "Help Update Manager FTB-1.chm";
        public static string HELP_FTB_200v2 = "Help Update Manager FTB-200 v2.chm";
        public static string HELP_FTB_500 = "Help Update Manager FTB-500.chm";
        public static string HELP_IQS_600 = "Help Update Manager IQS-600.chm";

    }
}
