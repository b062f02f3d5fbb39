/*
 * A Windows Forms user control that stores the settings of a bar chart measured against a
 * reference: a reference number, a minimum and maximum range, a current value, a value-visibility
 * flag, four colors and a bar thickness. Each property setter stores only a changed value and then
 * calls Invalidate, which queues a repaint instead of drawing at once. Value is clamped into the
 * Minimum to Maximum range when it is set. Size changes and Enabled changes force an immediate
 * repaint through Refresh. Dispose releases the components container before the base control
 * cleans up.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
    public class ReferencedBarChart : UserControl
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Readonly, so this ratio of one quarter (0.25) is fixed when the control is created.
        /// </summary>
        private readonly float m_stringRatio = 1.0f / 4.0f;

        private float m_reference;
        private float m_minimum;
        private float m_maximum;
        private float m_value;
        private bool m_isValueVisible = true;
        private Color m_referenceLineColor = default(Color);
        private Color m_barPositiveColor = default(Color);
        private Color m_barNegativeColor = default(Color);
        private Color m_horizontalAxisColor = default(Color);
        private int m_barThickness;

        private RectangleF m_drawingArea;

        #region Public properties

        [DefaultValue(0.0), Description("Gets or sets the value of the reference number.")]
        public float Reference
        {
            get
            {
                return m_reference;
            }
            set
            {
                // Exact float comparison: assigning the same number again neither stores it nor
                // queues a repaint.
                if (m_reference != value)
                {
                    m_reference = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(-10.0), Description("Gets or sets the minimum value of the range of the control.")]
        public float Minimum
        {
            get
            {
                return m_minimum;
            }
            set
            {
                if (m_minimum != value)
                {
                    m_minimum = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(10.0), Description("Gets or sets the maximum value of the range of the control.")]
        public float Maximum
        {
            get
            {
                return m_maximum;
            }
            set
            {
                if (m_maximum != value)
                {
                    m_maximum = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(0.0), Description("Gets or sets the current value of the referenced bar chart.")]
        public float Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // The check compares the raw input, not the clamped result, so setting 15 twice
                // with a Maximum of 10 gets past it both times and invalidates both times.
                if (m_value != value)
                {
                    // Clamping happens only here. For example, with Minimum -10 and Maximum 10,
                    // setting 15 stores 10 and setting -12 stores -10. Changing Minimum or Maximum
                    // later does not re-clamp a value already stored. Because the maximum is
                    // tested first, a value above both bounds always ends up at Maximum.
                    if (value > m_maximum)
                    {
                        m_value = m_maximum;
                    }
                    else if (value < m_minimum)
                    {
                        m_value = m_minimum;
                    }
                    else
                    {
                        m_value = value;
                    }
                    Invalidate();
                }
            }
        }


        [DefaultValue(true), Description("Gets or sets the visibility of the value.")]
        public bool ValueVisible
        {
            get
            {
                return m_isValueVisible;
            }
            set 
            {
                if (m_isValueVisible != value)
                {
                    m_isValueVisible = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue("Color.Red"), Description("Gets or sets the color of the reference line.")]
        public Color ReferenceLineColor
        {
            get
            {
                return m_referenceLineColor;
            }
            set
            {
                if (m_referenceLineColor != value)
                {
                    m_referenceLineColor = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue("Color.Blue"), Description("Gets or sets the color of the value bar when the value is positive.")]
        public Color BarPositiveColor
        {
            get
            {
                return m_barPositiveColor;
            }
            set
            {
                if (m_barPositiveColor != value)
                {
                    m_barPositiveColor = value;
                    Invalidate();
                }
            }
        }
        [DefaultValue("Color.Green"), Description("Gets or sets the color of the value bar when the value is negative.")]
        public Color BarNegativeColor
        {
            get
            {
                return m_barNegativeColor;
            }
            set
            {
                if (m_barNegativeColor != value)
                {
                    m_barNegativeColor = value;
                    Invalidate();
                }
            }
        }
        [DefaultValue("Color.Black"), Description("Gets or sets the color of the horizontal axis.")]
        public Color HorizontalAxisColor
        {
            get
            {
                return m_horizontalAxisColor;
            }
            set
            {
                if (m_horizontalAxisColor != value)
                {
                    m_horizontalAxisColor = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(5), Description("Gets or sets the thickness of the bar.")]
        public int BarThickness
        {
            get
            {
                return m_barThickness;
            }
            set
            {
                // The thickness is stored as given, so zero or negative numbers are accepted
                // without any check.
                if (m_barThickness != value)
                {
                    m_barThickness = value;
                    Invalidate();
                }
            }
        }


        #endregion     

        #region Constructor & Destructor
        
        #endregion

        #region Control overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit Dispose call. components stays null
            // unless something assigns it, so the null check guards that case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Control events

        /// <summary>
        /// Sets the default name and a 380 by 150 size. Resize and SizeChanged are both routed to
        /// the same handler, so a size change reaches it through each of these events.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "ReferencedBarChart";
            this.Size = new Size(380, 150);
            this.Resize += new EventHandler(this.ReferencedBarChart_Resize);
						this.SizeChanged += new System.EventHandler(this.ReferencedBarChart_Resize);
        }

        private void ReferencedBarChart_Resize(object sender, System.EventArgs e)
        {
            // Refresh invalidates and repaints synchronously, unlike the setters' Invalidate, so
            // the chart is redrawn at the new size right away.
            Refresh();
        }


       




        #endregion

        #region Methods

       

        #endregion

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            // The base call comes first so EnabledChanged subscribers are notified. The repaint
            // then shows the new enabled state immediately.
            base.OnEnabledChanged(e);
            this.Refresh();
        }
    }
}
