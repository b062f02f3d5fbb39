/*
 * Backs a preferences and setup screen by copying values from the application's preference
 * service, or from the current OLM measurement, into data elements the view edits, and writing
 * them back on save. The constructor runs a fixed sequence: load the service's data, create the
 * identification elements, fill them from one of the two sources, build the file-name component
 * table, create and fill the general settings, and only then subscribe to update events. One
 * shared instance is handed out by GetInstance and dropped when the last registered presenter
 * unregisters. GetFileName builds a file name from the component table's sorted view and the
 * current identification and wavelength values.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    using Convert = System.Convert;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.UI.Plugin;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Otdr;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// DataModel class for Preferences and setup screen.
    /// </summary>
    public class PreferenceModel : IMvpModel
    {
        #region Constants

        /// <summary>
        /// Defines Constants SEPARATOR_UNDERSCORE for Separator.
        /// </summary>
        private const string SEPARATOR_UNDERSCORE = "_";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Defines OlmMeasurement.
        /// </summary>
        private readonly OlmMeasurement olmMeasurement;

        /// <summary>
        /// Defines IsCalledFromMeasuerInfo.
        /// </summary>
        private bool isCalledFromMeasuerInfo = false;

        /// <summary>
        /// Defines File Functionality.
        /// </summary>
        private VariableDataElement<bool> isDirty;

        /// <summary>
        /// Defines Registerd Mvp Presenters.
        /// </summary>        
        private readonly List<IMvpPresenter> registeredMvpPresenters;

        /// <summary>
        /// Defines instance of PresenceModel.
        /// </summary>        
        private static PreferenceModel instance;

        /// <summary>
        /// Defines preferenceModel.
        /// </summary>        
        private IAppPreferenceModel preferenceAppModel;

        /// <summary>
        /// Defines jobId.
        /// </summary>        
        private VariableDataElement<string> jobId;

        /// <summary>
        /// Defines company.
        /// </summary>        
        private VariableDataElement<string> company;

        /// <summary>
        /// Defines customer.
        /// </summary>        
        private VariableDataElement<string> customer;

        /// <summary>
        /// Defines operator.
        /// </summary>        
        private VariableDataElement<string> operatorValue;

        /// <summary>
        /// Defines comments.
        /// </summary>        
        private VariableDataElement<string> comments;

        /// <summary>
        /// Defines identifiersName.
        /// </summary>        
        private VariableDataElement<List<PreferenceIdentifiers>> preferenceIdentifiers;        

        /// <summary>
        /// Work Context.
        /// </summary>
        private readonly Kernos.Framework.Core.IWorkContext workContext;

        /// <summary>
        /// Defines default unit.
        /// </summary>        
        private FixedDataElement<Unit> distanceUnit;

        /// <summary>
        /// Defines fileSavePath.
        /// </summary>        
        private VariableDataElement<string> fileSavePath;

        /// <summary>
        /// Defines enableFile.
        /// </summary>        
        private VariableDataElement<bool> enableFileFunctionality;

        /// <summary>
        /// Defines fileNameComponentDataTable.
        /// </summary>        
        private DataTable fileNameComponentDataTable;

        /// <summary>
        /// Defines fileNameComponentTable.
        /// </summary>        
        private VariableDataElement<DataTable> fileNameComponentTable;

        /// <summary>
        /// Defines isModified.
        /// </summary>        
        private VariableDataElement<bool> isModified;

        /// <summary>
        /// Defines enableReportSaving.
        /// </summary>        
        private VariableDataElement<bool> enableReportSaving;

        /// <summary>
        /// Defines enableSoundNotifications.
        /// </summary>        
        private VariableDataElement<bool> enableSoundNotifications;        

        /// <summary>
        /// Defines enableExport SOR.
        /// </summary>        
        private VariableDataElement<bool> enableExportSOR;

        /// <summary>
        /// Defines enableOtdrGraphic.
        /// </summary>        
        private VariableDataElement<bool> enableOtdrGraphic;

        #endregion Fields        

        #region Properties

        /// <summary>
        /// Gets or sets File Functionality.
        /// </summary>
        public VariableDataElement<bool> EnableFileFunctionality
        {
            get { return this.enableFileFunctionality; }
            set { this.enableFileFunctionality = value; }
        }

        /// <summary>
        /// Gets or sets File Name Component Table.
        /// </summary>
        public VariableDataElement<DataTable> FileNameComponentTable
        {
            // GetFileName reads the Value's DefaultView and saveFileNameComponents reads its Rows,
            // so any table placed here must keep the BoolColumn, ColumnName, Name and
            // FileNameComponentColumnOrder columns.
            get { return this.fileNameComponentTable; }
            set { this.fileNameComponentTable = value; }
        }

        /// <summary>
        /// Gets or sets File Save Path.
        /// </summary>
        public VariableDataElement<string> FileSavePath
        {
            get { return this.fileSavePath; }
            set { this.fileSavePath = value; }
        }

        /// <summary>
        /// Gets or sets Is Modified.
        /// </summary>
        public VariableDataElement<bool> IsModified
        {
            // Set to true by dataElementUpdated whenever one of the elements subscribed in
            // registerEvents is updated; nothing in this class sets it back to false.
            get { return this.isModified; }
            set { this.isModified = value; }
        }

        /// <summary>
        /// Gets or sets Is dirty.
        /// </summary>
        public VariableDataElement<bool> IsDirty
        {
            get { return this.isDirty; }
            set { this.isDirty = value; }
        }

        /// <summary>
        /// Gets or sets Enable Report Saving.
        /// </summary>
        public VariableDataElement<bool> EnableReportSaving
        {
            get { return this.enableReportSaving; }
            set { this.enableReportSaving = value; }
        }

        /// <summary>
        /// Gets or sets Enable Sound Notifications.
        /// </summary>
        public VariableDataElement<bool> EnableSoundNotifications
        {
            get { return this.enableSoundNotifications; }
            set { this.enableSoundNotifications = value; }
        }

        /// <summary>
        /// Gets or sets Job Id.
        /// </summary>
        public VariableDataElement<string> JobId
        {
            get { return this.jobId; }
            // registerEvents subscribed only the element held at construction, so an element
            // assigned through this setter does not set IsModified when it is edited.
            set { this.jobId = value; }
        }

        /// <summary>
        /// Gets or sets Company.
        /// </summary>
        public VariableDataElement<string> Company
        {
            get { return this.company; }
            set { this.company = value; }
        }

        /// <summary>
        /// Gets or sets Customer.
        /// </summary>
        public VariableDataElement<string> Customer
        {
            get { return this.customer; }
            set { this.customer = value; }
        }

        /// <summary>
        /// Gets or sets Operator.
        /// </summary>
        public VariableDataElement<string> Operator
        {
            get { return this.operatorValue; }
            set { this.operatorValue = value; }
        }

        /// <summary>
        /// Gets or sets Comments.
        /// </summary>
        public VariableDataElement<string> Comments
        {
            get { return this.comments; }
            set { this.comments = value; }
        }

        /// <summary>
        /// Gets or sets Identifiers.
        /// </summary>
        public VariableDataElement<List<PreferenceIdentifiers>> PreferenceIdentifiers
        {
            get { return this.preferenceIdentifiers; }
            set { this.preferenceIdentifiers = value; }
        }

        /// <summary>
        /// Gets or sets default unit.
        /// </summary>
        public FixedDataElement<Unit> DistanceUnit
        {
            get { return this.distanceUnit; }
            set { this.distanceUnit = value; }
        }
        #endregion Properties        

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PreferenceModel class.
        /// </summary>
        /// <param name="workContext">Work Context.</param>
        private PreferenceModel(Ralsanex.Kernos.Framework.Core.IWorkContext workContext)                        
        {
            // The work context is kept because the general settings, the file save path default
            // and both wavelength methods fetch further services from it after construction.
            this.workContext = workContext;
            this.registeredMvpPresenters = new List<IMvpPresenter>();
            // Fetched first because almost every later constructor step reads or writes properties
            // of this preference service.
            this.preferenceAppModel = workContext.Services.GetService<IAppPreferenceModel>();
            this.isModified = new VariableDataElement<bool>(false, false, EDataElementState.EDataElementStateEditable, false, false);
            this.isDirty = new VariableDataElement<bool>(false, false, EDataElementState.EDataElementStateEditable, false, false);            
            // This flag decides the whole mode of the model: when true, identification is read
            // from and saved into the current OLM measurement instead of the stored preferences.
            this.isCalledFromMeasuerInfo = workContext.Services.GetService<ApplicationInfoServices>().IsCalledFromMeasuerInfo;
            if (this.isCalledFromMeasuerInfo)
            {
                // olmMeasurement is readonly, so it is captured only here and stays null when the
                // model is not opened from measurement info.
                this.olmMeasurement = workContext.Services.GetService<MeasureModel>().OLMMeasurement;
            }

            // SetData runs before any element is created, since the following steps read the
            // preference service's properties to seed and fill the elements.
            this.getPreferenceData();
            // The identification elements must exist before setPreferenceIdentification, which
            // assigns their Value properties.
            this.createIdentificationDataElements();
            this.setPreferenceIdentification();
            // Builds the component table from stored order and visibility, plus a second copy with
            // fixed defaults.
            this.setInitialPereferenceFileNameComponent();
            // Creation precedes setPreferenceGeneral for the same reason as above: each set method
            // writes Value on an element created here.
            this.createGeneralDataElements();
            this.setPreferenceGeneral();
            // Subscribing last means the Value assignments made by the set methods during
            // construction do not mark the model as modified.
            this.registerEvents();
        }

        #endregion Constructor

        #region All Functions

        /// <summary>
        /// Gets or sets Set Initial Pereference File NameComponent.
        /// </summary>
        private void setInitialPereferenceFileNameComponent()
        {
            // Builds the editable table from the stored order and visibility into
            // fileNameComponentDataTable.
            this.createFileNameComponentTable();
            // A separate table with the same columns but fixed order 1, 2, 3 and every row shown
            // is built for the element's second constructor argument.
            DataTable previousDataTable = this.getDefaultTableForFileNameComponent();
            this.fileNameComponentTable = new VariableDataElement<DataTable>(this.fileNameComponentDataTable, previousDataTable, EDataElementState.EDataElementStateEditable, null, null);
        }

        /// <summary>
        /// Gets Default Table For File NameComponent.
        /// </summary>
        /// <returns>DataTable</returns>
        private DataTable getDefaultTableForFileNameComponent()
        {
            // A fresh table is used so the fixed-default rows share no row objects with the
            // editable table.
            DataTable resultDataTable = new DataTable();
            addFileNameComponentColumns(resultDataTable);
            this.addRowsFileNameComponent(resultDataTable, true);

            return resultDataTable;
        }

        /// <summary>
        /// Create File NameComponent Table.
        /// </summary>
        private void createFileNameComponentTable()
        {
            // The field is replaced with a new table on each call rather than cleared and
            // refilled.
            this.fileNameComponentDataTable = new DataTable();
            addFileNameComponentColumns(this.fileNameComponentDataTable);
            this.addRowsFileNameComponent(this.fileNameComponentDataTable, false);                        
        }

        /// <summary>
        /// Add File NameComponent Columns.
        /// </summary>
        /// <param name="fileNameComponentDataTable">DataTable object.</param>
        private static void addFileNameComponentColumns(DataTable fileNameComponentDataTable)
        {
            // Clearing first lets the method run on a table that already has columns, since adding
            // a second column with the same name makes DataTable throw.
            fileNameComponentDataTable.Columns.Clear();

            addColumn(fileNameComponentDataTable, "ImageColumn", "ImageColumn", typeof(Bitmap));
            // The three bitmap columns carry the checkbox images; PassColumn defaults to the
            // checked image and FailColumn to the unchecked one, so ImageColumn can pick between
            // them.
            fileNameComponentDataTable.Columns["ImageColumn"].DefaultValue = Resources.IMG_CHECKBOX_UNCHECKED;

            // BoolColumn is the real visibility flag; getSubStringOfFileName skips a row whose
            // value is false and saveFileNameComponents stores it as the component's visibility.
            addColumn(fileNameComponentDataTable, "BoolColumn", Resources.SC_SHOW, typeof(bool));
            fileNameComponentDataTable.Columns["BoolColumn"].DefaultValue = false;

            addColumn(fileNameComponentDataTable, "PassColumn", "PassColumn", typeof(Bitmap));
            fileNameComponentDataTable.Columns["PassColumn"].DefaultValue = Resources.Checkbox_Chexked;

            addColumn(fileNameComponentDataTable, "FailColumn", "FailColumn", typeof(Bitmap));
            fileNameComponentDataTable.Columns["FailColumn"].DefaultValue = Resources.IMG_CHECKBOX_UNCHECKED;

            // Name holds the localized label shown to the user, and saveFileNameComponents also
            // matches rows by this text.
            addColumn(fileNameComponentDataTable, "Name", Resources.TC_COMPONENT, typeof(string));

            // The sort key of the table's DefaultView, and therefore the position of the component
            // in the generated file name.
            addColumn(fileNameComponentDataTable, "FileNameComponentColumnOrder", "FileNameComponentColumnOrder", typeof(int));

            // ColumnName is a fixed, non-localized key that getSubStringOfFileName switches on to
            // decide which value a row contributes.
            addColumn(fileNameComponentDataTable, "ColumnName", "ColumnName", typeof(string));

            // Set after every referenced column exists, because an expression naming a missing
            // column throws; with BoolColumn true the row shows the PassColumn (checked) image,
            // otherwise the FailColumn (unchecked) image.
            fileNameComponentDataTable.Columns["ImageColumn"].Expression = string.Format("IIF({0}=true, {1}, {2})", "BoolColumn", "PassColumn", "FailColumn");
        }

        /// <summary>
        /// Add Rows for File Name Component.
        /// </summary>
        /// <param name="dataTable">Data Table.</param>
        /// <param name="isDefault">Is Default.</param>
        private void addRowsFileNameComponent(DataTable dataTable, bool isDefault)
        {
            // Exactly three rows are added, in the fixed order Job ID, Identifiers, Wavelengths,
            // whatever their stored order values are.
            DataRow dataRow = dataTable.NewRow();
            dataRow["Name"] = Resources.SC_LBLJOBID;

            if (!isDefault)
            {
                // In the non-default case the stored order and visibility come from the preference
                // service; in the default case the row gets order 1 and is shown.
                dataRow["FileNameComponentColumnOrder"] = this.preferenceAppModel.JobIdOrder;
                dataRow["BoolColumn"] = this.preferenceAppModel.JobIDVisible;
            }
            else
            {
                dataRow["FileNameComponentColumnOrder"] = 1;
                dataRow["BoolColumn"] = true;
            }

            // The key that getSubStringOfFileName maps to the job id value.
            dataRow["ColumnName"] = "FileNameJobId";
            dataTable.Rows.Add(dataRow);

            dataRow = dataTable.NewRow();
            dataRow["Name"] = Resources.SC_IDENTIFIERS_COL;

            if (!isDefault)
            {
                dataRow["FileNameComponentColumnOrder"] = this.preferenceAppModel.IdentifiersOrder;
                dataRow["BoolColumn"] = this.preferenceAppModel.IdentifiersVisible;
            }
            else
            {
                dataRow["FileNameComponentColumnOrder"] = 2;
                dataRow["BoolColumn"] = true;
            }

            // The key that getSubStringOfFileName maps to GetIdentifierNames.
            dataRow["ColumnName"] = "FileNameIdentifiers";
            dataTable.Rows.Add(dataRow);

            dataRow = dataTable.NewRow();
            dataRow["Name"] = Resources.SC_WAVELENGTHS;

            if (!isDefault)
            {
                dataRow["FileNameComponentColumnOrder"] = this.preferenceAppModel.WavelengthsOrder;
                dataRow["BoolColumn"] = this.preferenceAppModel.WavelengthsVisible;
            }
            else
            {
                dataRow["FileNameComponentColumnOrder"] = 3;
                dataRow["BoolColumn"] = true;
            }

            // The key that getSubStringOfFileName maps to one of the two wavelength methods.
            dataRow["ColumnName"] = "FileNameWavelengths";
            dataTable.Rows.Add(dataRow);

            // Only the DefaultView is sorted; Rows stay in insertion order. For example, stored
            // orders Job ID 3, Identifiers 1, Wavelengths 2 make the view yield Identifiers,
            // Wavelengths, then Job ID.
            dataTable.DefaultView.Sort = dataTable.Columns["FileNameComponentColumnOrder"].ColumnName + " asc";
        }

        /// <summary>
        /// Add Columns.
        /// </summary>
        /// <param name="resultDataTable">Result Data Table.</param>
        /// <param name="columnName">Column name.</param>
        /// <param name="captionText">Caption text.</param>
        /// <param name="dataType">Data Type.</param>
        private static void addColumn(DataTable resultDataTable, string columnName, string captionText, Type dataType)
        {
            // The column name is the lookup key used throughout the class, while the caption
            // carries the text meant for display.
            DataColumn column = new DataColumn(columnName, dataType);
            column.Caption = captionText;
            resultDataTable.Columns.Add(column);
        }

        /// <summary>
        /// Register Events.
        /// </summary>
        private void registerEvents()
        {
            // Seven elements are subscribed: the five text fields, the identifier list and the
            // distance unit; the file-name table and the boolean general settings are not, so
            // editing them leaves IsModified unchanged.
            this.JobId.DataElementUpdated += new EventHandler(this.dataElementUpdated);
            this.Company.DataElementUpdated += new EventHandler(this.dataElementUpdated);
            this.Customer.DataElementUpdated += new EventHandler(this.dataElementUpdated);
            this.Operator.DataElementUpdated += new EventHandler(this.dataElementUpdated);
            this.Comments.DataElementUpdated += new EventHandler(this.dataElementUpdated);
            this.PreferenceIdentifiers.DataElementUpdated += new EventHandler(this.dataElementUpdated);            
            this.DistanceUnit.DataElementUpdated += new EventHandler(this.dataElementUpdated);            
        }

        /// <summary>
        /// Data Element Updated.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event Args.</param>
        private void dataElementUpdated(object sender, EventArgs e)
        {
            // Every subscribed element shares this handler, so the sender is ignored and any
            // update has the same effect.
            this.isModified.Value = true;
        }

        /// <summary>
        /// Set Identification Data Element.
        /// </summary>
        private void createIdentificationDataElements()
        {
            // Each text element is seeded from the preference service here, and its Value is then
            // overwritten by setPreferenceIdentification from whichever source the mode selects.
            this.jobId = new VariableDataElement<string>(this.preferenceAppModel.JobId, string.Empty, EDataElementState.EDataElementStateEditable, string.Empty, string.Empty);
            this.company = new VariableDataElement<string>(this.preferenceAppModel.Company, string.Empty, EDataElementState.EDataElementStateEditable, string.Empty, string.Empty);
            this.customer = new VariableDataElement<string>(this.preferenceAppModel.Customer, string.Empty, EDataElementState.EDataElementStateEditable, string.Empty, string.Empty);
            this.operatorValue = new VariableDataElement<string>(this.preferenceAppModel.Operator, string.Empty, EDataElementState.EDataElementStateEditable, string.Empty, string.Empty);
            this.comments = new VariableDataElement<string>(this.preferenceAppModel.Comments, string.Empty, EDataElementState.EDataElementStateEditable, string.Empty, string.Empty);
            //Identifiers
            this.preferenceIdentifiers = new VariableDataElement<List<PreferenceIdentifiers>>(this.preferenceAppModel.PreferenceIdentifiers, this.preferenceAppModel.PreferenceIdentifiers, EDataElementState.EDataElementStateEditable, this.preferenceAppModel.PreferenceIdentifiers, this.preferenceAppModel.PreferenceIdentifiers);
        }

        /// <summary>
        /// Sets Preference Identification.
        /// </summary>
        private void setPreferenceIdentification()
        {
            // In measurement mode the stored job fields and identifiers are not used; the
            // measurement's values, or empty values, are shown instead.
            if (this.isCalledFromMeasuerInfo)
            {
                this.setOLMMeasurePreferenceData();
                this.setOLMMeasurePreferenceCustomIdentifiers();
            }
            else
            {
                this.setJobId();
                this.setCompany();
                this.setCustomer();
                this.setOperator();
                this.setComments();
                this.setPreferenceCustomIdentifiers();
            }
        }

        /// <summary>
        /// Sets JobId.
        /// </summary>
        private void setJobId()
        {
            // setJobId and the four setters after it repeat the seeding from the preference
            // service, now through Value.
            this.jobId.Value = this.preferenceAppModel.JobId;
        }

        /// <summary>
        /// Sets Company.
        /// </summary>
        private void setCompany()
        {
            this.company.Value = this.preferenceAppModel.Company;
        }

        /// <summary>
        /// Sets Customer.
        /// </summary>
        private void setCustomer()
        {
            this.customer.Value = this.preferenceAppModel.Customer;
        }

        /// <summary>
        /// Sets Operator.
        /// </summary>
        private void setOperator()
        {
            this.operatorValue.Value = this.preferenceAppModel.Operator;
        }

        /// <summary>
        /// Sets Comments.
        /// </summary>
        private void setComments()
        {
            this.comments.Value = this.preferenceAppModel.Comments;
        }

        /// <summary>
        /// Sets Preference Custom Identifiers.
        /// </summary>
        private void setPreferenceCustomIdentifiers()
        {
            // Takes the identifier list from the preference service again, the same source the
            // constructor used.
            this.preferenceIdentifiers.Value = this.preferenceAppModel.PreferenceIdentifiers;
        }

        /// <summary>
        /// Get Preference Data from model
        /// </summary>
        private void getPreferenceData()
        {
            // Called once per model instance, from the constructor, before the preference
            // service's properties are read.
            this.preferenceAppModel.SetData();
        }

        /// <summary>
        /// Sets OLM Measurement Preference Data.
        /// </summary>
        private void setOLMMeasurePreferenceData()
        {
            // The five identification fields are filled only when both the measurement and its
            // JobInformation exist; otherwise all five are cleared to empty rather than keeping
            // the stored preference values.
            if (this.olmMeasurement != null && this.olmMeasurement.JobInformation != null)
            {
                this.jobId.Value = this.olmMeasurement.JobInformation.Id;
                this.company.Value = this.olmMeasurement.JobInformation.CompanyName;
                this.customer.Value = this.olmMeasurement.JobInformation.CustomerName;
                // The operator is read from the measurement itself, not from JobInformation, but
                // only inside this branch where JobInformation is non-null.
                this.operatorValue.Value = this.olmMeasurement.OperatorA;
                this.comments.Value = this.olmMeasurement.JobInformation.Comment;
            }
            else
            {
                this.jobId.Value = string.Empty;
                this.company.Value = string.Empty;
                this.customer.Value = string.Empty;
                this.operatorValue.Value = string.Empty;
                this.comments.Value = string.Empty;
            }
        }

        /// <summary>
        /// Sets OLM Measurement Preference Custom Identifiers.
        /// </summary>
        private void setOLMMeasurePreferenceCustomIdentifiers()
        {
            // A new list is built so the measurement's identifiers replace the stored preference
            // identifiers in the element's Value.
            List<PreferenceIdentifiers> newPreferenceIdentifiers = new List<PreferenceIdentifiers>();

            if (this.olmMeasurement != null && this.olmMeasurement.CustomIDList != null)
            {
                PreferenceIdentifiers identifier;
                // The measurement's identifiers carry no auto-increment range, so -1 fills Start,
                // Stop, Step and RangeValue for every identifier built here.
                int none = -1;
                foreach (CustomID customId in this.olmMeasurement.CustomIDList)
                {
                    // Entries whose name equals Constants.PREFERENCE_IDENTIFIER_DEFAULT, compared
                    // ignoring case, are left out of the list.
                    if (string.Compare(customId.Name, Constants.PREFERENCE_IDENTIFIER_DEFAULT, true) != 0)
                    {
                        identifier = new PreferenceIdentifiers();
                        // Names are trimmed when loaded, and values are turned into text with
                        // ToString.
                        identifier.IdentifierName = customId.Name.Trim();
                        identifier.IdentifierValue = customId.Value.ToString();
                        identifier.AutoIncrement = false;
                        identifier.Start = none;
                        identifier.Stop = none;
                        identifier.Step = none;
                        identifier.RangeValue = none;
                        newPreferenceIdentifiers.Add(identifier);
                    }
                }

                // Both branches assign a list; with no measurement or no CustomIDList the element
                // gets an empty list, so no stored identifiers appear in this mode.
                this.preferenceIdentifiers.Value = newPreferenceIdentifiers;
            }
            else
            {
                this.preferenceIdentifiers.Value = newPreferenceIdentifiers;
            }
        }

        /// <summary>
        /// Create General Data Elements.
        /// </summary>
        private void createGeneralDataElements()
        {
            // Creates the seven general-settings elements; each is filled afterwards by the
            // matching method in setPreferenceGeneral.
            this.createDistanceUnit();
            this.createFileSavePath();
            this.createFileFunctionality();
            this.createExportSOR();
            this.createReportSaving();
            this.createSoundNotifications();
            this.createOtdrGraphic();
        }

    
        /// <summary>
        /// Create File Functionality.
        /// </summary>
        private void createFileFunctionality()
        {
            this.enableFileFunctionality = new VariableDataElement<bool>("Enable File Functionality", true, true, EDataElementState.EDataElementStateEditable, true, true);
            
        }

        /// <summary>
        /// Create File Save Path.
        /// </summary>
        private void createFileSavePath()
        {
            // The application model's default data path goes into the element's constructor, and
            // setSaveFilePath then assigns the stored FileSavePath as its Value.
            this.fileSavePath = new VariableDataElement<string>("File Save Path", string.Empty, this.workContext.Services.GetService<IAppModel>().GetDefaultDataPath(), EDataElementState.EDataElementStateEditable, string.Empty, string.Empty);            
        }

        /// <summary>
        /// Create Distance Unit.
        /// </summary>
        private void createDistanceUnit()
        {
            // These five units are the choices the fixed element offers, each paired with its
            // localized description text.
            Dictionary<Unit, object> selectableUnits = new Dictionary<Unit, object>();
            selectableUnits.Add(Unit.m, Resources.UNIT_M_Description);
            selectableUnits.Add(Unit.km, Resources.UNIT_KM_Description);
            selectableUnits.Add(Unit.ft, Resources.UNIT_FT_Description);
            selectableUnits.Add(Unit.kft, Resources.UNIT_KFT_Description);
            selectableUnits.Add(Unit.mi, Resources.UNIT_MILES_Description);
            // Kilometres fill both unit positions of the constructor; setDistanceUnit then sets
            // the stored unit as the Value.
            this.distanceUnit = new FixedDataElement<Unit>("DISTANCE_UNIT", Unit.km, Unit.km, EDataElementState.EDataElementStateEditable, selectableUnits);
        }

        /// <summary>
        /// Create Export SOR.
        /// </summary>
        private void createExportSOR()
        {
            this.enableExportSOR = new VariableDataElement<bool>("Enable File Functionality", true, false, EDataElementState.EDataElementStateEditable, true, true);
        }

        /// <summary>
        /// Create Report Saving.
        /// </summary>
        private void createReportSaving()
        {
            this.enableReportSaving = new VariableDataElement<bool>("Enable File Functionality", true, false, EDataElementState.EDataElementStateEditable, true, true);
        }

        /// <summary>
        /// Create Sound Notifications.
        /// </summary>
        private void createSoundNotifications()
        {
            this.enableSoundNotifications = new VariableDataElement<bool>("Enable File Functionality", true, true, EDataElementState.EDataElementStateEditable, true, true);
        }

        /// <summary>
        /// Create Otdr Graphic.
        /// </summary>
        private void createOtdrGraphic()
        {
            this.enableOtdrGraphic = new VariableDataElement<bool>("Enable Otdr Graphic", true, false, EDataElementState.EDataElementStateEditable, true, true);
        }        

        /// <summary>
        /// Sets Preference General.
        /// </summary>
        private void setPreferenceGeneral()
        {
            // Each call copies one stored setting from the preference service into the element
            // created for it in createGeneralDataElements.
            this.setDistanceUnit();
            this.setSaveFilePath();
            this.setEnableFile();
            this.setExportSOR();
            this.setEnableReportSaving();
            this.setEnableSoundNotifications();
            this.setOtdrGraphic();
        }

        /// <summary>
        /// Set Enable File.
        /// </summary>
        private void setEnableFile()
        {
            this.enableFileFunctionality.Value = this.preferenceAppModel.EnableFile;
        }

        /// <summary>
        /// Set Save File Path.
        /// </summary>
        private void setSaveFilePath()
        {
            this.fileSavePath.Value = this.preferenceAppModel.FileSavePath;
        }

        /// <summary>
        /// Set Distance Unit.
        /// </summary>
        private void setDistanceUnit()
        {
            this.distanceUnit.Value = this.preferenceAppModel.DistanceUnit;
        }

        /// <summary>
        /// Set EnableReportSaving.
        /// </summary>
        private void setEnableReportSaving()
        {
            this.enableReportSaving.Value = this.preferenceAppModel.EnableReportSaving;
        }

        /// <summary>
        /// Set EnableSoundNotifications.
        /// </summary>
        private void setEnableSoundNotifications()
        {
            this.enableSoundNotifications.Value = this.preferenceAppModel.EnableSoundNotifications;
        }        

        /// <summary>
        /// Get Sub String Of FileName.
        /// </summary>
        /// <param name="rowNext">Data Row view object.</param>
        /// <param name="forPreferences">For Preferences.</param>
        /// <returns>SubString</returns>
        private string getSubStringOfFileName(DataRowView rowNext, bool forPreferences)
        {
            string returnValue = string.Empty;
            // A row whose visibility flag is false contributes an empty string, and GetFileName
            // skips empty parts.
            bool boolColumn = Convert.ToBoolean(rowNext["BoolColumn"]);
            if (!boolColumn)
            {
                return returnValue;
            }

            // The switch uses the fixed ColumnName key, so a change of the localized Name does not
            // affect which value a row produces.
            switch (rowNext["ColumnName"].ToString())
            {
                case "FileNameJobId":
                    {
                        // The job id is added with a trailing underscore only when it is
                        // non-empty, so a blank job id leaves no stray separator.
                        if (!string.IsNullOrEmpty(this.JobId.Value))
                        {
                            returnValue = string.Format("{0}{1}", this.JobId.Value, SEPARATOR_UNDERSCORE);
                        }
                    }

                    break;
                case "FileNameIdentifiers":
                    // Identifier values are joined with underscores, and an underscore is appended
                    // only when at least one value was produced.
                    returnValue = this.GetIdentifierNames(SEPARATOR_UNDERSCORE);
                    if (!string.IsNullOrEmpty(returnValue))
                    {
                        returnValue += SEPARATOR_UNDERSCORE;
                    }

                    break;
                case "FileNameWavelengths":
                    // With forPreferences the wavelengths come from the test parameter setting and
                    // the power meter's selection, not from the current measurement.
                    if (forPreferences)
                    {
                        returnValue = this.GetWavelengthsForPreferences();
                    }
                    else
                    {
                        returnValue = this.GetWavelengths();
                    }

                    if (!string.IsNullOrEmpty(returnValue))
                    {
                        returnValue += SEPARATOR_UNDERSCORE;
                    }

                    break;
            }

            // Each non-empty part ends with an underscore; GetFileName trims the one left after
            // the last part.
            return returnValue;
        }

        #endregion All Functions

        #region All Methods

        /// <summary>
        /// Get Instance of Preference Model.
        /// </summary>
        /// <param name="workContext">Work Context.</param>
        /// <returns>Preference Model.</returns>
        public static PreferenceModel GetInstance(Kernos.Framework.Core.IWorkContext workContext)
        {
            // Lazily created single instance: the work context argument is used only by the call
            // that creates it, and later calls return the existing model unchanged.
            if (instance == null)
            {
                instance = new PreferenceModel(workContext);
            }

            return instance;
        }

        /// <summary>
        /// Save model.
        /// </summary>
        /// <returns>True is saved.</returns>
        public bool SaveModel()
        {
            // Returns true without writing any value.
            return true;
        }

        /// <summary>
        /// Save model.
        /// </summary>
        /// <param name="mvpPresenter">Mvp Presenter object.</param>
        /// <returns>True if saved</returns>
        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            bool isSaved = false;
            // Measurement mode writes only the identification fields and identifiers into the OLM
            // measurement; preference mode writes every element and the file-name components to
            // the preference service.
            if (this.isCalledFromMeasuerInfo)
            {
                // Power-meter data alone has no OLM measurement to hold the identification, so
                // there is nothing to write and the dialog closes.
                if (this.olmMeasurement == null)
                {
                    // Returning true lets the dialog close even though nothing was written.
                    return true;
                }

                if (this.olmMeasurement.JobInformation == null)
                {
                    // A missing JobInformation is created here so the job fields can be stored on
                    // the measurement.
                    this.olmMeasurement.JobInformation = new JobInformation();
                }

                this.olmMeasurement.JobInformation.Id = this.jobId.Value;
                this.olmMeasurement.JobInformation.CompanyName = this.company.Value;
                this.olmMeasurement.JobInformation.CustomerName = this.customer.Value;
                this.olmMeasurement.OperatorA = this.operatorValue.Value;
                this.olmMeasurement.JobInformation.Comment = this.comments.Value;
                // Copies identifier values into the measurement's existing custom IDs, after the
                // job fields have been written.
                this.savePreferenceIdentifierIntoMeasure();
                isSaved = true;
            }
            else
            {
                this.preferenceAppModel.JobId = this.jobId.Value;
                this.preferenceAppModel.Company = this.company.Value;
                this.preferenceAppModel.Customer = this.customer.Value;
                this.preferenceAppModel.Operator = this.operatorValue.Value;
                this.preferenceAppModel.Comments = this.comments.Value;
                this.preferenceAppModel.PreferenceIdentifiers = this.preferenceIdentifiers.Value;
                this.preferenceAppModel.DistanceUnit = this.distanceUnit.Value;
                this.preferenceAppModel.FileSavePath = this.fileSavePath.Value;
                this.preferenceAppModel.EnableFile = this.enableFileFunctionality.Value;
                this.preferenceAppModel.EnableExportSOR = this.enableExportSOR.Value;
                this.preferenceAppModel.EnableReportSaving = this.enableReportSaving.Value;
                this.preferenceAppModel.EnableSoundNotifications = this.enableSoundNotifications.Value;
                this.preferenceAppModel.EnableOtdrGraphic = this.enableOtdrGraphic.Value;
                // Runs before SavePreferenceSetup so the component order and visibility are
                // included in the data it persists.
                this.saveFileNameComponents();

                // In preference mode the result of SaveModel is whatever SavePreferenceSetup
                // returns.
                isSaved = this.preferenceAppModel.SavePreferenceSetup();
            }

            return isSaved;
        }

        /// <summary>
        /// Save PreferenceIdentifier to Measure.
        /// </summary>
        private void savePreferenceIdentifierIntoMeasure()
        {
            // Only custom IDs already on the measurement are updated; an identifier whose name
            // matches none of them is not added.
            if (this.olmMeasurement.CustomIDList != null)
            {
                foreach (CustomID customId in this.olmMeasurement.CustomIDList)
                {
                    foreach (PreferenceIdentifiers identifier in this.preferenceIdentifiers.Value)
                    {
                        // Identifiers named Constants.PREFERENCE_IDENTIFIER_DEFAULT, ignoring
                        // case, are never written to the measurement.
                        if (string.Compare(identifier.IdentifierName, Constants.PREFERENCE_IDENTIFIER_DEFAULT, true) != 0)
                        {
                            // Names are matched ignoring case, and the break stops at the first
                            // matching identifier, so with duplicate names the earlier one in the
                            // list wins.
                            if (string.Compare(identifier.IdentifierName, customId.Name, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                customId.Value = identifier.IdentifierValue;
                                break;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Save File NameComponents.
        /// </summary>
        private void saveFileNameComponents()
        {
            // Iterates Rows, not the sorted view, and identifies each row by its localized Name
            // text; a row whose Name matches none of the three labels is ignored.
            foreach (DataRow dataRow in this.fileNameComponentTable.Value.Rows)
            {
                if (dataRow["Name"].ToString() == Resources.SC_LBLJOBID)
                {
                    // The order value stored for each component is whatever the row holds, so
                    // renumbering rows in the view's order is left to the view.
                    this.preferenceAppModel.JobIdOrder = Convert.ToInt32(dataRow["FileNameComponentColumnOrder"]);
                    this.preferenceAppModel.JobIDVisible = Convert.ToBoolean(dataRow["BoolColumn"]);
                }
                else if (dataRow["Name"].ToString() == Resources.SC_IDENTIFIERS_COL)
                {
                    this.preferenceAppModel.IdentifiersOrder = Convert.ToInt32(dataRow["FileNameComponentColumnOrder"]);
                    this.preferenceAppModel.IdentifiersVisible = Convert.ToBoolean(dataRow["BoolColumn"]);
                }
                else if (dataRow["Name"].ToString() == Resources.SC_WAVELENGTHS)
                {
                    this.preferenceAppModel.WavelengthsOrder = Convert.ToInt32(dataRow["FileNameComponentColumnOrder"]);
                    this.preferenceAppModel.WavelengthsVisible = Convert.ToBoolean(dataRow["BoolColumn"]);
                }
            }
        }

        /// <summary>
        /// Register Mvp presenter.
        /// </summary>
        /// <param name="mvpPresenter">Mvp Presenter object.</param>
        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // A presenter already in the list is not added again, so registering twice needs only
            // one unregister.
            if (!this.registeredMvpPresenters.Contains(mvpPresenter))
            {
                this.registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        /// <summary>
        /// Un-Register insatance model for MVP presenter.
        /// </summary>
        /// <param name="mvpPresenter">Mvp Presenter object.</param>
        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Remove does nothing for a presenter that is not in the list, but the count check
            // still runs afterwards.
            this.registeredMvpPresenters.Remove(mvpPresenter);
            if (this.registeredMvpPresenters.Count == 0)
            {
                // Once the list is empty the shared instance is dropped, so the next GetInstance
                // builds a new model that reloads preferences and discards unsaved edits.
                instance = null;
            }
        }

        /// <summary>
        /// Gets File Name.
        /// </summary>
        /// <param name="forPreferences">For Preferences.</param>
        /// <returns>File Name</returns>
        public string GetFileName(bool forPreferences)
        {
            StringBuilder validBuilder = new StringBuilder();
            // Walking the DefaultView applies the ascending order column. Example: Job ID "J7"
            // order 1, identifiers "A_B" order 2 and wavelengths "1310" order 3 give
            // "J7_A_B_1310_", trimmed to "J7_A_B_1310".
            DataView dataView = this.FileNameComponentTable.Value.DefaultView;
            string subvalue;
            foreach (DataRowView rowNext in dataView)
            {
                subvalue = this.getSubStringOfFileName(rowNext, forPreferences);
                if (!string.IsNullOrEmpty(subvalue))
                {
                    validBuilder.Append(subvalue);
                }
            }

            // Characters matching Constants.FILENAME_INVALID_CHARACTERS are replaced with a space.
            Regex rgx = new Regex(Constants.FILENAME_INVALID_CHARACTERS);
            string value = rgx.Replace(validBuilder.ToString(), " ");
            // Only underscores are trimmed from the ends, which removes the separator left after
            // the last part; spaces produced by the replacement stay.
            value = value.Trim(new char[] { '_' });
            return value;
        }

        /// <summary>
        /// Gets Identifier Names.
        /// </summary>
        /// <param name="separator">Separator.</param>
        /// <returns>Identifier Name</returns>
        public string GetIdentifierNames(string separator)
        {
            // Each included identifier is added with the separator in front. Example: values "A"
            // and "B" with "_" build "_A_B", which the final trim turns into "A_B"; an empty list
            // gives an empty string.
            List<PreferenceIdentifiers> currentIdentifiers = this.PreferenceIdentifiers.Value;
            string returnIdentifier = string.Empty;
            foreach (PreferenceIdentifiers preferenceIdentifier in currentIdentifiers)
            {
                if (preferenceIdentifier.AutoIncrement)
                {
                    // An auto-increment identifier is always included, with RangeValue appended as
                    // text, so value "Fiber" with RangeValue 3 gives "Fiber3".
                    returnIdentifier = string.Format("{0}{1}{2}", returnIdentifier, separator, preferenceIdentifier.IdentifierValue + preferenceIdentifier.RangeValue);
                }
                else
                {
                    // A non-incrementing identifier whose value is empty or only spaces is left
                    // out.
                    if (!string.IsNullOrEmpty(preferenceIdentifier.IdentifierValue.Trim()))
                    {
                        returnIdentifier = string.Format("{0}{1}{2}", returnIdentifier, separator, preferenceIdentifier.IdentifierValue);
                    }
                }
            }

            // A single non-overlapping Replace pass, so "__" becomes "_", while three separators
            // in a row become two.
            returnIdentifier = returnIdentifier.Replace(separator + separator, separator); // Case: When identifier value is not provided.
            returnIdentifier = returnIdentifier.Replace(separator + " " + separator, separator); // Case: When identifier value is not provided.
            // Trim removes every leading and trailing character that occurs in the separator.
            return returnIdentifier.Trim(separator.ToCharArray());
        }

        /// <summary>
        /// Get Wave lengths For Preferences.
        /// </summary>
        /// <returns>Wavelength</returns>
        internal string GetWavelengthsForPreferences()
        {
            string returnWavelenth = string.Empty;
            string returnPowerWavelength = string.Empty;
            TestParametersModel testParametersModel = TestParametersModel.GetInstance(this.workContext);
            testParametersModel.RegisterMvpPresenter(null);
            testParametersModel.UnRegisterMvpPresenter(null);
            // Power meter wavelengths are read only when the plug manager service is registered, a
            // power meter plug exists and it provides an instrument info service.
            if (this.workContext.Services.IsRegistered<IPlugManagerService>())
            {
                IPlugManagerService model = this.workContext.Services.GetService<IPlugManagerService>();
                if (model.PowerMeterPlug != null)
                {
                    IPlugService service = model.PowerMeterPlug;
                    IInstrumentInfoService infoService = service.PlugServiceProvider.GetService<IInstrumentInfoService>();
                    if (infoService != null)
                    {
                        List<string> wavelenghts = infoService.SelectedWavelengths;
                        if (wavelenghts.Count > 0)
                        {
                            foreach (string powerWavelength in wavelenghts)
                            {
                                // Builds "+1310+1550" from 1310 and 1550, then the trim below
                                // removes the leading plus, giving "1310+1550".
                                returnPowerWavelength = string.Format("{0}+{1}", returnPowerWavelength, powerWavelength);
                            }

                            returnPowerWavelength = returnPowerWavelength.Trim(new char[] { '+' });
                        }
                    }
                }
            }

            // TrimEnd removes any trailing 'n', 'm' and space characters, so "1550 nm" becomes
            // "1550".
            returnWavelenth = testParametersModel.OlmWavelength.Value.TrimEnd(new char[] { 'n', 'm', ' ' });
            // The OLM and power meter parts are joined with an underscore and the ends trimmed, so
            // "1550_1310+1550" stays as is while "1550_" becomes "1550" when no power meter
            // wavelength exists.
            returnWavelenth = string.Format("{0}_{1}", returnWavelenth, returnPowerWavelength);
            returnWavelenth = returnWavelenth.Trim(new char[] { '_', ' ' });
            return returnWavelenth;
        }

        /// <summary>
        /// Get Wave lengths.
        /// </summary>
        /// <returns>Wavelength</returns>
        internal string GetWavelengths()
        {
            string returnWavelenth = string.Empty;
            string returnPowerWavelength = string.Empty;
            TestParametersModel testParametersModel = TestParametersModel.GetInstance(this.workContext);
            testParametersModel.RegisterMvpPresenter(null);
            testParametersModel.UnRegisterMvpPresenter(null);
            // In addition to the checks in GetWavelengthsForPreferences, power meter wavelengths
            // are included only when the measure model holds a non-empty PMMeasurement.
            if (this.workContext.Services.IsRegistered<IPlugManagerService>() && this.workContext.Services.GetService<MeasureModel>().PMMeasurement != null && this.workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0)
            {
                IPlugManagerService model = this.workContext.Services.GetService<IPlugManagerService>();
                if (model.PowerMeterPlug != null)
                {
                    IPlugService service = model.PowerMeterPlug;
                    IInstrumentInfoService infoService = service.PlugServiceProvider.GetService<IInstrumentInfoService>();
                    if (infoService != null)
                    {
                        List<string> wavelenghts = infoService.SelectedWavelengths;
                        if (wavelenghts.Count > 0)
                        {
                            foreach (string powerWavelength in wavelenghts)
                            {
                                returnPowerWavelength = string.Format("{0}+{1}", returnPowerWavelength, powerWavelength);
                            }

                            returnPowerWavelength = returnPowerWavelength.Trim(new char[] { '+' });
                        }
                    }
                }
            }

            OlmMeasurement pmMeasurementValue = this.workContext.Services.GetService<MeasureModel>().OLMMeasurement;
            // OLM wavelengths are included only when the OLM measurement lists used wavelengths
            // and the file manager's FileSavedForPM is false.
            if (pmMeasurementValue != null && pmMeasurementValue.WavelengthsUsed != null && pmMeasurementValue.WavelengthsUsed.Length > 0 && !workContext.Services.GetService<FileManager>().FileSavedForPM)
            {
                // A measurement that is not completed takes the instrument manager's completed
                // wavelengths; a completed one takes the measurement's WavelengthsUsed.
                if (pmMeasurementValue.CompletionStatus != CompletionStatus.Completed)
                {
                    foreach (double wavelength in this.workContext.Services.GetService<IInstrumentManager>().WavelengthsCompleted)
                    {
                        if (string.IsNullOrEmpty(returnWavelenth))
                        {
                            returnWavelenth = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);
                        }
                        else
                        {
                            // Each further formatted wavelength is joined with " + ", unlike the
                            // plain "+" between the power meter wavelengths.
                            returnWavelenth = string.Format("{0} + {1}", returnWavelenth, OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength));
                        }
                    }
                }
                else
                {
                    foreach (double wavelength in pmMeasurementValue.WavelengthsUsed)
                    {
                        if (string.IsNullOrEmpty(returnWavelenth))
                        {
                            returnWavelenth = OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength);
                        }
                        else
                        {
                            returnWavelenth = string.Format("{0} + {1}", returnWavelenth, OtdrFormatter.CurrentFormatter.FormatWavelength(wavelength));
                        }
                    }
                }
            }

            // As in GetWavelengthsForPreferences, the two parts are joined by an underscore and
            // underscores and spaces are trimmed from the ends, so an empty side leaves no
            // separator.
            returnWavelenth = string.Format("{0}_{1}", returnWavelenth, returnPowerWavelength);
            returnWavelenth = returnWavelenth.Trim(new char[] { '_', ' ' });
            return returnWavelenth;
        }
        #endregion All Methods               

        #region All Enhancement Properties
        /// <summary>
        /// Gets or sets Enable Report SOR(Data From Model).
        /// </summary>
        public VariableDataElement<bool> EnableExportSOR
        {
            get { return this.enableExportSOR; }
            set { this.enableExportSOR = value; }
        }

        /// <summary>
        /// Gets or sets enableOtdrGraphic(Data From Model).
        /// </summary>
        public VariableDataElement<bool> EnableOtdrGraphic
        {
            get { return this.enableOtdrGraphic; }
            set { this.enableOtdrGraphic = value; }
        }        
        #endregion All Enhancement Properies

        #region All Enhancement Functions
        /// <summary>
        /// Sets Export SOR.
        /// </summary>
        private void setExportSOR()
        {
            // Called from setPreferenceGeneral after setSaveFilePath and setEnableFile, once
            // createExportSOR has created the element.
            this.enableExportSOR.Value = this.preferenceAppModel.EnableExportSOR;
        }               

        /// <summary>
        /// Set OTDR Graphic.
        /// </summary>
        private void setOtdrGraphic()
        {
            // Called last in setPreferenceGeneral, once createOtdrGraphic has created the element.
            this.enableOtdrGraphic.Value = this.preferenceAppModel.EnableOtdrGraphic;
        }
        #endregion All Enhancement Functions
    }
}
