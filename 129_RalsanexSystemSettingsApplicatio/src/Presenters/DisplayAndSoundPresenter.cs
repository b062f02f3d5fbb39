/*
 * Presents the display and sound page: it loads the backlight level from the FTB1EC service and
 * the speaker volume through SSVolume into the view, writes them back on request, and starts
 * external sound, touch calibration, virtual keyboard and screen snapshot utilities. Utility paths
 * are built once in Initialize from the system and Program Files folders, with the virtual
 * keyboard path read from the registry, so Initialize must run before any Execute method.
 * Navigating to any other page switches off the view's update timer.
 */
using System.Diagnostics;
using System.Windows.Forms;
using System;
using Ralsanex.Cfw.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Windows.Forms.Diagnostics;
using Ralsanex.Kernos.Platform.ServiceManager;
using Ralsanex.SystemSettingsApplication.Views;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    public class DisplayAndSoundPresenter : IDisplayAndSoundPresenter, IInitializableDisplayAndSoundPresenter
    {
        #region Private Constant
        private const string SCREENSNAPSHOT_SERVICE_NAME = "ScreenSnapshot";
        /// <summary>
        /// Values follow the Windows mixer API constants of the same names and select which control
        /// of the speakers destination line SSVolume reads or writes.
        /// </summary>
        private const int MIXERCONTROL_CONTROLTYPE_VOLUME = 0x50030001;
        private const int MIXERCONTROL_CONTROLTYPE_MUTE = 0x20010002;
        private const int MIXERLINE_COMPONENTTYPE_DST_SPEAKERS = 4;
        #endregion

        #region Private Variables
        private IDisplayAndSoundView m_view;
        private IWorkContext m_workContext;
        private int m_intVolumeLevel;
        private bool m_VolumeMuteChecked;

        /// <summary>
        /// Full paths of the launched programs, filled in by Initialize; before that they are null
        /// and a launch attempt fails inside the swallowed try block.
        /// </summary>
        private string m_AudioMixerUtility;
        private string m_SoundOptionsUtility;
        private string m_CalibrationOptionsUtility;
        private string m_CalibrationUtility;
        private string m_VKOptionsUtility;
        private string m_ScreenSnapshotOptionsUtility;
        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize the presenter.
        /// </summary>
        /// <param name="workContext">Context to use.</param>
        /// <param name="view">View to use.</param>
        public void Initialize(IWorkContext workContext, IDisplayAndSoundView view)
        {
            this.m_workContext = workContext;
            this.m_view = view;
            // All four requests lead away from this page; each stops the view's timer through
            // m_ViewChangeRequested.
            MainView.Get(workContext).AutomaticLogonRequested += new EventHandler<UIEventArgs>(this.m_ViewChangeRequested);
            MainView.Get(workContext).StartupApplicationsRequested += new EventHandler<UIEventArgs>(this.m_ViewChangeRequested);
            MainView.Get(workContext).RemoteSessionRequested += new EventHandler<UIEventArgs>(this.m_ViewChangeRequested);
            MainView.Get(workContext).ApplicationClosingRequested += new EventHandler<UIEventArgs>(this.m_ViewChangeRequested);

            string systemPath = System.Environment.SystemDirectory;
            m_AudioMixerUtility = string.Format(@"{0}\sndvol32.exe", systemPath);
            m_SoundOptionsUtility = string.Format(@"{0}\mmsys.cpl", systemPath);

            string programFilesPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            m_CalibrationUtility = string.Format(@"{0}\eGalaxyTouch\xAutoCal.exe", programFilesPath);
            m_CalibrationOptionsUtility = string.Format(@"{0}\eGalaxyTouch\eGalaxTouch.exe", programFilesPath);                        
            m_ScreenSnapshotOptionsUtility = string.Format(@"{0}\Screen Snapshot\ScreenSnapshot.exe", programFilesPath);
            
            // The virtual keyboard options path comes from the registry rather than from a fixed
            // folder.
            RegistryInfo.Instance.GetRegistryValues(out m_VKOptionsUtility);

            LoadBackLightLevel();
            LoadVolumeLevel();

            this.updateControls();

        }

        public void LoadBackLightLevel()
        {
            // Reads the level from the service on each call; nothing is cached here.
            this.m_view.SetBackLightLevel(m_workContext.Services.GetService<FTB1EC>().BacklightLevel);
        }

        public void SaveBackLightLevel()
        {
            m_workContext.Services.GetService<FTB1EC>().BacklightLevel = this.m_view.GetBackLightLevel();
        }

        public void LoadVolumeLevel()
        {
            // Caches the speaker volume read from the mixer and shows it in the view.
            m_intVolumeLevel = SSVolume.GetVolume(MIXERCONTROL_CONTROLTYPE_VOLUME, MIXERLINE_COMPONENTTYPE_DST_SPEAKERS);
            this.m_view.SetVolumeLevel(m_intVolumeLevel);
        }

        public void SaveVolumeLevel(int volLevel)
        {
            m_intVolumeLevel = volLevel;
            SSVolume.SetVolume(MIXERCONTROL_CONTROLTYPE_VOLUME, MIXERLINE_COMPONENTTYPE_DST_SPEAKERS, volLevel);
        }

        public void LoadVolumeMuteChecked()
        {
            // Only a reading of exactly 1 counts as muted.
            m_VolumeMuteChecked = SSVolume.GetVolume(MIXERCONTROL_CONTROLTYPE_MUTE, MIXERLINE_COMPONENTTYPE_DST_SPEAKERS) == 1;
            this.m_view.VolumeMuteChecked = m_VolumeMuteChecked;
        }

        public void SaveVolumeMuteChecked(bool p)
        {
            m_VolumeMuteChecked = p;
            // Writes 1 for muted and 0 for unmuted.
            SSVolume.SetVolume(MIXERCONTROL_CONTROLTYPE_MUTE, MIXERLINE_COMPONENTTYPE_DST_SPEAKERS, m_VolumeMuteChecked ? 1 : 0);
        }

        public void ExecuteAudioMixerUtility()
        {
            // Any launch failure, such as a missing program, is swallowed and nothing is reported;
            // the other Execute methods behave the same way.
            try
            {
                Process.Start(m_AudioMixerUtility);
            }
            catch
            {
            }
        }

        public void ExecuteSoundOptionsUtility()
        {
            try
            {
                Process.Start(m_SoundOptionsUtility);
            }
            catch
            {
            }
        }

        public void ExecuteCalibrationUtility(string calibrationPoints)
        {
            try
            {
                // 9 and 25 select the matching point count; any other value, null included, starts
                // the calibrator with no arguments.
                if (calibrationPoints == "9")
                {
                    Process.Start(m_CalibrationUtility, "-9pts");
                }
                else if (calibrationPoints == "25")
                {
                    Process.Start(m_CalibrationUtility, "-25pts");
                }
                else
                {
                    Process.Start(m_CalibrationUtility);
                }
            }
            catch
            {
            }
        }

        public void ExecuteCalibrationOptionsUtility()
        {
            try
            {
                Process.Start(m_CalibrationOptionsUtility);
            }
            catch
            {
            }
        }

        public void ExecuteVirtualKeyboardOptionsUtility()
        {
            try
            {
                Process.Start(m_VKOptionsUtility);
            }
            catch
            {
            }
        }

        public void ExecuteScreenSnapshotOptionsUtility(string option)
        {
            // Null is treated like an empty option, so both start the program without arguments.
            if (option == null)
            {
                option = "";
            }
            try
            {
                if (option == "")
                {
                    Process.Start(m_ScreenSnapshotOptionsUtility);
                }
                else
                {
                    Process.Start(m_ScreenSnapshotOptionsUtility, option);
                }
            }
            catch
            {
            }
        }

        public bool IsScreenSnapshotProcessRunning()
        {
            bool foundProcess = false;            
            try
            {
                // ProcessName carries no file extension and is compared case-insensitively with
                // ScreenSnapshot, so a running screensnapshot.exe matches.
                Process[] processes = Process.GetProcesses();
                // look for it in the list of processes
                foreach (Process process in processes)
                {
                    if (process.ProcessName.ToLower() == SCREENSNAPSHOT_SERVICE_NAME.ToLower())
                    {
                        // we found it!
                        foundProcess = true;
                        break;
                    }
                }
                if (foundProcess)
                {
                    return true;
                }
                else
                {                  

                    return false;
                    
                }
            }
            catch (Exception e)
            {
                // On failure the message goes to the console and the method reports false.
                System.Console.WriteLine(e.Message);
            }
            return false;
        }
        #endregion

        #region Private Methods

        // Stop the Timer if one of the views is selected
        private void m_ViewChangeRequested(object sender, UIEventArgs args)
        {            
            // Runs for any of the four navigation events subscribed in Initialize.
            m_view.IsTimerUpdateEnabled = false;           
        }

        /// <summary>
        /// Performs the global validation for the page.
        /// </summary>
        private bool GlobalValidation()
        {
            return true;

        }

        private void updateControls()
        {            
           
        }

        #endregion

    }
}
