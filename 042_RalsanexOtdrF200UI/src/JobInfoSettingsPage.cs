/*
 * Presents job, cable, fiber, location, unit and comment fields as an editable settings page and
 * keeps them in step with a presenter obtained from a factory when the view is created.
 * OnCreateView fetches the presenter, caches the four information objects it exposes through
 * SetConfiguration, and fills the text boxes through RefreshPage. Each editable box marks the
 * presenter dirty from TextChanged and writes its text back from Validating, either into a cached
 * information object or into a presenter property. The unit boxes are made read-only and have no
 * handlers, so this page shows unit data but never writes it back. Dispose removes the presenter
 * from the factory again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
    /// <summary>
    /// Implements the job information view for its presenter and, through IDirtyInformer, lets an
    /// outside observer be attached to the presenter's dirty tracking.
    /// </summary>
    [CLSCompliant(false)]
    public class JobInfoSettingsPage : NavigableZonePage, IJobInfoSettingsView, IDirtyInformer
    {
        /// <summary>
        /// Kept after OnCreateView so Dispose can remove the presenter created for this page; it
        /// stays null if the view was never created, and Dispose checks for that.
        /// </summary>
        private Factory presenterFactory = null;
        private IJobInfoSettingsPresenter presenter = null;
        /// <summary>
        /// The four information objects are taken from the presenter in SetConfiguration and stay
        /// null until then; RefreshPage reads them and the Validating handlers write into them.
        /// </summary>
        private FiberInformation fiberInformation = null;
        private CableInformation cableInformation = null;
        private JobInformation jobInformation = null;
        private UnitInformation unitInformation = null;
        /// <summary>
        /// Main form text read in OnCreateView and used as the caption of the clear-all
        /// confirmation box.
        /// </summary>
        private string applicationTitle = string.Empty;

        #region Initialization of the page

        public JobInfoSettingsPage()
        {
            InitializeComponent();
            InitializeControl();
        }

        /// <summary>
        /// Replaces the designer texts on group boxes, labels and the button with resource strings
        /// and gives them the page's back color. The A and B location labels share one resource
        /// string, and so do the two operator labels. Layout is suspended so that all changes are
        /// applied in one pass.
        /// </summary>
        private void InitializeControl()
        {
            this.SuspendLayout();

            groupBoxJobInformations.BackColor = this.BackColor;
            groupBoxJobInformations.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.GroupBoxJobInformations;

            groupBoxLocationA.BackColor = this.BackColor;
            groupBoxLocationA.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.GroupBoxLocationA;

            groupBoxLocationB.BackColor = this.BackColor;
            groupBoxLocationB.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.GroupBoxLocationB;
              
            groupBoxUnit.BackColor = this.BackColor;
            groupBoxUnit.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.GroupBoxUnit;

            groupBoxComments.BackColor = this.BackColor;
            groupBoxComments.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.GroupBoxComments;

            buttonClearAll.BackColor = this.BackColor;
            buttonClearAll.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.ButtonClearAll;

            labelCableId.BackColor = this.BackColor;
            labelCableId.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCableId;

            labelCableManufacturer.BackColor = this.BackColor;
            labelCableManufacturer.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCableManufacturer;

            labelCompany.BackColor = this.BackColor;
            labelCompany.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCompany;

            labelCustomer.BackColor = this.BackColor;
            labelCustomer.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelCustomer;

            labelFiberId.BackColor = this.BackColor;
            labelFiberId.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelFiberId;

            labelFiberType.BackColor = this.BackColor;
            labelFiberType.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelFiberType;

            labelJobId.BackColor = this.BackColor;
            labelJobId.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelJobId;

            labelLocationA.BackColor = this.BackColor;
            labelLocationA.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelLocation;

            labelLocationB.BackColor = this.BackColor;
            labelLocationB.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelLocation;

            labelOperatorA.BackColor = this.BackColor;
            labelOperatorA.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelOperator;

            labelOperatorB.BackColor = this.BackColor;
            labelOperatorB.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelOperator;

            labelUnitModel.BackColor = this.BackColor;
            labelUnitModel.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelUnitModel;

            labelUnitModel.BackColor = this.BackColor;
            labelUnitModel.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelUnitModel;

            labelUnitSerialNumber.BackColor = this.BackColor;
            labelUnitSerialNumber.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelUnitSerialNumber;

            labelUnitSerialNumber.BackColor = this.BackColor;
            labelUnitSerialNumber.Text = global::Ralsanex.Otdr.F200.UI.Properties.Resources.LabelUnitSerialNumber;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Order matters here. The presenter must exist before SetConfiguration reads from it.
        /// SetConfiguration must run before RefreshPage, which dereferences the cached information
        /// objects and would throw while they are still null. This page is passed to the factory as
        /// the view.
        /// </summary>
        public override void OnCreateView(ViewID ID, object tag)
        {
            presenterFactory = WorkContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
            presenter = presenterFactory.GetPresenter(global::Ralsanex.Otdr.F200.UI.Presenter.Name.JobInfoSettings, WorkContext, this) as IJobInfoSettingsPresenter;
            applicationTitle = WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;
            SetConfiguration();
            RefreshPage();
            base.OnCreateView (ID, tag);
        }

        /// <summary>
        /// Assigning a different presenter leaves the cached information objects and text boxes as
        /// they were; SetConfiguration and RefreshPage have to be called again to pick up its data.
        /// </summary>
        public IJobInfoSettingsPresenter Presenter
        {
            get { return presenter; }
            set { presenter = value; }
        }

        /// <summary>
        /// Refresh the configuration settings of the page
        /// </summary>
        public void RefreshPage()
        {
            // Values come from three sources: the cached job, cable and fiber objects, the
            // presenter's operator and comment properties, and the unit object. The TextChanged
            // handlers are attached in InitializeComponent, so they are already wired when these
            // assignments run.
            textBoxJobId.Text = jobInformation.Id;
            textBoxCableId.Text = cableInformation.Id;
            textBoxFiberId.Text = fiberInformation.Id;
            textBoxFiberType.Text = fiberInformation.Type;
            textBoxCableManufacturer.Text = cableInformation.Manufacturer;
            textBoxCustomer.Text = jobInformation.CustomerName;
            textBoxCompany.Text = jobInformation.CompanyName;
            textBoxLocationA.Text = fiberInformation.LocationA;
            textBoxOperatorA.Text = presenter.OperatorA;
            textBoxLocationB.Text = fiberInformation.LocationB;
            textBoxOperatorB.Text = presenter.OperatorB;
            // The unit boxes are made read-only on each refresh. They have no TextChanged or
            // Validating handlers and TabStop is off, so they only display the unit data.
            textBoxUnitModel.ReadOnly = true;
            textBoxUnitSerialNumber.ReadOnly = true;
            textBoxUnitModel.Text = unitInformation.ModelName;
            textBoxUnitSerialNumber.Text = unitInformation.SerialNumber;
            textBoxComments.Text = presenter.Comments;
        }

        /// <summary>
        /// Set configuration property with configuration description given by the presenter
        /// </summary>
        public void SetConfiguration()
        {
            // Takes the objects the presenter exposes at this moment. If the presenter later
            // exposes different instances, the Validating handlers keep writing into these until
            // this method is called again.
            fiberInformation = presenter.FiberInformation;
            cableInformation = presenter.CableInformation;
            jobInformation = presenter.JobInformation;
            unitInformation = presenter.UnitInformation;
        }

        [CLSCompliant(false)]
        public ViewID ViewIDPage
        {
            // Exposes the base page's ViewID.
            get { return base.ViewID; }
        }
        #endregion

        #region IDirtyInformer Members
        [CLSCompliant(false)]
        public void SetDirtyObserver(IDirtyObserver observer)
        {
            // Only forwards the observer. The presenter must already exist, so this works only
            // after OnCreateView.
            presenter.DirtyObserver = observer;
        }
        #endregion

        #region Events floor leaving
        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            // Clearing is left to the presenter and happens only after the user answers Yes; any
            // other answer leaves every field untouched. The page does not refresh its own text
            // boxes here.
            if (global::Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(global::Ralsanex.Otdr.F200.UI.Properties.Resources.MessageClearAllFields, applicationTitle, global::Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo, global::Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Question) == DialogResult.Yes)
            {
                presenter.ClearAllFields();
            }
        }

        #endregion

        #region Events cell leaving
        private void textBoxJobId_TextChanged(object sender, EventArgs e)
        {
            // Each text change marks the presenter dirty. The value itself is stored only by the
            // matching Validating handler, which runs when the box validates on losing focus.
            presenter.SetDirty();
        }

        private void textBoxJobId_Validating(object sender, CancelEventArgs e)
        {
            // Writes into the cached job object rather than into a presenter property; the
            // operator and comment handlers below go through the presenter instead.
            jobInformation.Id = textBoxJobId.Text;
        }

        private void textBoxCableId_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxCableId_Validating(object sender, CancelEventArgs e)
        {
            cableInformation.Id = textBoxCableId.Text;
        }
        
        private void textBoxFiberId_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxFiberId_Validating(object sender, CancelEventArgs e)
        {
            fiberInformation.Id = textBoxFiberId.Text;
        }

        private void textBoxCableManufacturer_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxCableManufacturer_Validating(object sender, CancelEventArgs e)
        {
            cableInformation.Manufacturer = textBoxCableManufacturer.Text;
        }

        private void textBoxCustomer_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxCustomer_Validating(object sender, CancelEventArgs e)
        {
            jobInformation.CustomerName = textBoxCustomer.Text;
        }

        private void textBoxCompany_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxCompany_Validating(object sender, CancelEventArgs e)
        {
            jobInformation.CompanyName = textBoxCompany.Text;
        }

        private void textBoxLocationA_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxLocationA_Validating(object sender, CancelEventArgs e)
        {
            fiberInformation.LocationA = textBoxLocationA.Text;
        }

        private void textBoxOperatorA_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxOperatorA_Validating(object sender, CancelEventArgs e)
        {
            // Operator names are kept on the presenter, not on the fiber object that holds the
            // locations.
            presenter.OperatorA = textBoxOperatorA.Text;
        }

        private void textBoxLocationB_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxLocationB_Validating(object sender, CancelEventArgs e)
        {
            fiberInformation.LocationB = textBoxLocationB.Text;
        }

        private void textBoxOperatorB_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxOperatorB_Validating(object sender, CancelEventArgs e)
        {
            presenter.OperatorB = textBoxOperatorB.Text;
        }

        private void textBoxComments_TextChanged(object sender, EventArgs e)
        {
            //Verify that the text has really been changed
            if (textBoxComments.Modified)
            {
                // Unlike the other boxes, this one sets the dirty state only when the box's
                // Modified flag is set. A standard text box clears that flag when Text is assigned
                // in code, so a refresh alone need not mark the page dirty.
                presenter.SetDirty();
            }
        }

        private void textBoxComments_Validating(object sender, CancelEventArgs e)
        {
            // The whole comment text, up to the designer's limit of 1760 characters, is handed to
            // the presenter in one assignment.
            presenter.Comments = textBoxComments.Text;
        }

        private void textBoxFiberType_TextChanged(object sender, EventArgs e)
        {
            presenter.SetDirty();
        }

        private void textBoxFiberType_Validating(object sender, CancelEventArgs e)
        {
            // Fiber type is stored on the fiber object along with its ID and locations.
            fiberInformation.Type = textBoxFiberType.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Removes the presenter from the factory under the same name used in OnCreateView.
                // This step is skipped when OnCreateView never ran and the factory is still null.
                if (presenterFactory != null) presenterFactory.Remove(global::Ralsanex.Otdr.F200.UI.Presenter.Name.JobInfoSettings);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Dispose checks this for null before disposing it.
        /// </summary>
        private IContainer components;
        private XGroupBox groupBoxJobInformations;
        /// <summary>
        /// The XSignedTextBox fields are the boxes whose handlers are wired in InitializeComponent;
        /// only the two unit boxes have no handlers.
        /// </summary>
        private XSignedTextBox textBoxFiberType;
        private XSignedTextBox textBoxFiberId;
        private XSignedTextBox textBoxCableId;
        private XSignedTextBox textBoxJobId;
        private XGroupBox groupBoxLocationA;
        private Label labelJobId;
        private Label labelCompany;
        private Label labelCustomer;
        private Label labelCableManufacturer;
        private Label labelFiberType;
        private Label labelFiberId;
        private Label labelCableId;
        private XSignedTextBox textBoxCompany;
        private XSignedTextBox textBoxCustomer;
        private XSignedTextBox textBoxCableManufacturer;
        private XSignedTextBox textBoxOperatorA;
        private Label labelOperatorA;
        private Label labelLocationA;
        private XSignedTextBox textBoxLocationA;
        private XGroupBox groupBoxLocationB;
        private XSignedTextBox textBoxOperatorB;
        private Label labelOperatorB;
        private Label labelLocationB;
        private XSignedTextBox textBoxLocationB;
        private XGroupBox groupBoxComments;
        private XSignedTextBox textBoxComments;
        /// <summary>
        /// Its Click handler asks for confirmation before any fields are cleared.
        /// </summary>
        private XButton buttonClearAll;
        private XGroupBox groupBoxUnit;
        private XSignedTextBox textBoxUnitSerialNumber;
        private XSignedTextBox textBoxUnitModel;
        private Label labelUnitSerialNumber;
        private Label labelUnitModel;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxJobInformations = new XGroupBox();
            textBoxCompany = new XSignedTextBox();
            textBoxCustomer = new XSignedTextBox();
            textBoxCableManufacturer = new XSignedTextBox();
            labelCompany = new System.Windows.Forms.Label();
            labelCustomer = new System.Windows.Forms.Label();
            labelCableManufacturer = new System.Windows.Forms.Label();
            labelFiberType = new System.Windows.Forms.Label();
            labelFiberId = new System.Windows.Forms.Label();
            labelCableId = new System.Windows.Forms.Label();
            labelJobId = new System.Windows.Forms.Label();
            textBoxFiberType = new XSignedTextBox();
            textBoxFiberId = new XSignedTextBox();
            textBoxCableId = new XSignedTextBox();
            textBoxJobId = new XSignedTextBox();
            groupBoxLocationA = new XGroupBox();
            textBoxOperatorA = new XSignedTextBox();
            labelOperatorA = new System.Windows.Forms.Label();
            labelLocationA = new System.Windows.Forms.Label();
            textBoxLocationA = new XSignedTextBox();
            groupBoxLocationB = new XGroupBox();
            textBoxOperatorB = new XSignedTextBox();
            labelOperatorB = new System.Windows.Forms.Label();
            labelLocationB = new System.Windows.Forms.Label();
            textBoxLocationB = new XSignedTextBox();
            groupBoxComments = new XGroupBox();
            textBoxComments = new XSignedTextBox();
            buttonClearAll = new XButton();
            groupBoxUnit = new XGroupBox();
            textBoxUnitSerialNumber = new XSignedTextBox();
            textBoxUnitModel = new XSignedTextBox();
            labelUnitSerialNumber = new System.Windows.Forms.Label();
            labelUnitModel = new System.Windows.Forms.Label();
            groupBoxJobInformations.SuspendLayout();
            groupBoxLocationA.SuspendLayout();
            groupBoxLocationB.SuspendLayout();
            groupBoxComments.SuspendLayout();
            groupBoxUnit.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxJobInformations
            // 
            groupBoxJobInformations.Controls.Add(textBoxCompany);
            groupBoxJobInformations.Controls.Add(textBoxCustomer);
            groupBoxJobInformations.Controls.Add(textBoxCableManufacturer);
            groupBoxJobInformations.Controls.Add(labelCompany);
            groupBoxJobInformations.Controls.Add(labelCustomer);
            groupBoxJobInformations.Controls.Add(labelCableManufacturer);
            groupBoxJobInformations.Controls.Add(labelFiberType);
            groupBoxJobInformations.Controls.Add(labelFiberId);
            groupBoxJobInformations.Controls.Add(labelCableId);
            groupBoxJobInformations.Controls.Add(labelJobId);
            groupBoxJobInformations.Controls.Add(textBoxFiberType);
            groupBoxJobInformations.Controls.Add(textBoxFiberId);
            groupBoxJobInformations.Controls.Add(textBoxCableId);
            groupBoxJobInformations.Controls.Add(textBoxJobId);
            groupBoxJobInformations.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            groupBoxJobInformations.Location = new Point(5, 5);
            groupBoxJobInformations.Name = "groupBoxJobInformations";
            groupBoxJobInformations.Size = new Size(309, 228);
            groupBoxJobInformations.TabIndex = 0;
            groupBoxJobInformations.Text = "!Job informations";
            // 
            // textBoxCompany
            // 
            textBoxCompany.AcceptsTab = true;
            textBoxCompany.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxCompany.Location = new Point(147, 182);
            textBoxCompany.MaxLength = 24;
            textBoxCompany.Name = "textBoxCompany";
            textBoxCompany.Size = new Size(157, 21);
            textBoxCompany.TabIndex = 7;
            textBoxCompany.TextChanged += new EventHandler(textBoxCompany_TextChanged);
            textBoxCompany.Validating += new CancelEventHandler(textBoxCompany_Validating);
            // 
            // textBoxCustomer
            // 
            textBoxCustomer.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxCustomer.Location = new Point(147, 155);
            textBoxCustomer.MaxLength = 24;
            textBoxCustomer.Name = "textBoxCustomer";
            textBoxCustomer.Size = new Size(157, 21);
            textBoxCustomer.TabIndex = 6;
            textBoxCustomer.TextChanged += new EventHandler(textBoxCustomer_TextChanged);
            textBoxCustomer.Validating += new CancelEventHandler(textBoxCustomer_Validating);
            // 
            // textBoxCableManufacturer
            // 
            textBoxCableManufacturer.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxCableManufacturer.Location = new Point(147, 128);
            textBoxCableManufacturer.MaxLength = 25;
            textBoxCableManufacturer.Name = "textBoxCableManufacturer";
            textBoxCableManufacturer.Size = new Size(157, 21);
            textBoxCableManufacturer.TabIndex = 5;
            textBoxCableManufacturer.TextChanged += new EventHandler(textBoxCableManufacturer_TextChanged);
            textBoxCableManufacturer.Validating += new CancelEventHandler(textBoxCableManufacturer_Validating);
            // 
            // labelCompany
            // 
            labelCompany.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelCompany.Location = new Point(4, 185);
            labelCompany.Name = "labelCompany";
            labelCompany.Size = new Size(139, 20);
            labelCompany.Text = "!Company";
            // 
            // labelCustomer
            // 
            labelCustomer.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelCustomer.Location = new Point(4, 158);
            labelCustomer.Name = "labelCustomer";
            labelCustomer.Size = new Size(139, 20);
            labelCustomer.Text = "!Customer";
            // 
            // labelCableManufacturer
            // 
            labelCableManufacturer.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelCableManufacturer.Location = new Point(4, 131);
            labelCableManufacturer.Name = "labelCableManufacturer";
            labelCableManufacturer.Size = new Size(139, 20);
            labelCableManufacturer.Text = "!Cable manufacturer";
            // 
            // labelFiberType
            // 
            labelFiberType.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelFiberType.Location = new Point(4, 104);
            labelFiberType.Name = "labelFiberType";
            labelFiberType.Size = new Size(139, 20);
            labelFiberType.Text = "!Fiber type";
            // 
            // labelFiberId
            // 
            labelFiberId.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelFiberId.Location = new Point(4, 77);
            labelFiberId.Name = "labelFiberId";
            labelFiberId.Size = new Size(139, 20);
            labelFiberId.Text = "!Fiber ID";
            // 
            // labelCableId
            // 
            labelCableId.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelCableId.Location = new Point(4, 50);
            labelCableId.Name = "labelCableId";
            labelCableId.Size = new Size(139, 20);
            labelCableId.Text = "!Cable ID";
            // 
            // labelJobId
            // 
            labelJobId.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelJobId.Location = new Point(4, 23);
            labelJobId.Name = "labelJobId";
            labelJobId.Size = new Size(139, 20);
            labelJobId.Text = "!Job ID";
            // 
            // textBoxFiberType
            // 
            textBoxFiberType.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxFiberType.Location = new Point(147, 101);
            textBoxFiberType.MaxLength = 14;
            textBoxFiberType.Name = "textBoxFiberType";
            textBoxFiberType.Size = new Size(157, 21);
            textBoxFiberType.TabIndex = 4;
            textBoxFiberType.TextChanged += new EventHandler(textBoxFiberType_TextChanged);
            textBoxFiberType.Validating += new CancelEventHandler(textBoxFiberType_Validating);
            // 
            // textBoxFiberId
            // 
            textBoxFiberId.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxFiberId.Location = new Point(147, 74);
            textBoxFiberId.MaxLength = 14;
            textBoxFiberId.Name = "textBoxFiberId";
            textBoxFiberId.Size = new Size(157, 21);
            textBoxFiberId.TabIndex = 3;
            textBoxFiberId.TextChanged += new EventHandler(textBoxFiberId_TextChanged);
            textBoxFiberId.Validating += new CancelEventHandler(textBoxFiberId_Validating);
            // 
            // textBoxCableId
            // 
            textBoxCableId.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxCableId.Location = new Point(147, 47);
            textBoxCableId.MaxLength = 24;
            textBoxCableId.Name = "textBoxCableId";
            textBoxCableId.Size = new Size(157, 21);
            textBoxCableId.TabIndex = 2;
            textBoxCableId.TextChanged += new EventHandler(textBoxCableId_TextChanged);
            textBoxCableId.Validating += new CancelEventHandler(textBoxCableId_Validating);
            // 
            // textBoxJobId
            // 
            textBoxJobId.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxJobId.Location = new Point(147, 20);
            textBoxJobId.MaxLength = 24;
            textBoxJobId.Name = "textBoxJobId";
            textBoxJobId.Size = new Size(157, 21);
            textBoxJobId.TabIndex = 1;
            textBoxJobId.TextChanged += new EventHandler(textBoxJobId_TextChanged);
            textBoxJobId.Validating += new CancelEventHandler(textBoxJobId_Validating);
            // 
            // groupBoxLocationA
            // 
            groupBoxLocationA.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxLocationA.Controls.Add(textBoxOperatorA);
            groupBoxLocationA.Controls.Add(labelOperatorA);
            groupBoxLocationA.Controls.Add(labelLocationA);
            groupBoxLocationA.Controls.Add(textBoxLocationA);
            groupBoxLocationA.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            groupBoxLocationA.Location = new Point(319, 5);
            groupBoxLocationA.Name = "groupBoxLocationA";
            groupBoxLocationA.Size = new Size(264, 74);
            groupBoxLocationA.TabIndex = 8;
            groupBoxLocationA.Text = "!Location A";
            // 
            // textBoxOperatorA
            // 
            textBoxOperatorA.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxOperatorA.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxOperatorA.Location = new Point(151, 47);
            textBoxOperatorA.MaxLength = 24;
            textBoxOperatorA.Name = "textBoxOperatorA";
            textBoxOperatorA.Size = new Size(108, 21);
            textBoxOperatorA.TabIndex = 10;
            textBoxOperatorA.TextChanged += new EventHandler(textBoxOperatorA_TextChanged);
            textBoxOperatorA.Validating += new CancelEventHandler(textBoxOperatorA_Validating);
            // 
            // labelOperatorA
            // 
            labelOperatorA.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelOperatorA.Location = new Point(4, 50);
            labelOperatorA.Name = "labelOperatorA";
            labelOperatorA.Size = new Size(132, 20);
            labelOperatorA.Text = "!Operator";
            // 
            // labelLocationA
            // 
            labelLocationA.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelLocationA.Location = new Point(4, 23);
            labelLocationA.Name = "labelLocationA";
            labelLocationA.Size = new Size(132, 20);
            labelLocationA.Text = "!Location";
            // 
            // textBoxLocationA
            // 
            textBoxLocationA.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxLocationA.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxLocationA.Location = new Point(151, 20);
            textBoxLocationA.MaxLength = 29;
            textBoxLocationA.Name = "textBoxLocationA";
            textBoxLocationA.Size = new Size(108, 21);
            textBoxLocationA.TabIndex = 9;
            textBoxLocationA.TextChanged += new EventHandler(textBoxLocationA_TextChanged);
            textBoxLocationA.Validating += new CancelEventHandler(textBoxLocationA_Validating);
            // 
            // groupBoxLocationB
            // 
            groupBoxLocationB.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxLocationB.Controls.Add(textBoxOperatorB);
            groupBoxLocationB.Controls.Add(labelOperatorB);
            groupBoxLocationB.Controls.Add(labelLocationB);
            groupBoxLocationB.Controls.Add(textBoxLocationB);
            groupBoxLocationB.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            groupBoxLocationB.Location = new Point(319, 82);
            groupBoxLocationB.Name = "groupBoxLocationB";
            groupBoxLocationB.Size = new Size(264, 74);
            groupBoxLocationB.TabIndex = 11;
            groupBoxLocationB.Text = "!Location B";
            // 
            // textBoxOperatorB
            // 
            textBoxOperatorB.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxOperatorB.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxOperatorB.Location = new Point(151, 47);
            textBoxOperatorB.MaxLength = 24;
            textBoxOperatorB.Name = "textBoxOperatorB";
            textBoxOperatorB.Size = new Size(108, 21);
            textBoxOperatorB.TabIndex = 13;
            textBoxOperatorB.TextChanged += new EventHandler(textBoxOperatorB_TextChanged);
            textBoxOperatorB.Validating += new CancelEventHandler(textBoxOperatorB_Validating);
            // 
            // labelOperatorB
            // 
            labelOperatorB.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelOperatorB.Location = new Point(4, 50);
            labelOperatorB.Name = "labelOperatorB";
            labelOperatorB.Size = new Size(132, 20);
            labelOperatorB.Text = "!Operator";
            // 
            // labelLocationB
            // 
            labelLocationB.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelLocationB.Location = new Point(4, 23);
            labelLocationB.Name = "labelLocationB";
            labelLocationB.Size = new Size(132, 20);
            labelLocationB.Text = "!Location";
            // 
            // textBoxLocationB
            // 
            textBoxLocationB.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxLocationB.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxLocationB.Location = new Point(151, 20);
            textBoxLocationB.MaxLength = 29;
            textBoxLocationB.Name = "textBoxLocationB";
            textBoxLocationB.Size = new Size(108, 21);
            textBoxLocationB.TabIndex = 12;
            textBoxLocationB.TextChanged += new EventHandler(textBoxLocationB_TextChanged);
            textBoxLocationB.Validating += new CancelEventHandler(textBoxLocationB_Validating);
            // 
            // groupBoxComments
            // 
            groupBoxComments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxComments.Controls.Add(textBoxComments);
            groupBoxComments.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            groupBoxComments.Location = new Point(5, 236);
            groupBoxComments.Name = "groupBoxComments";
            groupBoxComments.Size = new Size(472, 116);
            groupBoxComments.TabIndex = 17;
            groupBoxComments.Text = "!Comments";
            // 
            // textBoxComments
            // 
            textBoxComments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBoxComments.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxComments.Location = new Point(5, 20);
            textBoxComments.MaxLength = 1760;
            textBoxComments.Multiline = true;
            textBoxComments.Name = "textBoxComments";
            textBoxComments.ScrollBars = ScrollBars.Vertical;
            textBoxComments.Size = new Size(462, 90);
            textBoxComments.TabIndex = 18;
            textBoxComments.TextChanged += new EventHandler(textBoxComments_TextChanged);
            textBoxComments.Validating += new CancelEventHandler(textBoxComments_Validating);
            // 
            // buttonClearAll
            // 
            buttonClearAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonClearAll.BackgroundImage = null;
            buttonClearAll.Location = new Point(481, 319);
            buttonClearAll.Name = "buttonClearAll";
            buttonClearAll.Size = new Size(102, 32);
            buttonClearAll.TabIndex = 19;
            buttonClearAll.Text = "!Clear all";
            buttonClearAll.Click += new EventHandler(buttonClearAll_Click);
            // 
            // groupBoxUnit
            // 
            groupBoxUnit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxUnit.Controls.Add(textBoxUnitSerialNumber);
            groupBoxUnit.Controls.Add(textBoxUnitModel);
            groupBoxUnit.Controls.Add(labelUnitSerialNumber);
            groupBoxUnit.Controls.Add(labelUnitModel);
            groupBoxUnit.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            groupBoxUnit.Location = new Point(319, 159);
            groupBoxUnit.Name = "groupBoxUnit";
            groupBoxUnit.Size = new Size(264, 74);
            groupBoxUnit.TabIndex = 14;
            groupBoxUnit.Text = "!Unit";
            // 
            // textBoxUnitSerialNumber
            // 
            textBoxUnitSerialNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxUnitSerialNumber.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxUnitSerialNumber.Location = new Point(151, 47);
            textBoxUnitSerialNumber.MaxLength = 25;
            textBoxUnitSerialNumber.Name = "textBoxUnitSerialNumber";
            textBoxUnitSerialNumber.Size = new Size(108, 21);
            textBoxUnitSerialNumber.TabIndex = 16;
            textBoxUnitSerialNumber.TabStop = false;
            // 
            // textBoxUnitModel
            // 
            textBoxUnitModel.AcceptsReturn = true;
            textBoxUnitModel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxUnitModel.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            textBoxUnitModel.Location = new Point(151, 20);
            textBoxUnitModel.Name = "textBoxUnitModel";
            textBoxUnitModel.Size = new Size(108, 21);
            textBoxUnitModel.TabIndex = 15;
            textBoxUnitModel.TabStop = false;
            // 
            // labelUnitSerialNumber
            // 
            labelUnitSerialNumber.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelUnitSerialNumber.Location = new Point(4, 50);
            labelUnitSerialNumber.Name = "labelUnitSerialNumber";
            labelUnitSerialNumber.Size = new Size(132, 20);
            labelUnitSerialNumber.Text = "!Unit serial number";
            // 
            // labelUnitModel
            // 
            labelUnitModel.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            labelUnitModel.Location = new Point(4, 23);
            labelUnitModel.Name = "labelUnitModel";
            labelUnitModel.Size = new Size(132, 20);
            labelUnitModel.Text = "!Unit model";
            // 
            // JobInfoSettingsPage
            // 
            Controls.Add(groupBoxUnit);
            Controls.Add(buttonClearAll);
            Controls.Add(groupBoxComments);
            Controls.Add(groupBoxLocationB);
            Controls.Add(groupBoxLocationA);
            Controls.Add(groupBoxJobInformations);
            Font = new Font("Tahoma", 9F, FontStyle.Regular);
            Name = "JobInfoSettingsPage";
            Size = new Size(588, 356);
            groupBoxJobInformations.ResumeLayout(false);
            groupBoxLocationA.ResumeLayout(false);
            groupBoxLocationB.ResumeLayout(false);
            groupBoxComments.ResumeLayout(false);
            groupBoxUnit.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion
    }
}
