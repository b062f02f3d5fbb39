/*
 * Shows a modal dialog that lists physical events so the user can pick the one that marks the
 * fiber end. SelectFiberEndEvent fills the fiberEndEvents list and the ListView in the same order,
 * so a row's index is also its event's index. It then centers and shows the dialog, and after the
 * dialog closes it returns whatever btnSelect_Click stored in fiberEndEvent. Rows whose status
 * carries the EndOfFiber flag start out selected. The Select button is enabled only while a row is
 * selected.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Otdr.Seda.AppModel;

namespace Ralsanex.Otdr.MiniSeda
{
    public class ManualFiberLength : Form
    {
        /// <summary>
        /// Result returned by SelectFiberEndEvent; it stays null unless Select is clicked with
        /// exactly one row selected.
        /// </summary>
        private PhysicalEvent fiberEndEvent = null;

        private System.ComponentModel.IContainer components;
        private ListView listView1;
        private ColumnHeader chEventType;
        private ColumnHeader chEventPosition;
        private Button btnSelect;

        /// <summary>
        /// Holds the events in the same order as the ListView rows, so a SelectedIndices value
        /// indexes straight into this list.
        /// </summary>
        private List<PhysicalEvent> fiberEndEvents = new List<PhysicalEvent>();

        public ManualFiberLength()
        {
            InitializeComponent();
        }

        private void AddEventToList(PhysicalEvent Evt)
        {
            // The display-unit string from UnitConverterTools serves as the format string, and the
            // already formatted number is its only argument, so that string decides where the
            // number appears.
            string eventPosition = string.Format(
                UnitConverterTools.GetLengthDisplayUnit(),
                LengthInSetupUnits(Evt.Position));

            ListViewItem evtItem = new ListViewItem(
                GetEventTypeString(Evt.Type));

            ListViewItem.ListViewSubItem posItem = new ListViewItem.ListViewSubItem();
            posItem.Text = eventPosition;
            evtItem.SubItems.Add(posItem);

            this.listView1.Items.Add(evtItem);

            // Status is a flag set: the test passes whenever EndOfFiber is among the flags,
            // whatever else is set.
            if ((Evt.Status & EventStatus.EndOfFiber) == EventStatus.EndOfFiber)
            {
                evtItem.Selected = true;
            }
        }

        private void ShowFormToUser()
        {
            // Start at the screen's top-left corner, move to its centre, then back by half the
            // form size so the form's centre lands on the screen centre; e.g. a 1024x768 screen
            // and a 300x200 form give a location of (362, 284).
            System.Drawing.Rectangle rectScreen = Screen.PrimaryScreen.Bounds;
            System.Drawing.Size szScreen = rectScreen.Size;
            System.Drawing.Point formPosition = Screen.PrimaryScreen.Bounds.Location;
            formPosition.Offset(szScreen.Width / 2, szScreen.Height / 2);
            System.Drawing.Size szForm = this.Size;
            formPosition.Offset(-szForm.Width / 2, -this.Size.Height / 2);
            this.Location = formPosition;

            // Blocks until btnSelect_Click closes the form; ControlBox is off, so the title bar
            // offers no close button.
            this.ShowDialog();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so the count here is 0 or 1.
            if (this.listView1.SelectedIndices.Count == 1)
            {
                fiberEndEvent = fiberEndEvents[this.listView1.SelectedIndices[0]];
            }
            else
            {
                MessageBox.Show(Properties.Resources.ManualFiberlengthNoSelection);
                fiberEndEvents = null;
            }

            // Closing ends ShowDialog, which lets SelectFiberEndEvent return its result.
            this.Close();
        }

        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            this.btnSelect.Enabled = (this.listView1.SelectedIndices.Count > 0);
        }

        /// <summary>
        /// Events are appended to what is already listed, so the call is meant for a freshly
        /// created form.
        /// </summary>
        public PhysicalEvent SelectFiberEndEvent(PhysicalEventCollection physicalEvents)
        {
            foreach (PhysicalEvent Evt in physicalEvents)
            {
                this.fiberEndEvents.Add(Evt);
                this.AddEventToList(Evt);
            }

            this.ShowFormToUser();

            return fiberEndEvent;
        }

        /// <summary>
        /// Maps each event type to its localized label; any value not listed falls back to the
        /// Unknown label.
        /// </summary>
        private string GetEventTypeString(EventType EvtType)
        {
            switch (EvtType)
            {
                case EventType.Unknown: return Properties.Resources.EventTypeUnknown;
                case EventType.Splice: return Properties.Resources.EventTypePositiveSplice;
                case EventType.NegativeSplice: return Properties.Resources.EventTypeNegativeSplice;
                case EventType.Reflection: return Properties.Resources.EventTypeReflection;
                case EventType.EndOfFiber: return Properties.Resources.EventTypeEndOfAnalysis;
                case EventType.ContinuousFiber: return Properties.Resources.EventTypeContinousFiber;
                default: return Properties.Resources.EventTypeUnknown;
            }
        }

        /// <summary>
        /// Picks the decimal count by the configured length unit and formats the converted value
        /// with the application's format provider; e.g. with a count of 2, a converted 1234.5
        /// becomes 1234.50, using the provider's decimal separator.
        /// </summary>
        private string LengthInSetupUnits(double val)
        {
            switch (Seda.AppModel.AppModel.Setup.SetupApplication.LengthUnit)
            {
                case Seda.AppModel.SetupApplication.LengthUnits.feet:
                    return string.Format(Seda.AppModel.AppModel.FormatProvider,
                        "{0:F" + SignificativeNumber.LengthFeets + "}",
                        UnitConverterTools.ConvertToLengthDisplayUnit(val));
                case Seda.AppModel.SetupApplication.LengthUnits.meter:
                    return string.Format(Seda.AppModel.AppModel.FormatProvider,
                        "{0:F" + SignificativeNumber.lengthMeters + "}",
                        UnitConverterTools.ConvertToLengthDisplayUnit(val));
                default:
                    return string.Format(Seda.AppModel.AppModel.FormatProvider,
                        "{0:F" + SignificativeNumber.Length + "}",
                        UnitConverterTools.ConvertToLengthDisplayUnit(val));
            }
        }

        private void TestAllEventTypes()
        {
            PhysicalEvent Evt = new PhysicalEvent();

            Evt.Type = EventType.ContinuousFiber;
            Evt.Position = 123;
            AddEventToList(Evt);

            Evt.Type = EventType.EndOfFiber;
            AddEventToList(Evt);

            Evt.Type = EventType.NegativeSplice;
            AddEventToList(Evt);

            Evt.Type = EventType.Splice;
            AddEventToList(Evt);

            Evt.Type = EventType.Reflection;
            AddEventToList(Evt);

            Evt.Type = EventType.Unknown;
            AddEventToList(Evt);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualFiberLength));
            this.listView1 = new System.Windows.Forms.ListView();
            this.chEventType = new System.Windows.Forms.ColumnHeader();
            this.chEventPosition = new System.Windows.Forms.ColumnHeader();
            this.btnSelect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chEventType,
            this.chEventPosition});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            // 
            // chEventType
            // 
            resources.ApplyResources(this.chEventType, "chEventType");
            // 
            // chEventPosition
            // 
            resources.ApplyResources(this.chEventPosition, "chEventPosition");
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // ManualFiberLength
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ManualFiberLength";
            this.ResumeLayout(false);
        }
    }
}
