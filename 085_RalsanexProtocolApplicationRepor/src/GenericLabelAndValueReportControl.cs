using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>The GenericLabelAndValueReportControl is a control holding a title and value pair inside XRLabel elements.</summary>
    public class GenericLabelAndValueReportControl
    {
        /// <summary> Title for the Value</summary>
        private ITextViewItem m_titleViewItem;

        /// <summary> Value displayed as Text </summary>
        private IListViewItem m_listValueViewItem;

        /// <summary> Value displayed as Number </summary>
        private ITextViewItem m_textValueViewItem;

        /// <summary>
        /// Both labels are created in InitializeComponent and are exposed directly through Label
        /// and Value.
        /// </summary>
        private XRLabel m_lblTitle;
        private XRLabel m_lblValue;

        public XRLabel Label
        {
            get
            {
                return m_lblTitle;
            }
        }

        public XRLabel Value
        {
            get
            {
                return m_lblValue;
            }
        }

        public int Height
        {
            get
            {
                return m_lblValue.Height;
            }
        }

        public ITextViewItem TitleViewItem
        {
            get
            {
                return m_titleViewItem;
            }
        }

        public IListViewItem ListValueViewItem
        {
            get
            {
                return m_listValueViewItem;
            }
        }

        public ITextViewItem TextValueViewItem
        {
            get
            {
                return m_textValueViewItem;
            }
        }

        public GenericLabelAndValueReportControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value label is wrapped twice, as a list view item and as a text view item, and both
        /// adapters target the same XRLabel.
        /// </summary>
        public void WrapControlsInViewItems(IApplicationReportViewItemFactory applicationUIFactory)
        {       
            // The factory must not be null, and the view item properties stay null until this has
            // run.
            m_titleViewItem = applicationUIFactory.CreateXRLabelTextViewItem(m_lblTitle);
            m_listValueViewItem = applicationUIFactory.CreateXRLabelListViewItem(m_lblValue);
            m_textValueViewItem = applicationUIFactory.CreateXRLabelTextViewItem(m_lblValue);
        }

        public void UnwrapControlsFromViewItems()
        {
            // After this call the view item properties return null again until the controls are
            // re-wrapped.
            m_titleViewItem = null;
            m_listValueViewItem = null; 
            m_textValueViewItem = null;
        }

        /// <summary>Returns the location of the caption's right boundary.</summary>
        public int CaptionRightPosition
        {
            get { return m_lblTitle.Right; }
        }

        /// <summary>Returns the width of the caption.</summary>
        public int CaptionWidth
        {
            get { return GetCaptionWidth(); }
        }

        /// <summary>Sets the display name/caption to the given string.</summary>
        public string Title
        {
            set { m_lblTitle.Text = value; }
        }

        /// <summary>Sets the physical unit text to be used to the given string.</summary>
        public string Unit
        {
            // The unit text is appended to the current title, for example "Speed" becomes "Speed
            // (rpm)", so set Title before Unit and set the unit only once.
            set { m_lblTitle.Text = m_lblTitle.Text + string.Format(" ({0})", value); }
        }

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.m_lblTitle = new DevExpress.XtraReports.UI.XRLabel();
            this.m_lblValue = new DevExpress.XtraReports.UI.XRLabel();

            //m_lblTitle
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTitle.Location = new System.Drawing.Point(0, 3);
            this.m_lblTitle.Size = new System.Drawing.Size(170, 23);
            this.m_lblTitle.Name = "m_lblCaption";
            this.m_lblTitle.Text = string.Empty;
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 9F);

            //m_lblValue
            this.m_lblValue.BackColor = System.Drawing.Color.Transparent;
            this.m_lblValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblValue.Location = new System.Drawing.Point(170, 3);
            this.m_lblValue.Size = new System.Drawing.Size(170, 23);
            this.m_lblValue.Name = "m_lblValue";
            this.m_lblValue.Text = string.Empty;
            this.m_lblValue.Font = new System.Drawing.Font("Tahoma", 9F);
        }

        /// <summary>
        /// Derived controls can override this to report a different caption width; by default it is
        /// the width of the title label.
        /// </summary>
        protected virtual int GetCaptionWidth()
        {
            return this.m_lblTitle.Width;
        }
    }
}
