/*
 * A dialog for defining a custom acquisition. The user picks up to three pulse widths, one
 * averaging time and a set of wavelengths, and on OK these are packed into a
 * CustomSorPulseCollection. The constructors fill the choice lists and can prefill them from an
 * existing collection through BuildCustomPulseData. Selection, click and drop-down handlers then
 * keep the three pulse combos from sharing a value and enable or disable the controls that depend
 * on each other. SetCustomPulse writes the first trace, plus the second and third when their
 * combos are enabled, for each checked wavelength, storing pulse in seconds and wavelength in
 * meters. Averaging-time text is validated to 5–60 seconds, and existingAcquisitionTime holds the
 * last accepted value so it can be restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.Otdr;
using Settings = Ralsanex.FastReporter.OlmPlug.Properties.Settings;
using IolmResources = Ralsanex.FastReporter.iOLM.Properties.Resources;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
  internal sealed class AddCustomPulseForm : BaseForm
  {
    /// <summary>
    /// Maximum length in meters; GetMaxLength converts it to the user's distance unit for the
    /// label.
    /// </summary>
    private const double MAX_LENGTH = 260000;

    /// <summary>
    /// Last accepted averaging-time text such as "10 s"; restored after invalid input and when an
    /// Auto pulse locks the averaging combo.
    /// </summary>
    private string existingAcquisitionTime;
    /// <summary>
    /// Created here rather than in InitializeComponent; it is added to panel1 only when a non-Auto
    /// wavelength group is first selected, and sits over the second-trace column.
    /// </summary>
    private readonly CheckedListBox wavelengthSelection;
    internal Olm.CustomSorPulse CustomSorPulse { get; set; }

    /// <summary>
    /// Built only by SetCustomPulse when OK is pressed; each press replaces it with a new
    /// collection rather than appending.
    /// </summary>
    internal Olm.CustomSorPulseCollection CustomSorPulseCollection { get; set; }

    /// <summary>
    /// The 14 pulse choices, with Auto at index 0; every pulse combo is filled from this array.
    /// </summary>
    readonly string[] pulseListArray = new string[14];

    /// <summary>
    /// Wavelengths taken from the existing collection; they decide which wavelength items start
    /// checked, and when empty every item starts checked.
    /// </summary>
    List<string> wavelengthList = new List<string>();
    /// <summary>
    /// When non-empty, this replaces the fixed SM or MM pair as the wavelength choices.
    /// </summary>
    List<string> wavelengthUsedInPort = new List<string>();

    string usedPort = string.Empty;

    private IContainer components;
    private Panel panel1;
    private Label label4;
    private Label label3;
    private Label lblMaximumLengthValue;
    private Label label1;
    private ComboBox cmbAveragingTimeList;
    private ComboBox cmbPulseList;
    private Button btnCancel;
    private Button btnOK;
    private Label label2;
    private Button btnDefaultSettings;
    private Label labelFirstTrace;
    private Label labelSecondTrace;
    private Label labelThirdTrace;
    private ComboBox secondTracePulseList;
    private ComboBox thirdTracePulseList;
    private Label labelWavelength;
    private ComboBox cmbWavelengthList;
    private CheckBox chkBoxSecondTrace;
    private CheckBox chkBoxThirdTrace;

    /// <summary>
    /// FillPulseArray must run before BuildCustomPulseData, because BuildPulseList copies the array
    /// into the combos. Setting the pulse selection during the build fires
    /// cmbPulseList_SelectedIndexChanged, which calls UpdateVisibility.
    /// </summary>
    internal AddCustomPulseForm(string port = "")
    {
      InitializeComponent();
      wavelengthSelection = new CheckedListBox();
      wavelengthSelection.Size = new Size(90, 60);
      // The label text from resources serves as a format string: {0} takes the length and {1} the
      // unit.
      lblMaximumLengthValue.Text = GetMaxLength(lblMaximumLengthValue.Text, MAX_LENGTH);

      FillPulseArray();
      wavelengthSelection.ItemCheck += this.WavelengthSelection_ItemCheck;
      usedPort = port;
      BuildCustomPulseData(null, port);
      SetDpi(this);
      // Placed after SetDpi so the list lines up with the scaled positions of the other controls.
      wavelengthSelection.Location = new Point(secondTracePulseList.Left, cmbWavelengthList.Top);
    }

    /// <summary>
    /// Converts the meter value to the configured unit. Non-meter units are formatted with a fixed
    /// number of decimals taken from the current distance formatter; meters use the culture's
    /// default formatting, so 260000 m shows as "260000".
    /// </summary>
    private string GetMaxLength(string formatText, double length)
    {
      length = OlmFileProcessing.TransformValueByMeters(length, ServiceRepository.ApplicationSetting.DistanceUnit);
      if (ServiceRepository.ApplicationSetting.DistanceUnit != Ralsanex.Kernos.Unit.m)
      {
        return string.Format(formatText, length.ToString("F" + OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance)), ServiceRepository.ApplicationSetting.DistanceUnit);
      }

      return string.Format(formatText, length.ToString(CultureInfo.CurrentCulture), ServiceRepository.ApplicationSetting.DistanceUnit);
    }

    /// <summary>
    /// UpdateVisibility is called after the prefill because setting the trace checkboxes' Checked
    /// in code does not raise their Click handlers, which otherwise enable the trace combos.
    /// </summary>
    internal AddCustomPulseForm(Olm.CustomSorPulseCollection customExistingPulse, string port = "")
    {
      InitializeComponent();
      wavelengthSelection = new CheckedListBox();
      wavelengthSelection.Size = new Size(90, 60);
      lblMaximumLengthValue.Text = GetMaxLength(lblMaximumLengthValue.Text, MAX_LENGTH);
      wavelengthSelection.ItemCheck += this.WavelengthSelection_ItemCheck;
      FillPulseArray();
      usedPort = port;
      BuildCustomPulseData(customExistingPulse, port);
      UpdateVisibility();
      SetDpi(this);
      wavelengthSelection.Location = new Point(secondTracePulseList.Left, cmbWavelengthList.Top);
    }

    /// <summary>
    /// The prefill finds items by the exact text GeneratePulseData builds (number, space, unit), so
    /// these labels must keep that form.
    /// </summary>
    void FillPulseArray()
    {
      pulseListArray[0] = Resources.Auto;
      pulseListArray[1] = "3 ns";
      pulseListArray[2] = "5 ns";
      pulseListArray[3] = "10 ns";
      pulseListArray[4] = "30 ns";
      pulseListArray[5] = "50 ns";
      pulseListArray[6] = "100 ns";
      pulseListArray[7] = "275 ns";
      pulseListArray[8] = "500 ns";
      pulseListArray[9] = "1 µs";
      pulseListArray[10] = "2.5 µs";
      pulseListArray[11] = "5 µs";
      pulseListArray[12] = "10 µs";
      pulseListArray[13] = "20 µs";
    }

    /// <summary>
    /// An Auto first pulse disables and clears both extra traces. Otherwise the second checkbox is
    /// enabled, the second combo and the third checkbox follow the second checkbox, and the third
    /// combo follows its own checkbox. SaveCustomSorCollection reads these Enabled states to decide
    /// which traces to save.
    /// </summary>
    private void UpdateVisibility()
    {
      if (cmbPulseList.SelectedItem?.ToString() == Resources.Auto)
      {
        chkBoxSecondTrace.Enabled = false;
        secondTracePulseList.Enabled = false;
        chkBoxThirdTrace.Enabled = false;
        thirdTracePulseList.Enabled = false;
        chkBoxThirdTrace.Checked = false;
        chkBoxSecondTrace.Checked = false;
        secondTracePulseList.SelectedItem = null;
        thirdTracePulseList.SelectedItem = null;
      }
      else
      {
        chkBoxSecondTrace.Enabled = true;
        if (chkBoxSecondTrace.Checked)
        {
          secondTracePulseList.Enabled = true;
          chkBoxThirdTrace.Enabled = true;
          thirdTracePulseList.Enabled = chkBoxThirdTrace.Checked;
        }
        else
        {
          secondTracePulseList.Enabled = false;
          chkBoxThirdTrace.Enabled = false;
          thirdTracePulseList.Enabled = false;
        }
      }
    }

    /// <summary>
    /// The number of traces is the count of distinct pulse values, and entries 0, 1 and 2 supply
    /// those pulses. For example, two wavelengths with two pulses are saved as [λ1 p1, λ1 p2, λ2
    /// p1, λ2 p2], giving a count of 2 with p1 at index 0 and p2 at index 1.
    /// </summary>
    private void BuildCustomPulseData(Olm.CustomSorPulseCollection customExistingPulse, string port = "")
    {
      wavelengthList = OlmFileProcessing.GetWavelengthList(customExistingPulse);
      wavelengthUsedInPort = OlmFileProcessing.GetWavelengthsUsedInPort();
      BuildAveragingTimeList();
      BuildPulseList();
      BuildWavelengthList(customExistingPulse, port);

      var tracePulseLength = 0;
      if (customExistingPulse != null)
      {
        tracePulseLength = customExistingPulse.GroupBy(a => a.Pulse).ToList().Count;
      }

      var index = 0;

      // The first entry's averaging time becomes text in whole seconds, e.g. "15 s"; with no
      // collection the default is "5 s".
      cmbAveragingTimeList.Text = customExistingPulse != null ? (customExistingPulse[index].AcquisitionTime.TotalSeconds).ToString() + " s" : cmbAveragingTimeList.Text = "5 s";
      // Must be set before the pulse selection below, because setting SelectedIndex fires
      // cmbPulseList_SelectedIndexChanged, which reads this field.
      existingAcquisitionTime = cmbAveragingTimeList.Text;

      // A NaN pulse means Auto. Pulses below 1e-6 s show in ns, others in µs: 5e-8 gives "50 ns"
      // and 2.5e-6 gives "2.5 µs". If that text is not an item, IndexOf returns -1 and nothing is
      // selected.
      cmbPulseList.SelectedIndex = customExistingPulse != null ? customExistingPulse[index].Pulse.Equals(Double.NaN)? cmbPulseList.FindString(Resources.Auto): cmbPulseList.Items.IndexOf(customExistingPulse[index].Pulse < 0.000001 ? GeneratePulseData(customExistingPulse[index].Pulse, true) : GeneratePulseData(customExistingPulse[index].Pulse, false)) : cmbPulseList.FindString(Resources.Auto);
      index++;

      // The second trace is restored only when the collection holds at least two distinct pulses,
      // and the third only with three.
      if ((customExistingPulse != null && tracePulseLength > index))
      {
        chkBoxSecondTrace.Checked = true;
        secondTracePulseList.SelectedIndex = secondTracePulseList.Items.IndexOf(customExistingPulse[index].Pulse < 0.000001 ? GeneratePulseData(customExistingPulse[index].Pulse, true) : GeneratePulseData(customExistingPulse[index].Pulse, false));

        index++;
        if (tracePulseLength > index)
        {
          chkBoxThirdTrace.Checked = true;
          thirdTracePulseList.SelectedIndex = thirdTracePulseList.Items.IndexOf(customExistingPulse[index].Pulse < 0.000001 ? GeneratePulseData(customExistingPulse[index].Pulse, true) : GeneratePulseData(customExistingPulse[index].Pulse, false));
        }
      }
    }

    /// <summary>
    /// Leaves out Auto and the pulses chosen in the first and second combos, so the traces cannot
    /// repeat a width.
    /// </summary>
    void BuildThirdTracePulseList()
    {
      thirdTracePulseList.Items.Clear();
      foreach (var options in pulseListArray)
      {
        if (!options.Equals(cmbPulseList.Text) && !options.Equals(secondTracePulseList.Text) && !options.Equals(Resources.Auto))
          thirdTracePulseList.Items.Add(options);
      }
    }

    /// <summary>
    /// Same rule as the third-trace list, excluding the first and third selections.
    /// </summary>
    void BuildSecondTracePulseList()
    {
      secondTracePulseList.Items.Clear();
      foreach (var options in pulseListArray)
      {
        if (!options.Equals(cmbPulseList.Text) && !options.Equals(thirdTracePulseList.Text) && !options.Equals(Resources.Auto))
          secondTracePulseList.Items.Add(options);
      }
    }

    /// <summary>
    /// The port string decides which wavelength groups are offered, and a port matching no case
    /// leaves the combo empty. Selecting an item fires CmbWavelengthList_SelectedIndexChanged,
    /// which needs wavelengthList and wavelengthUsedInPort to be loaded first.
    /// </summary>
    private void BuildWavelengthList(Olm.CustomSorPulseCollection customSorPulseCollection, string port)
    {
      cmbWavelengthList.Items.Clear();
      switch (port)
      {
        case "Unspecified":
          cmbWavelengthList.Items.Add(Resources.Auto);
          cmbWavelengthList.Items.Add(Resources.WavelengthSM);
          cmbWavelengthList.Items.Add(Resources.WavelengthMM);
          break;
        case "Singlemode":
        case "SM Live":
        case "Singlemode + SM Live":
          cmbWavelengthList.Items.Add(Resources.Auto);
          cmbWavelengthList.Items.Add(Resources.WavelengthSM);
          break;
        case "Multimode":
          cmbWavelengthList.Items.Add(Resources.Auto);
          cmbWavelengthList.Items.Add(Resources.WavelengthMM);
          break;

      }

      var addedItem = OlmFileProcessing.GetWavelengthUsed(customSorPulseCollection);

      cmbWavelengthList.SelectedIndex = cmbWavelengthList.Items.IndexOf(addedItem);

      // When the group used by the existing collection is found, the group saved in Settings from
      // the last OK takes precedence.
      if (cmbWavelengthList.SelectedItem != null)
      {
        cmbWavelengthList.SelectedItem = Settings.Default.SORSeletedPort;
      }

    }

    /// <summary>
    /// When isTrue is set the value is in nanoseconds, otherwise in microseconds. Invariant culture
    /// keeps the '.' decimal point, so the text matches labels like "2.5 µs".
    /// </summary>
    string GeneratePulseData(double pulseValue, bool isTrue)
    {
      if (isTrue)
        return BuildPulseDataForDisplay((pulseValue * Math.Pow(10, 9)).ToString(CultureInfo.InvariantCulture), " ", "ns");
      return BuildPulseDataForDisplay((pulseValue * Math.Pow(10, 6)).ToString(CultureInfo.InvariantCulture), " ", "µs");
    }
    /// <summary>
    /// Joins the three arguments in order, for example "275", " ", "ns" into "275 ns".
    /// </summary>
    string BuildPulseDataForDisplay(params string[] args)
    {
      var results = new StringBuilder();
      results.AppendFormat("{0}{1}{2}", args);
      return results.ToString();
    }
    /// <summary>
    /// Every combo gets all 14 entries, Auto included; the trace combos are refiltered when their
    /// checkbox is clicked or their list opens.
    /// </summary>
    void BuildPulseList()
    {
      cmbPulseList.Items.Clear();
      secondTracePulseList.Items.Clear();
      thirdTracePulseList.Items.Clear();

      foreach (var options in pulseListArray)
      {
        cmbPulseList.Items.Add(options);
        secondTracePulseList.Items.Add(options);
        thirdTracePulseList.Items.Add(options);
      }
    }

    /// <summary>
    /// Appends without clearing; callers clear the items first when they rebuild.
    /// </summary>
    private void BuildAveragingTimeList()
    {
      cmbAveragingTimeList.Items.Add("5 s");
      cmbAveragingTimeList.Items.Add("10 s");
      cmbAveragingTimeList.Items.Add("15 s");
      cmbAveragingTimeList.Items.Add("30 s");
      cmbAveragingTimeList.Items.Add("45 s");
      cmbAveragingTimeList.Items.Add("50 s");
      cmbAveragingTimeList.Items.Add("60 s");
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// SetCustomPulse can throw on an unparsable value or a missing selection; the message is shown
    /// and the dialog stays open, with the port setting saved only on success.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      try
      {
        SetCustomPulse();
        Settings.Default.SORSeletedPort = cmbWavelengthList.Text;
        DialogResult = DialogResult.OK;
        Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    // Select all the checked wavelength in the wavelengthSelection and save it
    private void SetCustomPulse()
    {
      var selectedWavelengths = wavelengthSelection.CheckedItems.Cast<object>().Select(checkedItem => checkedItem.ToString()).ToList();

      CustomSorPulseCollection = new Olm.CustomSorPulseCollection();

      // When nothing is checked, a single set of traces is saved with a NaN wavelength.
      if (selectedWavelengths.Count > 0)
      {
        foreach (var wavelengthString in selectedWavelengths)
        {
          // For "1310 nm", TrimEnd strips the trailing 'n' and 'm' characters and leaves "1310 ".
          // Parse accepts the trailing space, giving 1310 / 1e9 = 1.31e-6 m.
          var wavelength = double.Parse(wavelengthString.TrimEnd("nm".ToCharArray())) / Math.Pow(10, 9); // de nanometer na meter
          SaveCustomSorCollection(wavelength);
        }
      }
      else
      {
        SaveCustomSorCollection(Double.NaN);
      }
    }

    /// <summary>
    /// Always adds the first trace, adding the second and third only while their combos are
    /// enabled, and all of them share one averaging time. An Auto first pulse is stored as NaN.
    /// </summary>
    private void SaveCustomSorCollection(double wavelength)
    {
      var pulseValue = cmbPulseList.SelectedItem.ToString().Equals(Resources.Auto) ? Double.NaN : GetCustomPulseValue(cmbPulseList.SelectedItem.ToString());
      var customPulse = new Olm.CustomSorPulse
      {
        Wavelength = wavelength,
        Pulse = pulseValue,
        AcquisitionTime = GetAcquisitionTime(cmbAveragingTimeList.Text)
      };
      CustomSorPulseCollection.Add(customPulse);

      if (secondTracePulseList.Enabled)
      {
        customPulse = new Olm.CustomSorPulse
        {
          Wavelength = wavelength,
          Pulse = GetCustomPulseValue(secondTracePulseList.SelectedItem.ToString()),
          AcquisitionTime = GetAcquisitionTime(cmbAveragingTimeList.Text)
        };
        CustomSorPulseCollection.Add(customPulse);
      }
      if (thirdTracePulseList.Enabled)
      {
        customPulse = new Olm.CustomSorPulse
        {
          Wavelength = wavelength,
          Pulse = GetCustomPulseValue(thirdTracePulseList.SelectedItem.ToString()),
          AcquisitionTime = GetAcquisitionTime(cmbAveragingTimeList.Text)
        };
        CustomSorPulseCollection.Add(customPulse);
      }

    }

    /// <summary>
    /// Text containing "ns" is divided by 1e9 and other text by 1e6 (µs): "275 ns" becomes 2.75e-7
    /// s and "2.5 µs" becomes 2.5e-6 s. Null or empty text gives 0.
    /// </summary>
    double GetCustomPulseValue(string pulse)
    {
      var customValue = 0.0;
      if (!string.IsNullOrEmpty(pulse))
      {
        customValue = pulse.Contains("ns") ? GetValue(pulse, 1000000000) : GetValue(pulse, 1000000);
      }
      return customValue;
    }

    /// <summary>
    /// Parses the text before the first space with invariant culture. When parsing fails, TryParse
    /// leaves the value at 0, so 0 is returned.
    /// </summary>
    static double GetValue(string pulse, int unit)
    {
      var count = 0.0;
      if (double.TryParse(pulse.Split(" ".ToCharArray()[0]).ToArray()[0], NumberStyles.Float, CultureInfo.InvariantCulture, out count))
      {
        count = count / unit;
      }

      return count;
    }

    /// <summary>
    /// Get the information on how long the measurement should run
    /// </summary>
    /// <param name="time">time in seconds</param>
    /// <returns> TimeSpan </returns>
    TimeSpan GetAcquisitionTime(string time)
    {
      // "30 s" yields 30 seconds. After validation the text always has the form "N s", so
      // int.Parse succeeds there; an empty value or one containing "Auto" falls back to 5 s.
      if (!string.IsNullOrEmpty(time) && !time.Contains("Auto"))
      {
        return new TimeSpan(0, 0, int.Parse(time.Split(" ".ToCharArray()[0]).ToArray()[0]));
      }

      return new TimeSpan(0, 0, 5);
    }

    /// <summary>
    /// An Auto pulse puts back the last accepted averaging time and locks that combo. A fixed pulse
    /// unlocks it, replacing an "Auto" time with "10 s". The defaults button follows the averaging
    /// combo's enabled state.
    /// </summary>
    private void cmbPulseList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmbPulseList.SelectedItem.ToString() == Resources.Auto)
      {
        if (!cmbAveragingTimeList.Items.Contains(Resources.Auto))
        {
          cmbAveragingTimeList.Items.Clear();
          BuildAveragingTimeList();
        }

        if (existingAcquisitionTime.Equals(Resources.Auto))
        {
          cmbAveragingTimeList.SelectedIndex = cmbAveragingTimeList.FindString(Resources.Auto);
        }
        else
        {
          cmbAveragingTimeList.Text = existingAcquisitionTime;
        }

        cmbAveragingTimeList.Enabled = false;
      }
      else
      {
        if (cmbAveragingTimeList.Text == Resources.Auto)
        {
          cmbAveragingTimeList.SelectedIndex = cmbAveragingTimeList.FindString("10 s");
          existingAcquisitionTime = "10 s";
        }
        cmbAveragingTimeList.Enabled = true;
      }

      UpdateVisibility();
      btnDefaultSettings.Enabled = cmbAveragingTimeList.Enabled;
    }

    /// <summary>
    /// Removes an "Auto" entry at the top before the list opens, so it cannot be chosen by hand.
    /// </summary>
    private void cmbAveragingTimeList_DropDown(object sender, EventArgs e)
    {
      if (cmbAveragingTimeList.FindString(Resources.Auto) == 0)
      {
        cmbAveragingTimeList.Items.RemoveAt(0);
      }
    }

    /// <summary>
    /// Strips a trailing 's', so "30 s" becomes "30 ", which int.TryParse accepts despite the
    /// trailing space.
    /// </summary>
    private void cmbAveragingTimeList_Validating(object sender, CancelEventArgs e)
    {
      if (cmbAveragingTimeList.Text.EndsWith("s"))
      {
        CheckAcquisitionTimeRange(cmbAveragingTimeList.Text.TrimEnd("s".ToCharArray()), e);
      }
      else
      {
        CheckAcquisitionTimeRange(cmbAveragingTimeList.Text, e);
      }
    }

    /// <summary>
    /// Values from 5 to 60 inclusive are accepted and normalized, so "45" becomes "45 s". Anything
    /// else shows a warning, restores the previous text and cancels validation, which keeps focus
    /// on the combo.
    /// </summary>
    void CheckAcquisitionTimeRange(string text, CancelEventArgs e)
    {
      int acquisitionTime;
      if (int.TryParse(text, out acquisitionTime))
      {
        if (acquisitionTime < 5 || acquisitionTime > 60)
        {
          MessageBox.Show(IolmResources.Message_AcquisitionTimeRange, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          cmbAveragingTimeList.Text = existingAcquisitionTime;
          e.Cancel = true;
        }
        else
        {
          cmbAveragingTimeList.Text = acquisitionTime + " s";
          existingAcquisitionTime = cmbAveragingTimeList.Text;
        }
      }
      else
      {
        MessageBox.Show(IolmResources.Message_AcquisitionTimeRange, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        cmbAveragingTimeList.Text = existingAcquisitionTime;
        e.Cancel = true;
      }
    }

    /// <summary>
    /// The averaging time is set after the pulse because choosing Auto fires the pulse handler,
    /// which would otherwise restore the previous time over "5 s".
    /// </summary>
    private void btnDefaultSettings_Click(object sender, EventArgs e)
    {
      cmbPulseList.Text = Resources.Auto;
      cmbAveragingTimeList.Text = "5 s";
      cmbWavelengthList.SelectedIndex = cmbWavelengthList.Items.IndexOf(Resources.Auto);
      UpdateVisibility();
    }

    /// <summary>
    /// Checking rebuilds the list without values already taken and picks the first remaining one.
    /// Unchecking also clears and unchecks the third trace, which depends on the second.
    /// </summary>
    private void ChkBoxSecondTrace_Click(object sender, EventArgs e)
    {
      if (chkBoxSecondTrace.Checked)
      {
        secondTracePulseList.Enabled = true;
        BuildSecondTracePulseList();
        secondTracePulseList.SelectedItem = secondTracePulseList.Items[0];
        chkBoxThirdTrace.Enabled = true;
      }
      else
      {
        secondTracePulseList.Enabled = false;
        chkBoxThirdTrace.Enabled = false;
        thirdTracePulseList.Enabled = false;
        secondTracePulseList.SelectedItem = null;
        thirdTracePulseList.SelectedItem = null;
        chkBoxThirdTrace.Checked = false;
      }
    }

    /// <summary>
    /// Checking fills the list without the first and second pulses and selects the first remaining
    /// entry.
    /// </summary>
    private void ChkBoxThirdTrace_Click(object sender, EventArgs e)
    {
      thirdTracePulseList.Enabled = chkBoxThirdTrace.Checked;

      if (chkBoxThirdTrace.Checked)
      {
        BuildThirdTracePulseList();
        thirdTracePulseList.SelectedItem = thirdTracePulseList.Items[0];
      }
      else
      {
        thirdTracePulseList.SelectedItem = null;
      }
    }

    /// <summary>
    /// Rebuilds the list to exclude values now used by the other combos, then reselects the
    /// previous item; if that item is gone, IndexOf returns -1 and the selection clears.
    /// </summary>
    private void SecondTracePulseList_DropDown(object sender, EventArgs e)
    {
      var selectedItem = secondTracePulseList.SelectedItem;
      BuildSecondTracePulseList();
      secondTracePulseList.SelectedIndex = secondTracePulseList.Items.IndexOf(selectedItem);
    }

    /// <summary>
    /// Unlike the trace lists, this one keeps Auto, but it drops any pulse the second or third
    /// trace already uses.
    /// </summary>
    private void CmbPulseList_DropDown(object sender, EventArgs e)
    {
      var selectedItem = cmbPulseList.SelectedItem;
      cmbPulseList.Items.Clear();
      foreach (var options in pulseListArray)
      {
        if (!options.Equals(secondTracePulseList.Text) && !options.Equals(thirdTracePulseList.Text))
          cmbPulseList.Items.Add(options);
      }
      cmbPulseList.SelectedIndex = cmbPulseList.Items.IndexOf(selectedItem);
    }

    private void ThirdTracePulseList_DropDown(object sender, EventArgs e)
    {
      var selectedItem = thirdTracePulseList.SelectedItem;
      BuildThirdTracePulseList();
      thirdTracePulseList.SelectedIndex = thirdTracePulseList.Items.IndexOf(selectedItem);
    }

    /// <summary>
    /// A non-Auto group shows the checked list. The choices come from wavelengthUsedInPort when it
    /// has entries, otherwise from the fixed pair for the group, and Auto hides the list.
    /// </summary>
    private void CmbWavelengthList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!cmbWavelengthList.Text.Equals(Resources.Auto))
      {
        wavelengthSelection.Items.Clear();

        var conditionList = wavelengthUsedInPort.Count > 0 ? wavelengthUsedInPort : GetWavelengthList(cmbWavelengthList.Text);
        var selectedList = GetSelectedList(conditionList, out var checkList);

        // Sorts by whether the text parses as an integer, so non-numeric entries come first;
        // OrderBy is stable, so numeric entries keep their order.
        foreach (var data in selectedList.OrderBy(x => int.TryParse(x, out var val)))
        {
          var displayText = data + " nm"; // Converted to nm since that's how we save the pulse
          // Everything is checked when there are no existing wavelengths. Otherwise an item is
          // checked when it is in wavelengthList and in checkList, or in the port list. For
          // example, with wavelengthList {"1310"} on the SM group, 1310 nm starts checked and 1550
          // nm does not.
          var result = wavelengthList.Count == 0 || (checkList.Contains(data) && wavelengthList.Contains(data)) || (wavelengthList.Contains(data) && wavelengthUsedInPort.Contains(data) && selectedList.Contains(data));
          wavelengthSelection.Items.Add(displayText, result);
        }

        wavelengthSelection.Visible = true;
        wavelengthSelection.Location = new Point(secondTracePulseList.Left, cmbWavelengthList.Top);
        wavelengthSelection.BringToFront();
        // Added only once; later selections reuse the same control.
        if (!panel1.Controls.Contains(wavelengthSelection))
          panel1.Controls.Add(wavelengthSelection);
      }
      else
      {
        wavelengthSelection.Visible = false;
      }
    }
    /// <summary>
    /// CheckedItems still reflects the state before this change, so a count of 1 means the last
    /// checked item is being unchecked; forcing it back keeps at least one wavelength checked.
    /// </summary>
    private void WavelengthSelection_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      if (e.CurrentValue != e.NewValue && e.NewValue == CheckState.Unchecked && wavelengthSelection.CheckedItems.Count == 1)
      {
        e.NewValue = CheckState.Checked;
      }
    }

    /// <summary>
    /// The SM Live ports keep duplicate entries, while other ports drop them. checkList is the
    /// existing collection's wavelengths for the Unspecified port, and otherwise the returned list
    /// itself.
    /// </summary>
    private List<string> GetSelectedList(List<string> wavelengthUsed, out List<string> checkList)
    {
      var result = new List<string>();
      foreach (var data in wavelengthUsed)
      {
        if (usedPort.Equals("SM Live") || usedPort.Equals("Singlemode + SM Live"))
        {
          result.Add(data);
        }
        else if (!result.Contains(data))
        {
          result.Add(data);
        }
      }

      if (usedPort.Equals(Resources.Unspecified))
      {
        checkList = wavelengthList;
      }
      else
      {
        checkList = result;
      }

      return result;
    }

    /// <summary>
    /// Returns the fixed nanometer values for the MM or SM group, or an empty list for any other
    /// text.
    /// </summary>
    private List<string> GetWavelengthList(string wavelengthType)
    {
      List<string> selectedList = new List<string>();

      if (wavelengthType.Equals(Resources.WavelengthMM))
      {
        selectedList.Add("850");
        selectedList.Add("1300");
      }
      else if (wavelengthType.Equals(Resources.WavelengthSM))
      {
        selectedList.Add("1310");
        selectedList.Add("1550");
      }

      return selectedList;

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The handlers wired here already fire during construction, when BuildCustomPulseData sets the
    /// selections. wavelengthSelection is not part of this layout.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(AddCustomPulseForm));
      panel1 = new Panel();
      cmbAveragingTimeList = new ComboBox();
      cmbPulseList = new ComboBox();
      label4 = new Label();
      label3 = new Label();
      lblMaximumLengthValue = new Label();
      label1 = new Label();
      btnCancel = new Button();
      btnOK = new Button();
      label2 = new Label();
      btnDefaultSettings = new Button();
      labelFirstTrace = new Label();
      labelSecondTrace = new Label();
      labelThirdTrace = new Label();
      secondTracePulseList = new ComboBox();
      thirdTracePulseList = new ComboBox();
      labelWavelength = new Label();
      cmbWavelengthList = new ComboBox();
      chkBoxSecondTrace = new CheckBox();
      chkBoxThirdTrace = new CheckBox();
      panel1.SuspendLayout();
      SuspendLayout();
      //
      // panel1
      //
      panel1.Controls.Add(cmbAveragingTimeList);
      panel1.Controls.Add(cmbPulseList);
      panel1.Controls.Add(label4);
      panel1.Controls.Add(label3);
      panel1.Controls.Add(lblMaximumLengthValue);
      panel1.Controls.Add(label1);
      panel1.Controls.Add(labelFirstTrace);
      panel1.Controls.Add(labelSecondTrace);
      panel1.Controls.Add(labelThirdTrace);
      panel1.Controls.Add(secondTracePulseList);
      panel1.Controls.Add(thirdTracePulseList);
      panel1.Controls.Add(labelWavelength);
      panel1.Controls.Add(cmbWavelengthList);
      panel1.Controls.Add(chkBoxSecondTrace);
      panel1.Controls.Add(chkBoxThirdTrace);
      resources.ApplyResources(panel1, "panel1");
      panel1.Name = "panel1";
      panel1.Size = new Size(550, 250);
      //
      // cmbAveragingTimeList
      //
      cmbAveragingTimeList.FormattingEnabled = true;
      resources.ApplyResources(cmbAveragingTimeList, "cmbAveragingTimeList");
      cmbAveragingTimeList.Name = "cmbAveragingTimeList";
      cmbAveragingTimeList.Location = new Point(124, 77);
      cmbAveragingTimeList.Size = new Size(70, 21);
      cmbAveragingTimeList.DropDown += cmbAveragingTimeList_DropDown;
      cmbAveragingTimeList.Validating += cmbAveragingTimeList_Validating;
      //
      // cmbPulseList
      //
      cmbPulseList.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbPulseList.FormattingEnabled = true;
      resources.ApplyResources(cmbPulseList, "cmbPulseList");
      cmbPulseList.Location = new Point(124, 37);
      cmbPulseList.Size = new Size(70, 21);
      cmbPulseList.Name = "cmbPulseList";
      cmbPulseList.SelectedIndexChanged += cmbPulseList_SelectedIndexChanged;
      cmbPulseList.DropDown += CmbPulseList_DropDown;
      //
      // label4
      //
      resources.ApplyResources(label4, "label4");
      label4.Name = "label4";
      label4.Location = new Point(12, 80);
      //
      // label3
      //
      resources.ApplyResources(label3, "label3");
      label3.Name = "label3";
      label3.Location = new Point(12, 40);
      //
      // lblMaximumLengthValue
      //
      resources.ApplyResources(lblMaximumLengthValue, "lblMaximumLengthValue");
      lblMaximumLengthValue.Name = "lblMaximumLengthValue";
      //
      // label1
      //
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      //
      // labelFirstTrace
      //
      labelFirstTrace.Location = new Point(124, 17);
      labelFirstTrace.AutoSize = true;
      labelFirstTrace.Name = "labelFirstTrace";
      resources.ApplyResources(labelFirstTrace, "labelFirstTrace");
      //
      // labelSecondTrace
      //
      labelSecondTrace.Location = new Point(219, 17);
      labelSecondTrace.AutoSize = true;
      labelSecondTrace.Name = "labelSecondTrace";
      resources.ApplyResources(labelSecondTrace, "labelSecondTrace");
      //
      // secondTracePulseList
      //
      secondTracePulseList.Location = new Point(203, 37);
      secondTracePulseList.Size = new Size(70, 21);
      secondTracePulseList.DropDownStyle = ComboBoxStyle.DropDownList;
      secondTracePulseList.FormattingEnabled = true;
      secondTracePulseList.BringToFront();
      secondTracePulseList.DropDown += SecondTracePulseList_DropDown;
      //
      // labelThirdTrace
      //
      labelThirdTrace.Location = new Point(298, 17);
      labelThirdTrace.AutoSize = true;
      labelThirdTrace.Name = "labelThirdTrace";
      labelThirdTrace.BringToFront();
      resources.ApplyResources(labelThirdTrace, "labelThirdTrace");
      //
      // thirdTracePulseList
      //
      thirdTracePulseList.Location = new Point(282, 37);
      thirdTracePulseList.Size = new Size(70, 21);
      thirdTracePulseList.DropDownStyle = ComboBoxStyle.DropDownList;
      thirdTracePulseList.FormattingEnabled = true;
      thirdTracePulseList.BringToFront();
      thirdTracePulseList.DropDown += ThirdTracePulseList_DropDown;
      //
      // labelWavelength
      //
      labelWavelength.Location = new Point(12, 120);
      labelWavelength.AutoSize = true;
      labelWavelength.Name = "labelWavelength";
      resources.ApplyResources(labelWavelength, "labelWavelength");
      //
      // cmbWavelengthList
      //
      cmbWavelengthList.Location = new Point(124, 117);
      cmbWavelengthList.Size = new Size(70, 21);
      cmbWavelengthList.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbWavelengthList.FormattingEnabled = true;
      cmbWavelengthList.SelectedIndexChanged += CmbWavelengthList_SelectedIndexChanged;
      //
      // chkBoxSecondTrace
      //
      chkBoxSecondTrace.Name = "chkBoxSecondTrace";
      chkBoxSecondTrace.Parent = this;
      chkBoxSecondTrace.Location = new Point(203, 17);
      chkBoxSecondTrace.AutoSize = true;
      chkBoxSecondTrace.Click += ChkBoxSecondTrace_Click;
      //
      // chkBoxThirdTrace
      //
      chkBoxThirdTrace.Name = "chkBoxThirdTrace";
      chkBoxThirdTrace.Location = new Point(282, 17);
      chkBoxThirdTrace.AutoSize = true;
      chkBoxThirdTrace.BringToFront();
      chkBoxThirdTrace.Click += ChkBoxThirdTrace_Click;
      //
      // btnCancel
      //
      btnCancel.DialogResult = DialogResult.Cancel;
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.Name = "btnCancel";
      btnCancel.UseVisualStyleBackColor = true;
      btnCancel.Click += btnCancel_Click;
      btnCancel.Location = new Point(289, 240);
      //
      // btnOK
      //
      resources.ApplyResources(btnOK, "btnOK");
      btnOK.Name = "btnOK";
      btnOK.UseVisualStyleBackColor = true;
      btnOK.Click += btnOK_Click;
      btnOK.Location = new Point(220, 240);
      //
      // label2
      //
      resources.ApplyResources(label2, "label2");
      label2.ForeColor = Color.MediumBlue;
      label2.Name = "label2";
      label2.Location = new Point(12, 180);
      //
      // btnDefaultSettings
      //
      resources.ApplyResources(btnDefaultSettings, "btnDefaultSettings");
      btnDefaultSettings.Location = new Point(107, 240);
      btnDefaultSettings.Name = "btnDefaultSettings";
      btnDefaultSettings.UseVisualStyleBackColor = true;
      btnDefaultSettings.Click += btnDefaultSettings_Click;
      //
      // AddCustomPulseForm
      //
      AcceptButton = btnOK;
      resources.ApplyResources(this, "$this");
      Size = new Size(385, 310);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      Controls.Add(btnDefaultSettings);
      Controls.Add(label2);
      Controls.Add(btnCancel);
      Controls.Add(btnOK);
      Controls.Add(panel1);
      Name = "AddCustomPulseForm";
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
