using System;
using System.Runtime.InteropServices;

namespace Ralsanex.SystemSettingsApplication
{
    /// <summary>
    /// Reads and writes one control (volume, mute...) of one line (speakers...) of the first audio
    /// mixer, through the winmm mixer calls: the line is found by its component type and the control
    /// by its control type. A volume runs over the control's bounds (0-65535), a mute is 0 or 1. A
    /// failing call gives 0, or leaves the value as it was.
    /// </summary>
    internal static class SSVolume
    {
        private const int MMSYSERR_NOERROR = 0;
        private const int MIXER_OBJECTF_MIXER = 0;
        private const int MIXER_GETLINEINFOF_COMPONENTTYPE = 0x3;
        private const int MIXER_GETLINECONTROLSF_ONEBYTYPE = 0x2;
        private const int MIXER_GETCONTROLDETAILSF_VALUE = 0x0;
        private const int MIXER_SETCONTROLDETAILSF_VALUE = 0x0;

        public static int GetVolume(int controlType, int componentType)
        {
            IntPtr mixer;
            if (mixerOpen(out mixer, 0, IntPtr.Zero, IntPtr.Zero, MIXER_OBJECTF_MIXER) != MMSYSERR_NOERROR)
            {
                return 0;
            }
            try
            {
                MIXERCONTROL control;
                int value = 0;
                if (GetControl(mixer, componentType, controlType, out control))
                {
                    MIXERCONTROLDETAILS details = NewDetails(control.dwControlID);
                    try
                    {
                        if (mixerGetControlDetails(mixer, ref details, MIXER_GETCONTROLDETAILSF_VALUE) == MMSYSERR_NOERROR)
                        {
                            value = Marshal.ReadInt32(details.paDetails);
                        }
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(details.paDetails);
                    }
                }
                return value;
            }
            finally
            {
                mixerClose(mixer);
            }
        }

        public static void SetVolume(int controlType, int componentType, int value)
        {
            IntPtr mixer;
            if (mixerOpen(out mixer, 0, IntPtr.Zero, IntPtr.Zero, MIXER_OBJECTF_MIXER) != MMSYSERR_NOERROR)
            {
                return;
            }
            try
            {
                MIXERCONTROL control;
                if (GetControl(mixer, componentType, controlType, out control))
                {
                    MIXERCONTROLDETAILS details = NewDetails(control.dwControlID);
                    try
                    {
                        Marshal.WriteInt32(details.paDetails, value);
                        mixerSetControlDetails(mixer, ref details, MIXER_SETCONTROLDETAILSF_VALUE);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(details.paDetails);
                    }
                }
            }
            finally
            {
                mixerClose(mixer);
            }
        }

        private static bool GetControl(IntPtr mixer, int componentType, int controlType, out MIXERCONTROL control)
        {
            control = new MIXERCONTROL();
            MIXERLINE line = new MIXERLINE();
            line.cbStruct = Marshal.SizeOf(typeof(MIXERLINE));
            line.dwComponentType = componentType;
            if (mixerGetLineInfo(mixer, ref line, MIXER_GETLINEINFOF_COMPONENTTYPE) != MMSYSERR_NOERROR)
            {
                return false;
            }
            MIXERLINECONTROLS lineControls = new MIXERLINECONTROLS();
            lineControls.cbStruct = Marshal.SizeOf(typeof(MIXERLINECONTROLS));
            lineControls.dwLineID = line.dwLineID;
            lineControls.dwControl = controlType;
            lineControls.cControls = 1;
            lineControls.cbmxctrl = Marshal.SizeOf(typeof(MIXERCONTROL));
            lineControls.pamxctrl = Marshal.AllocHGlobal(lineControls.cbmxctrl);
            try
            {
                if (mixerGetLineControls(mixer, ref lineControls, MIXER_GETLINECONTROLSF_ONEBYTYPE) != MMSYSERR_NOERROR)
                {
                    return false;
                }
                control = (MIXERCONTROL)Marshal.PtrToStructure(lineControls.pamxctrl, typeof(MIXERCONTROL));
                return true;
            }
            finally
            {
                Marshal.FreeHGlobal(lineControls.pamxctrl);
            }
        }

        /// <summary>
        /// Details of one uniform channel, with room for one value (MIXERCONTROLDETAILS_UNSIGNED or
        /// _BOOLEAN, both one 32-bit value).
        /// </summary>
        private static MIXERCONTROLDETAILS NewDetails(int controlID)
        {
            MIXERCONTROLDETAILS details = new MIXERCONTROLDETAILS();
            details.cbStruct = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS));
            details.dwControlID = controlID;
            details.cChannels = 1;
            details.cMultipleItems = IntPtr.Zero;
            details.cbDetails = 4;
            details.paDetails = Marshal.AllocHGlobal(4);
            return details;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        private struct MIXERLINE
        {
            public int cbStruct;
            public int dwDestination;
            public int dwSource;
            public int dwLineID;
            public int fdwLine;
            public IntPtr dwUser;
            public int dwComponentType;
            public int cChannels;
            public int cConnections;
            public int cControls;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szName;
            public int dwType;
            public int dwDeviceID;
            public short wMid;
            public short wPid;
            public int vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct MIXERLINECONTROLS
        {
            public int cbStruct;
            public int dwLineID;
            public int dwControl;
            public int cControls;
            public int cbmxctrl;
            public IntPtr pamxctrl;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        private struct MIXERCONTROL
        {
            public int cbStruct;
            public int dwControlID;
            public int dwControlType;
            public int fdwControl;
            public int cMultipleItems;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szName;
            public int lMinimum;
            public int lMaximum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public int[] dwBoundsReserved;
            public int cSteps;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public int[] dwMetricsReserved;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct MIXERCONTROLDETAILS
        {
            public int cbStruct;
            public int dwControlID;
            public int cChannels;
            public IntPtr cMultipleItems;
            public int cbDetails;
            public IntPtr paDetails;
        }

        [DllImport("winmm.dll")]
        private static extern int mixerOpen(out IntPtr phmx, int uMxId, IntPtr dwCallback, IntPtr dwInstance, int fdwOpen);

        [DllImport("winmm.dll")]
        private static extern int mixerClose(IntPtr hmx);

        [DllImport("winmm.dll", EntryPoint = "mixerGetLineInfoW")]
        private static extern int mixerGetLineInfo(IntPtr hmxobj, ref MIXERLINE pmxl, int fdwInfo);

        [DllImport("winmm.dll", EntryPoint = "mixerGetLineControlsW")]
        private static extern int mixerGetLineControls(IntPtr hmxobj, ref MIXERLINECONTROLS pmxlc, int fdwControls);

        [DllImport("winmm.dll", EntryPoint = "mixerGetControlDetailsW")]
        private static extern int mixerGetControlDetails(IntPtr hmxobj, ref MIXERCONTROLDETAILS pmxcd, int fdwDetails);

        [DllImport("winmm.dll")]
        private static extern int mixerSetControlDetails(IntPtr hmxobj, ref MIXERCONTROLDETAILS pmxcd, int fdwDetails);
    }
}
