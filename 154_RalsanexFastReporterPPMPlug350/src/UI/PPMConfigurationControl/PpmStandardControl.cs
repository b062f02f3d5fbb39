/*
 * Shows three linked drop-down lists, class, bit rate and particularity, for the layers of one
 * standard, each narrowing the next. SetData with a layer list and standard stores the list and
 * scope, then fills the class list. Each combo's selection handler stores the choice and refills
 * the combo below it, whose automatic first-item selection repeats the step downward. IsModified
 * is raised only when the combo that changed has focus, so refills done in code stay silent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Ppm.Data;

namespace Ralsanex.FastReporter.PPMPlug350.UI.PPMConfigurationControl
{
    public partial class PpmStandardControl : UserControl
    {
        /// <summary>
        /// Full layer list supplied by SetData; each cascade step filters it again from the start
        /// rather than from the previous step's result.
        /// </summary>
        List<Layer> layers;
        List<string> classes;
        List<string> bitRates;
        List<string> particularities;

        /// <summary>
        /// Standard key and full name together set the scope that every class, bit rate and
        /// particularity query matches against.
        /// </summary>
        LayerStandard selectedStandard;
        string standardFullName;
        string selectedClass;
        string selectedBitRate;
        string selectedParticularity;

        public event EventHandler IsModified;

        public void OnFieldModified(EventArgs eventArgs)
        {
            EventHandler handler = this.IsModified;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        public LayerStandard SelectedStandard
        {
            get { return selectedStandard; }
            set { selectedStandard = value; }
        }

        public string StandardFullName
        {
            get { return standardFullName; }
            set { standardFullName = value; }
        }

        public string SelectedClass
        {
            get { return selectedClass; }
            set { selectedClass = value; }
        }

        public string SelectedBitRate
        {
            get { return selectedBitRate; }
            set { selectedBitRate = value; }
        }

        public string SelectedParticularity
        {
            get { return selectedParticularity; }
            set { selectedParticularity = value; }
        }

        public PpmStandardControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: choosing the class refills the bit-rate list, and choosing the bit rate
        /// refills the particularity list, so each later value must be looked up after the earlier
        /// one.
        /// </summary>
        internal void SetData(Layer layer)
        {
            if (layer != null)
            {
                SetComboValue(cmbClass, layer.Class);
                SetComboValue(cmbBitRate, layer.BitRates);
                SetComboValue(cmbParticularity, layer.Particularities);
            }
        }


        /// <summary>
        /// A value not in the list leaves the combo's current selection as it is.
        /// </summary>
        void SetComboValue(DevComponents.DotNetBar.Controls.ComboBoxEx comboBox, string selectedItem)
        {
            if (comboBox.Items.Contains(selectedItem))
            {
                comboBox.SelectedItem = selectedItem;
            }
        }


        /// <summary>
        /// Must run before the combos have items; SetData with a single layer only picks among
        /// entries this call produced.
        /// </summary>
        internal void SetData(List<Layer> layers, KeyValuePair<LayerStandard, string> standard)
        {
            this.layers = layers;
            this.selectedStandard = standard.Key;
            this.standardFullName = standard.Value;
            this.SetClass();
        }

        internal void ClearData()
        {
            this.cmbClass.Items.Clear();
            this.cmbBitRate.Items.Clear();
            this.cmbParticularity.Items.Clear();
            this.selectedStandard = default(LayerStandard);
        }

        /// <summary>
        /// Needs both a layer list and a non-empty full name; otherwise the class combo keeps its
        /// current items.
        /// </summary>
        void SetClass()
        {
            if (this.layers != null && !string.IsNullOrEmpty(standardFullName))
            {
                this.classes = new List<string>();
                // For example, layers of the chosen standard and name with classes A, A and B give
                // the list A, B, and A is selected.
                this.classes = this.layers.Where(x => x.Standard.Equals(this.selectedStandard) && x.FullName.Equals(this.standardFullName)).Select(x => x.Class).Distinct().ToList();
                this.FillAndSetCombo(cmbClass, this.classes);
            }
        }

        /// <summary>
        /// On an empty or null list the combo is left empty and no selection event fires, so the
        /// lists below are not refilled.
        /// </summary>
        void FillAndSetCombo(DevComponents.DotNetBar.Controls.ComboBoxEx comboBox, List<string> list)
        {
            comboBox.Items.Clear();
            if (list != null && list.Count > 0)
            {
                comboBox.Items.AddRange(list.ToArray());
                // Raises SelectedIndexChanged, which drives the next level of the cascade.
                comboBox.SelectedIndex = 0;
            }
        }

        private void cmbClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbClass.SelectedItem != null)
            {
                this.selectedClass = this.cmbClass.SelectedItem.ToString();
                this.SetBitRate();

                // Only a combo the user is working in has focus, so cascades started by SetData do
                // not report a modification.
                if (cmbClass.Focused)
                {
                    OnFieldModified(new EventArgs());
                }
            }
        }

        void SetBitRate()
        {
            if (this.layers != null && !string.IsNullOrEmpty(standardFullName) && !string.IsNullOrEmpty(this.selectedClass))
            {
                this.bitRates = new List<string>();
                // Filters on the selected class as well as the standard and name, keeping each bit
                // rate once.
                this.bitRates = this.layers.Where(x => x.Standard.Equals(this.selectedStandard) && x.FullName.Equals(this.standardFullName) && x.Class.Equals(this.selectedClass)).Select(x => x.BitRates).Distinct().ToList();
                this.FillAndSetCombo(cmbBitRate, this.bitRates);
            }
        }

        private void cmbBitRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbBitRate.SelectedItem != null)
            {
                this.selectedBitRate = this.cmbBitRate.SelectedItem.ToString();
                this.SetParticularity();

                if (cmbBitRate.Focused)
                {
                    OnFieldModified(new EventArgs());
                }
            }
        }

        void SetParticularity()
        {
            if (this.layers != null && !string.IsNullOrEmpty(standardFullName) && !string.IsNullOrEmpty(this.selectedClass))
            {
                this.particularities = new List<string>();
                // Adds the selected bit rate to the filter, so only particularities of that exact
                // combination appear.
                this.particularities = this.layers.Where(x => x.Standard.Equals(this.selectedStandard) && x.FullName.Equals(this.standardFullName) && x.Class.Equals(this.selectedClass) && x.BitRates.Equals(this.selectedBitRate)).Select(x => x.Particularities).Distinct().ToList();
                this.FillAndSetCombo(cmbParticularity, this.particularities);
            }
        }

        private void cmbParticularity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbParticularity.SelectedItem != null)
            {
                this.selectedParticularity = this.cmbParticularity.SelectedItem.ToString();

                if (cmbParticularity.Focused)
                {
                    OnFieldModified(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Shared by all three combos: shows the selected text as a tooltip, for values too long to
        /// read in the box, and hides it when nothing is selected.
        /// </summary>
        private void cmb_MouseHover(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty((sender as DevComponents.DotNetBar.Controls.ComboBoxEx).Text))
            {
                this.superTooltip1.SetSuperTooltip((sender as DevComponents.DotNetBar.Controls.ComboBoxEx), new DevComponents.DotNetBar.SuperTooltipInfo(null, null, (sender as DevComponents.DotNetBar.Controls.ComboBoxEx).Text, null, null, DevComponents.DotNetBar.eTooltipColor.System));
            }
            else
            {
                this.superTooltip1.HideTooltip();
            }
        }
    }
}
