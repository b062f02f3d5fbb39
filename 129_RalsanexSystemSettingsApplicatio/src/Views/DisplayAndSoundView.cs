using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.SystemSettingsApplication.Presenters;

namespace Ralsanex.SystemSettingsApplication.Views
{
    /// <summary>
    /// Page for the display backlight (percent), the speaker volume (the mixer's 0-65535) and mute,
    /// and the buttons that launch the touch screen, sound, mixer, virtual keyboard and screen
    /// snapshot tools. Moving a slider or the mute box saves at once through the presenter; while
    /// IsTimerUpdateEnabled a timer reloads the three values every second, so changes made by the
    /// launched tools show here.
    /// </summary>
    public class DisplayAndSoundView : NavigableZonePage, IDisplayAndSoundView
    {
        private IDisplayAndSoundPresenter presenter;
        private readonly NavigableTrackBar trackBarBacklight = new NavigableTrackBar();
        private readonly NavigableTrackBar trackBarVolume = new NavigableTrackBar();
        private readonly XCheckBox checkBoxMute = new XCheckBox();
        private readonly XComboBox comboBoxCalibrationPoints = new XComboBox();
        private readonly Timer timerUpdate = new Timer();
        private bool loading;

        public DisplayAndSoundView()
        {
            XGroupBox groupBoxDisplay = new XGroupBox();
            groupBoxDisplay.Text = "Display";
            groupBoxDisplay.SetBounds(10, 10, 600, 170);
            AddLabel(groupBoxDisplay, "Backlight", 10, 30);
            trackBarBacklight.SetBounds(120, 25, 420, 45);
            trackBarBacklight.Minimum = 0;
            trackBarBacklight.Maximum = 100;
            trackBarBacklight.TickFrequency = 10;
            trackBarBacklight.LargeChange = 10;
            trackBarBacklight.ValueChanged += new EventHandler(trackBarBacklight_ValueChanged);
            groupBoxDisplay.Controls.Add(trackBarBacklight);
            AddLabel(groupBoxDisplay, "Calibration points", 10, 85);
            comboBoxCalibrationPoints.SetBounds(140, 80, 80, 30);
            comboBoxCalibrationPoints.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCalibrationPoints.Items.AddRange(new object[] { "4", "9", "25" });
            comboBoxCalibrationPoints.SelectedIndex = 0;
            groupBoxDisplay.Controls.Add(comboBoxCalibrationPoints);
            AddButton(groupBoxDisplay, "Calibrate touch screen", 230, 78, delegate { if (presenter != null) presenter.ExecuteCalibrationUtility((string)comboBoxCalibrationPoints.SelectedItem); });
            AddButton(groupBoxDisplay, "Touch screen options", 10, 120, delegate { if (presenter != null) presenter.ExecuteCalibrationOptionsUtility(); });
            AddButton(groupBoxDisplay, "Virtual keyboard options", 200, 120, delegate { if (presenter != null) presenter.ExecuteVirtualKeyboardOptionsUtility(); });
            AddButton(groupBoxDisplay, "Screen snapshot options", 390, 120, delegate { if (presenter != null) presenter.ExecuteScreenSnapshotOptionsUtility(null); });

            XGroupBox groupBoxSound = new XGroupBox();
            groupBoxSound.Text = "Sound";
            groupBoxSound.SetBounds(10, 190, 600, 130);
            AddLabel(groupBoxSound, "Volume", 10, 30);
            trackBarVolume.SetBounds(120, 25, 420, 45);
            trackBarVolume.Minimum = 0;
            trackBarVolume.Maximum = 65535;
            trackBarVolume.TickFrequency = 6553;
            trackBarVolume.SmallChange = 655;
            trackBarVolume.LargeChange = 6553;
            trackBarVolume.ValueChanged += new EventHandler(trackBarVolume_ValueChanged);
            groupBoxSound.Controls.Add(trackBarVolume);
            checkBoxMute.Text = "Mute";
            checkBoxMute.SetBounds(10, 80, 100, 30);
            checkBoxMute.CheckedChanged += new EventHandler(checkBoxMute_CheckedChanged);
            groupBoxSound.Controls.Add(checkBoxMute);
            AddButton(groupBoxSound, "Sound options", 200, 78, delegate { if (presenter != null) presenter.ExecuteSoundOptionsUtility(); });
            AddButton(groupBoxSound, "Audio mixer", 390, 78, delegate { if (presenter != null) presenter.ExecuteAudioMixerUtility(); });

            Controls.Add(groupBoxDisplay);
            Controls.Add(groupBoxSound);

            timerUpdate.Interval = 1000;
            timerUpdate.Tick += new EventHandler(timerUpdate_Tick);
        }

        public IDisplayAndSoundPresenter Presenter
        {
            get { return presenter; }
            set
            {
                presenter = value;
                if (presenter != null)
                {
                    Reload();
                    IsTimerUpdateEnabled = true;
                }
            }
        }

        public bool IsTimerUpdateEnabled
        {
            get { return timerUpdate.Enabled; }
            set { timerUpdate.Enabled = value; }
        }

        public void SetBackLightLevel(uint level)
        {
            loading = true;
            trackBarBacklight.Value = (int)Math.Min(level, (uint)trackBarBacklight.Maximum);
            loading = false;
        }

        public uint GetBackLightLevel()
        {
            return (uint)trackBarBacklight.Value;
        }

        public void SetVolumeLevel(int m_intVolumeLevel)
        {
            loading = true;
            trackBarVolume.Value = Math.Max(trackBarVolume.Minimum, Math.Min(m_intVolumeLevel, trackBarVolume.Maximum));
            loading = false;
        }

        public int GetVolumeLevel()
        {
            return trackBarVolume.Value;
        }

        public bool VolumeMuteChecked
        {
            get { return checkBoxMute.Checked; }
            set
            {
                loading = true;
                checkBoxMute.Checked = value;
                loading = false;
            }
        }

        public override void ShowView(IViewInfo displayInfo)
        {
            base.ShowView(displayInfo);
            if (presenter != null)
            {
                Reload();
                IsTimerUpdateEnabled = true;
            }
        }

        public override void DestroyView()
        {
            timerUpdate.Dispose();
            base.DestroyView();
        }

        private void Reload()
        {
            presenter.LoadBackLightLevel();
            presenter.LoadVolumeLevel();
            presenter.LoadVolumeMuteChecked();
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // A slider the user is dragging keeps its value.
            if (presenter != null && !trackBarBacklight.Capture && !trackBarVolume.Capture)
            {
                Reload();
            }
        }

        private void trackBarBacklight_ValueChanged(object sender, EventArgs e)
        {
            if (!loading && presenter != null)
            {
                presenter.SaveBackLightLevel();
            }
        }

        private void trackBarVolume_ValueChanged(object sender, EventArgs e)
        {
            if (!loading && presenter != null)
            {
                presenter.SaveVolumeLevel(trackBarVolume.Value);
            }
        }

        private void checkBoxMute_CheckedChanged(object sender, EventArgs e)
        {
            if (!loading && presenter != null)
            {
                presenter.SaveVolumeMuteChecked(checkBoxMute.Checked);
            }
        }

        private static void AddLabel(Control parent, string text, int left, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(left, top, 120, 25);
            parent.Controls.Add(label);
        }

        private static void AddButton(Control parent, string text, int left, int top, EventHandler click)
        {
            XButton button = new XButton();
            button.Text = text;
            button.SetBounds(left, top, 180, 34);
            button.Click += click;
            parent.Controls.Add(button);
        }
    }
}
