/*
 * Builds a page of ten rows inside one group box, each row holding a name, a loop-up entry and a
 * loop-down entry text box. The constructor lays out the controls and then replaces the
 * placeholder captions with resource strings. The base page later calls OnWrapControlsInViewItems,
 * which wraps each text box in an ITextViewItem and publishes it through the
 * IDs1LoopCodeConfigPageView properties. OnUnwrapControlsFromViewItems clears those properties
 * again. They hold items only between the two calls and are null before wrapping and after
 * unwrapping.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Exposes the page as a view: for any row number k, CodeNamek, LoopUpEntryk and LoopDownEntryk
    /// wrap the three boxes placed side by side on that row.
    /// </summary>
    public class Ds1LoopCodeConfigPage : ApplicationPage, IDs1LoopCodeConfigPageView, IApplicationViewContent
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Name column boxes; the suffix is the row number counted from the top, so the same suffix
        /// in the other two columns shares the row.
        /// </summary>
        private XTextBox m_txtCodeName10;
        private XTextBox m_txtCodeName9;
        private XTextBox m_txtCodeName8;
        private XTextBox m_txtCodeName7;
        private XTextBox m_txtCodeName6;
        private XTextBox m_txtCodeName5;
        private XTextBox m_txtCodeName4;
        private XTextBox m_txtCodeName3;
        private XTextBox m_txtCodeName2;
        private XTextBox m_txtCodeName1;
        private XLabel m_lblLoopDown;
        private XLabel m_lblLoopUp;
        private XLabel m_lblName;
        private XGroupBox m_gbxDs1Loopback;
        /// <summary>
        /// Loop-down column boxes, numbered by row like the name column.
        /// </summary>
        private XTextBox m_txtLoopDown10;
        private XTextBox m_txtLoopDown9;
        private XTextBox m_txtLoopDown8;
        private XTextBox m_txtLoopDown7;
        private XTextBox m_txtLoopDown6;
        private XTextBox m_txtLoopDown5;
        private XTextBox m_txtLoopDown4;
        private XTextBox m_txtLoopDown3;
        private XTextBox m_txtLoopDown2;
        private XTextBox m_txtLoopDown1;
        /// <summary>
        /// Loop-up column boxes, numbered by row like the name column.
        /// </summary>
        private XTextBox m_txtLoopUp10;
        private XTextBox m_txtLoopUp9;
        private XTextBox m_txtLoopUp8;
        private XTextBox m_txtLoopUp7;
        private XTextBox m_txtLoopUp6;
        private XTextBox m_txtLoopUp5;
        private XTextBox m_txtLoopUp4;
        private XTextBox m_txtLoopUp3;
        private XTextBox m_txtLoopUp2;
        private XTextBox m_txtLoopUp1;

        public Ds1LoopCodeConfigPage()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes into the labels that method
            // creates.
            LoadStrings();
        }

        #region ApplicationPage overrides...

        /// <summary>
        /// Gives each of the thirty text boxes its own view item. Adding a row means adding a
        /// control, a property, a line here and a line in the unwrap method, with matching numbers.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated just before OnWrapControlsInViewItems is called.")]
        protected sealed override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            CodeName1 = factory.CreateXTextViewItem(m_txtCodeName1);
            CodeName2 = factory.CreateXTextViewItem(m_txtCodeName2);
            CodeName3 = factory.CreateXTextViewItem(m_txtCodeName3);
            CodeName4 = factory.CreateXTextViewItem(m_txtCodeName4);
            CodeName5 = factory.CreateXTextViewItem(m_txtCodeName5);
            CodeName6 = factory.CreateXTextViewItem(m_txtCodeName6);
            CodeName7 = factory.CreateXTextViewItem(m_txtCodeName7);
            CodeName8 = factory.CreateXTextViewItem(m_txtCodeName8);
            CodeName9 = factory.CreateXTextViewItem(m_txtCodeName9);
            CodeName10 = factory.CreateXTextViewItem(m_txtCodeName10);
            LoopUpEntry1 = factory.CreateXTextViewItem(m_txtLoopUp1);
            LoopUpEntry2 = factory.CreateXTextViewItem(m_txtLoopUp2);
            LoopUpEntry3 = factory.CreateXTextViewItem(m_txtLoopUp3);
            LoopUpEntry4 = factory.CreateXTextViewItem(m_txtLoopUp4);
            LoopUpEntry5 = factory.CreateXTextViewItem(m_txtLoopUp5);
            LoopUpEntry6 = factory.CreateXTextViewItem(m_txtLoopUp6);
            LoopUpEntry7 = factory.CreateXTextViewItem(m_txtLoopUp7);
            LoopUpEntry8 = factory.CreateXTextViewItem(m_txtLoopUp8);
            LoopUpEntry9 = factory.CreateXTextViewItem(m_txtLoopUp9);
            LoopUpEntry10 = factory.CreateXTextViewItem(m_txtLoopUp10);
            LoopDownEntry1 = factory.CreateXTextViewItem(m_txtLoopDown1);
            LoopDownEntry2 = factory.CreateXTextViewItem(m_txtLoopDown2);
            LoopDownEntry3 = factory.CreateXTextViewItem(m_txtLoopDown3);
            LoopDownEntry4 = factory.CreateXTextViewItem(m_txtLoopDown4);
            LoopDownEntry5 = factory.CreateXTextViewItem(m_txtLoopDown5);
            LoopDownEntry6 = factory.CreateXTextViewItem(m_txtLoopDown6);
            LoopDownEntry7 = factory.CreateXTextViewItem(m_txtLoopDown7);
            LoopDownEntry8 = factory.CreateXTextViewItem(m_txtLoopDown8);
            LoopDownEntry9 = factory.CreateXTextViewItem(m_txtLoopDown9);
            LoopDownEntry10 = factory.CreateXTextViewItem(m_txtLoopDown10);
        }

        /// <summary>
        /// Sets every view item property back to null. It has to list the same thirty properties
        /// the wrap method sets, otherwise a property would keep its old item after unwrapping.
        /// </summary>
        protected sealed override void OnUnwrapControlsFromViewItems()
        {
            CodeName1 = null;
            CodeName2 = null;
            CodeName3 = null;
            CodeName4 = null;
            CodeName5 = null;
            CodeName6 = null;
            CodeName7 = null;
            CodeName8 = null;
            CodeName9 = null;
            CodeName10 = null;
            LoopUpEntry1 = null;
            LoopUpEntry2 = null;
            LoopUpEntry3 = null;
            LoopUpEntry4 = null;
            LoopUpEntry5 = null;
            LoopUpEntry6 = null;
            LoopUpEntry7 = null;
            LoopUpEntry8 = null;
            LoopUpEntry9 = null;
            LoopUpEntry10 = null;
            LoopDownEntry1 = null;
            LoopDownEntry2 = null;
            LoopDownEntry3 = null;
            LoopDownEntry4 = null;
            LoopDownEntry5 = null;
            LoopDownEntry6 = null;
            LoopDownEntry7 = null;
            LoopDownEntry8 = null;
            LoopDownEntry9 = null;
            LoopDownEntry10 = null;
        }

        #endregion ApplicationPage overrides...

        #region IDs1LoopCodeConfigPageView implementation...

        /// <summary>
        /// The setters are private, so only the wrap and unwrap overrides assign these. Each reads
        /// null until OnWrapControlsInViewItems has run.
        /// </summary>
        public ITextViewItem CodeName1 { get; private set; }
        public ITextViewItem CodeName2 { get; private set; }
        public ITextViewItem CodeName3 { get; private set; }
        public ITextViewItem CodeName4 { get; private set; }
        public ITextViewItem CodeName5 { get; private set; }
        public ITextViewItem CodeName6 { get; private set; }
        public ITextViewItem CodeName7 { get; private set; }
        public ITextViewItem CodeName8 { get; private set; }
        public ITextViewItem CodeName9 { get; private set; }
        public ITextViewItem CodeName10 { get; private set; }
        public ITextViewItem LoopUpEntry1 { get; private set; }
        public ITextViewItem LoopUpEntry2 { get; private set; }
        public ITextViewItem LoopUpEntry3 { get; private set; }
        public ITextViewItem LoopUpEntry4 { get; private set; }
        public ITextViewItem LoopUpEntry5 { get; private set; }
        public ITextViewItem LoopUpEntry6 { get; private set; }
        public ITextViewItem LoopUpEntry7 { get; private set; }
        public ITextViewItem LoopUpEntry8 { get; private set; }
        public ITextViewItem LoopUpEntry9 { get; private set; }
        public ITextViewItem LoopUpEntry10 { get; private set; }
        public ITextViewItem LoopDownEntry1 { get; private set; }
        public ITextViewItem LoopDownEntry2 { get; private set; }
        public ITextViewItem LoopDownEntry3 { get; private set; }
        public ITextViewItem LoopDownEntry4 { get; private set; }
        public ITextViewItem LoopDownEntry5 { get; private set; }
        public ITextViewItem LoopDownEntry6 { get; private set; }
        public ITextViewItem LoopDownEntry7 { get; private set; }
        public ITextViewItem LoopDownEntry8 { get; private set; }
        public ITextViewItem LoopDownEntry9 { get; private set; }
        public ITextViewItem LoopDownEntry10 { get; private set; }

        #endregion IDs1LoopCodeConfigPageView implementation...

        /// <summary>
        /// Overwrites the underscore-prefixed design-time captions with text from
        /// LanguageResources, so the labels show resource text at run time. The name, loop-up and
        /// loop-down captions head the three columns.
        /// </summary>
        private void LoadStrings()
        {
            m_lblName.Text = LanguageResources.NameCaption;
            m_lblLoopDown.Text = LanguageResources.Ds1LoopDownCaption;
            m_lblLoopUp.Text = LanguageResources.Ds1LoopUpCaption;
        }

        #region Dispose and InitializeComponent...
        protected override void Dispose(Boolean disposing)
        {
            // Releases the container only on an explicit dispose and only when it exists. The base
            // class is always called afterwards, so its own cleanup runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the columns at x 11, 214 and 365, with the name boxes 197 wide and the entry
        /// boxes 145 wide. Rows are 26 pixels apart from y 31, so row 10 sits at 31 + 9 × 26 = 265.
        /// Tab order runs through the labels (0 to 2), then down the name column (3 to 12), then
        /// loop-up (13 to 22), then loop-down (23 to 32). Layout is suspended while the controls
        /// are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbxDs1Loopback = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_txtLoopDown10 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown9 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown8 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown7 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown6 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown5 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopDown1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp10 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp9 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp8 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp7 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp6 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp5 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtLoopUp1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName10 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName9 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName8 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName7 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName6 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName5 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName3 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName2 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_txtCodeName1 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblLoopDown = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLoopUp = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbxDs1Loopback.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbxDs1Loopback
            // 
            this.m_gbxDs1Loopback.AvsRegistrationName = "m_gbxDs1Loopback";
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown10);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown9);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown8);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown7);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown6);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown5);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown4);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown3);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown2);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopDown1);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp10);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp9);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp8);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp7);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp6);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp5);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp4);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp3);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp2);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtLoopUp1);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName10);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName9);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName8);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName7);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName6);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName5);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName4);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName3);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName2);
            this.m_gbxDs1Loopback.Controls.Add(this.m_txtCodeName1);
            this.m_gbxDs1Loopback.Controls.Add(this.m_lblLoopDown);
            this.m_gbxDs1Loopback.Controls.Add(this.m_lblLoopUp);
            this.m_gbxDs1Loopback.Controls.Add(this.m_lblName);
            this.m_gbxDs1Loopback.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbxDs1Loopback.Location = new System.Drawing.Point(3, 3);
            this.m_gbxDs1Loopback.Name = "m_gbxDs1Loopback";
            this.m_gbxDs1Loopback.Size = new System.Drawing.Size(520, 300);
            this.m_gbxDs1Loopback.TabIndex = 0;
            this.m_gbxDs1Loopback.TabStop = false;
            // 
            // m_txtLoopDown10
            // 
            this.m_txtLoopDown10.AvsRegistrationName = "m_txtLoopDown10";
            this.m_txtLoopDown10.Location = new System.Drawing.Point(365, 265);
            this.m_txtLoopDown10.Name = "m_txtLoopDown10";
            this.m_txtLoopDown10.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown10.TabIndex = 32;
            this.m_txtLoopDown10.TextInputManager = null;
            // 
            // m_txtLoopDown9
            // 
            this.m_txtLoopDown9.AvsRegistrationName = "m_txtLoopDown9";
            this.m_txtLoopDown9.Location = new System.Drawing.Point(365, 239);
            this.m_txtLoopDown9.Name = "m_txtLoopDown9";
            this.m_txtLoopDown9.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown9.TabIndex = 31;
            this.m_txtLoopDown9.TextInputManager = null;
            // 
            // m_txtLoopDown8
            // 
            this.m_txtLoopDown8.AvsRegistrationName = "m_txtLoopDown8";
            this.m_txtLoopDown8.Location = new System.Drawing.Point(365, 213);
            this.m_txtLoopDown8.Name = "m_txtLoopDown8";
            this.m_txtLoopDown8.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown8.TabIndex = 30;
            this.m_txtLoopDown8.TextInputManager = null;
            // 
            // m_txtLoopDown7
            // 
            this.m_txtLoopDown7.AvsRegistrationName = "m_txtLoopDown7";
            this.m_txtLoopDown7.Location = new System.Drawing.Point(365, 187);
            this.m_txtLoopDown7.Name = "m_txtLoopDown7";
            this.m_txtLoopDown7.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown7.TabIndex = 29;
            this.m_txtLoopDown7.TextInputManager = null;
            // 
            // m_txtLoopDown6
            // 
            this.m_txtLoopDown6.AvsRegistrationName = "m_txtLoopDown6";
            this.m_txtLoopDown6.Location = new System.Drawing.Point(365, 161);
            this.m_txtLoopDown6.Name = "m_txtLoopDown6";
            this.m_txtLoopDown6.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown6.TabIndex = 28;
            this.m_txtLoopDown6.TextInputManager = null;
            // 
            // m_txtLoopDown5
            // 
            this.m_txtLoopDown5.AvsRegistrationName = "m_txtLoopDown5";
            this.m_txtLoopDown5.Location = new System.Drawing.Point(365, 135);
            this.m_txtLoopDown5.Name = "m_txtLoopDown5";
            this.m_txtLoopDown5.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown5.TabIndex = 27;
            this.m_txtLoopDown5.TextInputManager = null;
            // 
            // m_txtLoopDown4
            // 
            this.m_txtLoopDown4.AvsRegistrationName = "m_txtLoopDown4";
            this.m_txtLoopDown4.Location = new System.Drawing.Point(365, 109);
            this.m_txtLoopDown4.Name = "m_txtLoopDown4";
            this.m_txtLoopDown4.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown4.TabIndex = 26;
            this.m_txtLoopDown4.TextInputManager = null;
            // 
            // m_txtLoopDown3
            // 
            this.m_txtLoopDown3.AvsRegistrationName = "m_txtLoopDown3";
            this.m_txtLoopDown3.Location = new System.Drawing.Point(365, 83);
            this.m_txtLoopDown3.Name = "m_txtLoopDown3";
            this.m_txtLoopDown3.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown3.TabIndex = 25;
            this.m_txtLoopDown3.TextInputManager = null;
            // 
            // m_txtLoopDown2
            // 
            this.m_txtLoopDown2.AvsRegistrationName = "m_txtLoopDown2";
            this.m_txtLoopDown2.Location = new System.Drawing.Point(365, 57);
            this.m_txtLoopDown2.Name = "m_txtLoopDown2";
            this.m_txtLoopDown2.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown2.TabIndex = 24;
            this.m_txtLoopDown2.TextInputManager = null;
            // 
            // m_txtLoopDown1
            // 
            this.m_txtLoopDown1.AvsRegistrationName = "m_txtLoopDown1";
            this.m_txtLoopDown1.Location = new System.Drawing.Point(365, 31);
            this.m_txtLoopDown1.Name = "m_txtLoopDown1";
            this.m_txtLoopDown1.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopDown1.TabIndex = 23;
            this.m_txtLoopDown1.TextInputManager = null;
            // 
            // m_txtLoopUp10
            // 
            this.m_txtLoopUp10.AvsRegistrationName = "m_txtLoopUp10";
            this.m_txtLoopUp10.Location = new System.Drawing.Point(214, 265);
            this.m_txtLoopUp10.Name = "m_txtLoopUp10";
            this.m_txtLoopUp10.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp10.TabIndex = 22;
            this.m_txtLoopUp10.TextInputManager = null;
            // 
            // m_txtLoopUp9
            // 
            this.m_txtLoopUp9.AvsRegistrationName = "m_txtLoopUp9";
            this.m_txtLoopUp9.Location = new System.Drawing.Point(214, 239);
            this.m_txtLoopUp9.Name = "m_txtLoopUp9";
            this.m_txtLoopUp9.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp9.TabIndex = 21;
            this.m_txtLoopUp9.TextInputManager = null;
            // 
            // m_txtLoopUp8
            // 
            this.m_txtLoopUp8.AvsRegistrationName = "m_txtLoopUp8";
            this.m_txtLoopUp8.Location = new System.Drawing.Point(214, 213);
            this.m_txtLoopUp8.Name = "m_txtLoopUp8";
            this.m_txtLoopUp8.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp8.TabIndex = 20;
            this.m_txtLoopUp8.TextInputManager = null;
            // 
            // m_txtLoopUp7
            // 
            this.m_txtLoopUp7.AvsRegistrationName = "m_txtLoopUp7";
            this.m_txtLoopUp7.Location = new System.Drawing.Point(214, 187);
            this.m_txtLoopUp7.Name = "m_txtLoopUp7";
            this.m_txtLoopUp7.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp7.TabIndex = 19;
            this.m_txtLoopUp7.TextInputManager = null;
            // 
            // m_txtLoopUp6
            // 
            this.m_txtLoopUp6.AvsRegistrationName = "m_txtLoopUp6";
            this.m_txtLoopUp6.Location = new System.Drawing.Point(214, 161);
            this.m_txtLoopUp6.Name = "m_txtLoopUp6";
            this.m_txtLoopUp6.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp6.TabIndex = 18;
            this.m_txtLoopUp6.TextInputManager = null;
            // 
            // m_txtLoopUp5
            // 
            this.m_txtLoopUp5.AvsRegistrationName = "m_txtLoopUp5";
            this.m_txtLoopUp5.Location = new System.Drawing.Point(214, 135);
            this.m_txtLoopUp5.Name = "m_txtLoopUp5";
            this.m_txtLoopUp5.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp5.TabIndex = 17;
            this.m_txtLoopUp5.TextInputManager = null;
            // 
            // m_txtLoopUp4
            // 
            this.m_txtLoopUp4.AvsRegistrationName = "m_txtLoopUp4";
            this.m_txtLoopUp4.Location = new System.Drawing.Point(214, 109);
            this.m_txtLoopUp4.Name = "m_txtLoopUp4";
            this.m_txtLoopUp4.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp4.TabIndex = 16;
            this.m_txtLoopUp4.TextInputManager = null;
            // 
            // m_txtLoopUp3
            // 
            this.m_txtLoopUp3.AvsRegistrationName = "m_txtLoopUp3";
            this.m_txtLoopUp3.Location = new System.Drawing.Point(214, 83);
            this.m_txtLoopUp3.Name = "m_txtLoopUp3";
            this.m_txtLoopUp3.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp3.TabIndex = 15;
            this.m_txtLoopUp3.TextInputManager = null;
            // 
            // m_txtLoopUp2
            // 
            this.m_txtLoopUp2.AvsRegistrationName = "m_txtLoopUp2";
            this.m_txtLoopUp2.Location = new System.Drawing.Point(214, 57);
            this.m_txtLoopUp2.Name = "m_txtLoopUp2";
            this.m_txtLoopUp2.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp2.TabIndex = 14;
            this.m_txtLoopUp2.TextInputManager = null;
            // 
            // m_txtLoopUp1
            // 
            this.m_txtLoopUp1.AvsRegistrationName = "m_txtLoopUp1";
            this.m_txtLoopUp1.Location = new System.Drawing.Point(214, 31);
            this.m_txtLoopUp1.Name = "m_txtLoopUp1";
            this.m_txtLoopUp1.Size = new System.Drawing.Size(145, 22);
            this.m_txtLoopUp1.TabIndex = 13;
            this.m_txtLoopUp1.TextInputManager = null;
            // 
            // m_txtCodeName10
            // 
            this.m_txtCodeName10.AvsRegistrationName = "m_txtCodeName10";
            this.m_txtCodeName10.Location = new System.Drawing.Point(11, 265);
            this.m_txtCodeName10.Name = "m_txtCodeName10";
            this.m_txtCodeName10.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName10.TabIndex = 12;
            this.m_txtCodeName10.TextInputManager = null;
            // 
            // m_txtCodeName9
            // 
            this.m_txtCodeName9.AvsRegistrationName = "m_txtCodeName9";
            this.m_txtCodeName9.Location = new System.Drawing.Point(11, 239);
            this.m_txtCodeName9.Name = "m_txtCodeName9";
            this.m_txtCodeName9.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName9.TabIndex = 11;
            this.m_txtCodeName9.TextInputManager = null;
            // 
            // m_txtCodeName8
            // 
            this.m_txtCodeName8.AvsRegistrationName = "m_txtCodeName8";
            this.m_txtCodeName8.Location = new System.Drawing.Point(11, 213);
            this.m_txtCodeName8.Name = "m_txtCodeName8";
            this.m_txtCodeName8.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName8.TabIndex = 10;
            this.m_txtCodeName8.TextInputManager = null;
            // 
            // m_txtCodeName7
            // 
            this.m_txtCodeName7.AvsRegistrationName = "m_txtCodeName7";
            this.m_txtCodeName7.Location = new System.Drawing.Point(11, 187);
            this.m_txtCodeName7.Name = "m_txtCodeName7";
            this.m_txtCodeName7.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName7.TabIndex = 9;
            this.m_txtCodeName7.TextInputManager = null;
            // 
            // m_txtCodeName6
            // 
            this.m_txtCodeName6.AvsRegistrationName = "m_txtCodeName6";
            this.m_txtCodeName6.Location = new System.Drawing.Point(11, 161);
            this.m_txtCodeName6.Name = "m_txtCodeName6";
            this.m_txtCodeName6.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName6.TabIndex = 8;
            this.m_txtCodeName6.TextInputManager = null;
            // 
            // m_txtCodeName5
            // 
            this.m_txtCodeName5.AvsRegistrationName = "m_txtCodeName5";
            this.m_txtCodeName5.Location = new System.Drawing.Point(11, 135);
            this.m_txtCodeName5.Name = "m_txtCodeName5";
            this.m_txtCodeName5.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName5.TabIndex = 7;
            this.m_txtCodeName5.TextInputManager = null;
            // 
            // m_txtCodeName4
            // 
            this.m_txtCodeName4.AvsRegistrationName = "m_txtCodeName4";
            this.m_txtCodeName4.Location = new System.Drawing.Point(11, 109);
            this.m_txtCodeName4.Name = "m_txtCodeName4";
            this.m_txtCodeName4.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName4.TabIndex = 6;
            this.m_txtCodeName4.TextInputManager = null;
            // 
            // m_txtCodeName3
            // 
            this.m_txtCodeName3.AvsRegistrationName = "m_txtCodeName3";
            this.m_txtCodeName3.Location = new System.Drawing.Point(11, 83);
            this.m_txtCodeName3.Name = "m_txtCodeName3";
            this.m_txtCodeName3.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName3.TabIndex = 5;
            this.m_txtCodeName3.TextInputManager = null;
            // 
            // m_txtCodeName2
            // 
            this.m_txtCodeName2.AvsRegistrationName = "m_txtCodeName2";
            this.m_txtCodeName2.Location = new System.Drawing.Point(11, 57);
            this.m_txtCodeName2.Name = "m_txtCodeName2";
            this.m_txtCodeName2.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName2.TabIndex = 4;
            this.m_txtCodeName2.TextInputManager = null;
            // 
            // m_txtCodeName1
            // 
            this.m_txtCodeName1.AvsRegistrationName = "m_txtCodeName1";
            this.m_txtCodeName1.Location = new System.Drawing.Point(11, 31);
            this.m_txtCodeName1.Name = "m_txtCodeName1";
            this.m_txtCodeName1.Size = new System.Drawing.Size(197, 22);
            this.m_txtCodeName1.TabIndex = 3;
            this.m_txtCodeName1.TextInputManager = null;
            // 
            // m_lblLoopDown
            // 
            this.m_lblLoopDown.AutoSize = true;
            this.m_lblLoopDown.AvsRegistrationName = null;
            this.m_lblLoopDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLoopDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLoopDown.Location = new System.Drawing.Point(362, 11);
            this.m_lblLoopDown.Name = "m_lblLoopDown";
            this.m_lblLoopDown.Size = new System.Drawing.Size(77, 14);
            this.m_lblLoopDown.TabIndex = 2;
            this.m_lblLoopDown.Text = "_Loop-Down";
            // 
            // m_lblLoopUp
            // 
            this.m_lblLoopUp.AutoSize = true;
            this.m_lblLoopUp.AvsRegistrationName = "m_lblLoopUp";
            this.m_lblLoopUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLoopUp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLoopUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLoopUp.Location = new System.Drawing.Point(215, 11);
            this.m_lblLoopUp.Name = "m_lblLoopUp";
            this.m_lblLoopUp.Size = new System.Drawing.Size(60, 14);
            this.m_lblLoopUp.TabIndex = 1;
            this.m_lblLoopUp.Text = "_Loop-Up";
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.AvsRegistrationName = "m_lblName";
            this.m_lblName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblName.Location = new System.Drawing.Point(8, 11);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(45, 14);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "_Name";
            // 
            // Ds1LoopCodeConfigPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbxDs1Loopback);
            this.Name = "Ds1LoopCodeConfigPage";
            this.Size = new System.Drawing.Size(528, 314);
            this.m_gbxDs1Loopback.ResumeLayout(false);
            this.m_gbxDs1Loopback.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
