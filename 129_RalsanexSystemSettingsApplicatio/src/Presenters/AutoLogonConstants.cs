/*
 * Holds fixed values for the automatic logon settings: a control panel applet path, username and
 * password length limits, the Winlogon key path with three value names under it, and a table of
 * sixteen single-character strings.
 */
namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public static class AutoLogonConstants
    {
        public const string UserAccount = "C:\\WINDOWS\\system32\\nusrmgr.cpl";
        /// <summary>
        /// Username limits as bare numbers; whether they are inclusive is decided by whatever code
        /// compares against them.
        /// </summary>
        public const int MaxUsernameLength = 104;
        public const int MinUsernameLength = 1;
        public static int MaxPasswordLength = 256;
        /// <summary>
        /// Path relative to a registry hive; no hive is named here, so each reader chooses the root
        /// key itself.
        /// </summary>
        public static readonly string RegistryKeyName = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Winlogon";
        /// <summary>
        /// These are value names under RegistryKeyName, not full paths, so they only make sense
        /// combined with that key.
        /// </summary>
        public static readonly string AutoAdminLogon = "AutoAdminLogon";
        public static readonly string DefaultUserName = "DefaultUserName";
        public static readonly string DefaultPassword = "DefaultPassword";
        
        /// <summary>
        /// The declared size of 16 must equal the number of initializers or the compiler rejects
        /// the array, so adding or removing a character means changing both.
        /// </summary>
        public static readonly string[] strSpecialCharacters = new string[16]{
                                                        @"\",                              
                                                        @"/",                             
                                                        @"""",                             
                                                        @"[",                              
                                                        @"]",                              
                                                        @":",                              
                                                        @"|",                              
                                                        @"<",                              
                                                        @">",                              
                                                        @"+",                              
                                                        @"=",                              
                                                        @";",                              
                                                        @",",                              
                                                        @"?",                              
                                                        @"*",                              
                                                        @"@"
                                                        };                   
    }
}
