/*
 * Holds the registry key path and value name that RegistryInfo uses to read a setup application's
 * path, plus fixed hexadecimal control and component codes and -1 control IDs for line and speaker
 * volume and mute.
 */
using System;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    /// <summary>
    /// This class defines the Display and Sound Constants
    /// </summary>
    class DisplayAndSoundConstants
    {
       /// <summary>
       /// RegistryInfo.GetRegistryValues(out string) opens this path under HKEY_LOCAL_MACHINE
       /// read-only.
       /// </summary>
       public static readonly String RegistryKeyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\SetupIt.exe";
        /// <summary>
        /// Used as the name of the value read from that key.
        /// </summary>
        public static readonly String strVKSetupAppPath = @"";
        public const int lineVolumeControl = 0x50030001 ;
        public const int spkrVolumeControl = 0x50030001 ;
        public const int lineMuteControl   = 0x20010002 ;
        public const int spkrMuteControl   = 0x20010002 ;
        public const int lineComponent     = 0x1002 ;
        public const int spkrComponent     = 0x4 ;

        public const int lineVolumeControlID = -1;
        public const int lineMuteControlID   =  -1;
        public const int spkrVolumeControlID = -1;
        public const int spkrMuteControlID   = -1;

        private const int lineDown =  0;
        private const int lineUp   =  1;
        private const int spkrDown =  10;
        private const int spkrUp   = 11;
    }
}
