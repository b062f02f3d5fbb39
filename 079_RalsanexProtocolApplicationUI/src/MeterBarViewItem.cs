using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Provides a view interface onto an underlying vertical meter control.
    /// This design provides a view-presenter indirection that can restrict access
    /// to underlying UI characteristics.
    /// </summary>
    internal class MeterBarViewItem : IMeterBarViewItem
    {
        /// <summary>
        /// Vertical meter.
        /// </summary>
        protected readonly MeterBar m_verticalMeter;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="meter">Meter.</param>
        public MeterBarViewItem(MeterBar meter)
        {
            // A null meter is rejected here, so every member below can use the meter without its
            // own null check.
            Guard.ThrowIfParamNull(meter, "meter");

            // This class keeps no state of its own; every property reads and writes the meter
            // directly, so values always reflect the control.
            m_verticalMeter = meter;
        }

        #region IMeterBarViewItem Members
        /// <summary>
        /// Gets or sets the control enabled state.
        /// </summary>
        public bool Enabled
        {
            get
            {
                // Enabled and Visible go straight to the meter, so a change made on the control
                // elsewhere shows up here too.
                return m_verticalMeter.Enabled;
            }
            set
            {
                m_verticalMeter.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the control visible state.
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_verticalMeter.Visible;
            }
            set
            {
                m_verticalMeter.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the current value of the meter.
        /// </summary>
        public double CurrentValue
        {
            get { return m_verticalMeter.CurrentValue; }
            // No clamping is done here; keeping the value between MinimumValue and MaximumValue is
            // left to the meter.
            set { m_verticalMeter.CurrentValue = value; }
        }

        /// <summary>
        /// Gets or sets the maximum value of the meter.
        /// </summary>
        public double MaximumValue
        {
            get { return m_verticalMeter.MaximumValue; }
            set { m_verticalMeter.MaximumValue = value; }
        }

        /// <summary>
        /// Gets or sets the minimum value of the meter.
        /// </summary>
        public double MinimumValue
        {
            get { return m_verticalMeter.MinimumValue; }
            set { m_verticalMeter.MinimumValue = value; }
        }

        /// <summary>
        /// Gets or sets the threshold value of the meter.
        /// </summary>
        public double ThresholdValue
        {
            get { return m_verticalMeter.ThresholdValue; }
            // The threshold is stored whether or not ThresholdEnabled is set, so it can be
            // prepared before the indicator is switched on.
            set { m_verticalMeter.ThresholdValue = value; }
        }

        /// <summary>
        /// Determines whether the ThhresholdIndicator should be Enabled
        /// </summary>
        public bool ThresholdEnabled
        {
            get { return m_verticalMeter.ThresholdEnabled; }
            set { m_verticalMeter.ThresholdEnabled = value; }
        }
        
        /// <summary>
        /// the size of the Side MeterBar
        /// </summary>
        public int SideMeterSize
        {
            // This passes straight through, with the same meaning and range as on the meter.
            get { return m_verticalMeter.SideMeterSize; }
            set { m_verticalMeter.SideMeterSize = value; }
        }
        #endregion IMeterBarViewItem Members
    }
}
