/*
 * Keeps the user's job details, file-naming options, feature flags and custom identifier values,
 * loading them from the application settings, saving them back, and copying them into the first
 * measurement of the application model's data. SetData runs the load. The text fields are read
 * first and pushed to the measurement. The identifiers then come either from the stored identifier
 * XML, merged with the application model's current identifier definitions, or from those
 * definitions alone when no XML is stored. SavePreferenceSetup writes every setting, serialises
 * the identifier list to XML in the element layout the loader reads, and refreshes the
 * measurement. The identifier list and a case-insensitive name table are the shared state the
 * measurement-filling methods read; the table exists only after an XML load.
 */
using Convert = System.Convert;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Application.Historical;
using Ralsanex.Kernos.Application.OpticalLayer.StepCharacterization;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument.Application;
using Ralsanex.Kernos.Instrument.Application.OpticalLayer.ContinuousWavelength;
using Ralsanex.Kernos.Instrument.Application.Trace;
using Ralsanex.Kernos.Instrument.Application.UserInterface;
using Ralsanex.Kernos.Instrument.Foundation;
using Ralsanex.Kernos.Instrument.Foundation.Results;
using Ralsanex.Kernos.Measurement;
using Ralsanex.Kernos.MultiParameterData;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Kernos.Data;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{ 
    public class OlmAppPreferenceModel : IAppPreferenceModel
    {
        /// <summary>
        /// Spaces in an identifier value are stored as this character in the XML and turned back
        /// into spaces on load, so a value that itself contains this character comes back with a
        /// space in its place.
        /// </summary>
        private const String REPLACEMENT_PIPE = "|";
        /// <summary>
        /// Carriage-return/line-feed pairs are stripped from the job text fields both when reading
        /// and when writing the settings, which keeps each field on one line.
        /// </summary>
        private const String NEW_LINE = "\r\n";

        private String jobId;
        private String company;
        private String customer;
        private String operatorValue;
        private String comments;
        private Unit distanceUnit;
        private String fileSavePath;
        /// <summary>
        /// The order and visibility values for the file-name parts are only stored and restored
        /// here; nothing in this class checks their range.
        /// </summary>
        private int jobIdOrder;
        private bool jobIdVisible;
        private int identifiersOrder;
        private bool identifiersVisible;
        private int wavelengthsOrder;
        private bool wavelengthsVisible;
        private bool enableFileFunctionality;
        private bool enableReportSaving;
        private bool enableSoundNotifications; 
        /// <summary>
        /// Working identifier list; the load paths replace it as a whole with a new list, and the
        /// save path serialises it and matches measurement entries against it. It stays null until
        /// a load path or the property setter assigns it.
        /// </summary>
        private List<PreferenceIdentifiers> preferenceIdentifiers;
        /// <summary>
        /// Resolved once from the work context's services; supplies the identifier definitions, the
        /// measurement data and the fallback save folder.
        /// </summary>
        private IAppModel appModel;
        /// <summary>
        /// Name-to-identifier table, case-insensitive, created anew by each XML load and null
        /// before the first one; after a load it holds the merged entries, plus any saved entries
        /// with no matching definition in the application model.
        /// </summary>
        private Hashtable hashtblPreferenceIdentifier;
        /// <summary>
        /// Read and written with the other flags, and exposed through the EnableExportSOR and
        /// EnableOtdrGraphic properties at the end of the class.
        /// </summary>
        private bool enableExportSOR;
        private bool enableOtdrGraphic;

        public OlmAppPreferenceModel(IWorkContext workContext)
        {
            // The work context must already provide IAppModel; later loads and saves dereference
            // appModel without a check.
            appModel = workContext.Services.GetService<IAppModel>();
            
            // An empty save-folder setting gets a default under the user's Personal folder; this
            // changes the setting in memory only, since no Save call follows here.
            if (String.IsNullOrEmpty(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileSavePath ))
            {
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileSavePath = Path.Combine( System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) , "iOLM");
            }
        }

        #region IAppPreferenceModel Properties
        public bool EnableFile
        {
            set { enableFileFunctionality = value; }
            get { return enableFileFunctionality; }
        }
        
        public int JobIdOrder
        {
            set { jobIdOrder = value; }
            get { return jobIdOrder; }
        }
        public bool JobIDVisible
        {
            set { jobIdVisible = value; }
            get { return jobIdVisible; }
        }
        public int IdentifiersOrder
        {
            set { identifiersOrder = value; }
            get { return identifiersOrder; }
        }
        public bool IdentifiersVisible
        {
            set { identifiersVisible = value; }
            get { return identifiersVisible; }
        }
        public int WavelengthsOrder
        {
            set { wavelengthsOrder = value; }
            get { return wavelengthsOrder; }
        }
        
        public bool WavelengthsVisible
        {
            set { wavelengthsVisible = value; }
            get { return wavelengthsVisible; }
        }
        
        /// <summary>
        /// Filled by loadPreferenceData from the setting, or from the application model's data path
        /// when the setting is empty, and written back unchanged by savePreferences.
        /// </summary>
        public String FileSavePath
        {
            set { fileSavePath = value; }
            get { return fileSavePath; }
        }
        
        public bool EnableReportSaving
        {
            set { enableReportSaving = value; }
            get { return enableReportSaving; }
        }
        public bool EnableSoundNotifications
        {
            set { enableSoundNotifications = value; }
            get { return enableSoundNotifications; }
        }
        public String JobId
        {
            set { jobId = value; }
            get { return jobId; }
        }

        public String Company
        {
            set { company = value; }
            get { return company; }
        }

        public String Customer
        {
            set { customer = value; }
            get { return customer; }
        }

        public String Operator
        {
            set { operatorValue = value; }
            get { return operatorValue; }
        }

        public String Comments
        {
            set { comments = value; }
            get { return comments; }
        }

        /// <summary>
        /// Replaced wholesale by each load; createPreferenceIdentifierXML and the instance matching
        /// methods iterate it, so setting it to null makes saving the identifiers return false.
        /// </summary>
        public List<PreferenceIdentifiers> PreferenceIdentifiers
        {
            set { preferenceIdentifiers = value; }
            get { return preferenceIdentifiers; }
        }

        public Unit DistanceUnit
        {
            set { distanceUnit = value; }
            get { return distanceUnit; }
        }

        #endregion

        #region IAppPreferenceModel Methods
        public String GetPreferenceSetupPath()
        {
            // Builds the folder path on each call from the local application data folder and a
            // fixed relative path that ends in a separator; nothing here creates the folder.
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "DORLEREX\\OLM\\");
        }

        public void SetData()
        {
            // Saving calls Replace on JobId, Company, Customer, Operator and Comments, so if
            // neither this load nor the property setters have filled them, the save returns false.
            loadPreferenceData();
        }

        public bool SavePreferenceSetup()
        {
            bool bRtnValue = false;

            // The catch only rethrows, so the result is whatever savePreferences returns;
            // savePreferences catches its own exceptions, so none reach here from it.
            try
            {
                if (savePreferences())
                { bRtnValue = true; }
            }
            catch
            {
                bRtnValue = false;
                throw;
            }

            return bRtnValue;
        }
        #endregion

        #region loadPreference Methods
        private void loadPreferenceData()
        {
            // A setting value that is not a string makes the cast fail, and a null one makes
            // Replace throw; neither is caught on the load path, so the exception leaves SetData.
            jobId = ((String)Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default["JobId"]).Replace(NEW_LINE, string.Empty);
            company = ((String)Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default["Company"]).Replace(NEW_LINE, string.Empty);
            customer = ((String)Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default["Customer"]).Replace(NEW_LINE, string.Empty);
            operatorValue = ((String)Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default["Operator"]).Replace(NEW_LINE, string.Empty);
            // Comments also loses the escaped text backslash-r-backslash-n, which the save path
            // does not strip, so such text in a saved comment disappears on the next load.
            comments = ((String)Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default["Comments"]).Replace(NEW_LINE, string.Empty).Replace("\\r\\n", string.Empty);

            // Copies the freshly read text into the first measurement before any identifier work;
            // OlmMeasures must hold at least one measure or the index throws.
            setIdentificationInfoToMeasure(appModel.OlmData);

            // The as-cast gives null both when nothing is stored and when the stored value has
            // another type, and either case falls back to the application model's definitions
            // alone.
            XmlDocument doc = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default["PreferenceCustomIDList"] as XmlDocument;

            if (doc != null)
            {
                // The stored document is reparsed into a fresh instance with no resolver, so
                // external entities in the saved XML are not fetched. The settings object itself
                // is never used as the working document. The indentation the setting is stored with
                // (Mono hands it back) is no part of it, and no name of an identifier's field.
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.PreserveWhitespace = false;
                // LoadXml throws on malformed stored XML, and nothing on the load path catches it.
                xmlDoc.LoadXml(doc.InnerXml);

                // loadPreferenceXml does nothing when the root element is not
                // PreferenceCustomIDList; the identifier list and the measurement's identifier
                // list then stay as they were.
                if (xmlDoc != null)
                {
                    loadPreferenceXml(xmlDoc);
                }
            }
            else
            {
                loadDefaultPreferenceIdentifiers();
            }
            DistanceUnit = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.DistanceUnit;

            // The constructor fills an empty setting with a default, so this fallback matters only
            // when the setting is empty again by the time of loading.
            if (String.IsNullOrEmpty(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileSavePath))
            {
                FileSavePath = appModel.GetDataPathForPreferences();
            }
            else
            {
                FileSavePath = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileSavePath;
            }

            // The flags and the file-name order and visibility values go straight into the backing
            // fields; savePreferences writes the same fields to the same setting names, so a load
            // followed by a save leaves them unchanged.
            enableFileFunctionality = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableFileFunctionality;
            enableExportSOR = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableExportSOR;
            enableReportSaving = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableReportSaving;
            enableSoundNotifications = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableSoundNotifications;
            jobIdOrder = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_JobId_Order;
            jobIdVisible = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_JobId_Visible;
            identifiersOrder = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_Identifiers_Order;
            identifiersVisible = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_Identifiers_Visible;
            wavelengthsOrder = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_Wavelengths_Order;
            wavelengthsVisible = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_Wavelengths_Visible;
            enableOtdrGraphic = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic;
        }

        /// <summary>
        /// Added default values of identifiers by Client
        /// </summary>
        private void loadDefaultPreferenceIdentifiers()
        {
            // Used when no identifier XML is stored. Every definition except the one named as the
            // default identifier (compared case-insensitively) becomes an identifier with an empty
            // value and the definition's counter settings. The measurement's identifier list is
            // then rebuilt from them.
            List<CustomIdentifier> customIdentifiers = appModel.CustomIdentifiers;
            List<PreferenceIdentifiers> preferenceIdentifiers = new List<PreferenceIdentifiers>();

            // When the application model has no definitions nothing changes: the identifier list
            // keeps its earlier value and the measurement's identifier list is not touched.
            if (customIdentifiers != null)
            {
                foreach (CustomIdentifier idfier in customIdentifiers)
                {
                    if (String.Compare(idfier.IdentifierName, Constants.PREFERENCE_IDENTIFIER_DEFAULT, true) != 0)
                    {
                        PreferenceIdentifiers identifier = new PreferenceIdentifiers();

                        // Names are trimmed on this path only; populatePreferenceIdentifiers
                        // copies them as they are, so a definition name with surrounding spaces
                        // ends up differently on the two paths.
                        identifier.IdentifierName = idfier.IdentifierName.Trim();
                        identifier.IdentifierValue = String.Empty;
                        identifier.AutoIncrement = idfier.AutoIncrement;
                        identifier.Start = idfier.Start;
                        identifier.Stop = idfier.Stop;
                        identifier.Step = idfier.Step;

                        // Both branches leave RangeValue equal to Start: a definition starting at
                        // 5 begins its counter at 5, and -1 means no counter.
                        if (identifier.Start != -1)
                            identifier.RangeValue = identifier.Start;
                        else
                            identifier.RangeValue = -1;

                        preferenceIdentifiers.Add(identifier);
                    }
                }

                this.PreferenceIdentifiers = preferenceIdentifiers;
                // This path never builds hashtblPreferenceIdentifier, so the measurement is filled
                // straight from the list rather than through the table.
                filldefaultCustomIDList(appModel.OlmData);
            }
        }

        #region create preferences identifiers
        /// <summary>
        /// Load XML document to set properties of identifier
        /// </summary>
        /// <param name="doc">XML document</param>
        private void loadPreferenceXml(XmlDocument doc)
        {
            // SelectSingleNode with a bare name looks for that element directly under the
            // document, so it matches only when PreferenceCustomIDList is the root element, as
            // createXML writes it.
            XmlNode preferenceXml = doc.SelectSingleNode("PreferenceCustomIDList");

            if (preferenceXml != null)
            {
                this.loadPreferenceIdentifiers(preferenceXml);
            }
        }

        /// <summary>
        /// Load custom identifiers in hashtable
        /// </summary>
        /// <param name="xmlNode">Identifier node</param>
        private void loadPreferenceIdentifiers(XmlNode xmlNode)
        {
            // Each child of the root becomes one identifier, filled from its child elements by
            // name; unrecognised element names are skipped, and a field with no element keeps
            // whatever a new PreferenceIdentifiers holds.
            PreferenceIdentifiers preferenceIdentifier = null;            
            XmlNodeList identifierNodes = xmlNode.ChildNodes;
            string startValue = String.Empty;
            // A new case-insensitive table per load, so entries from an earlier load never carry
            // over, and the ToUpper keys used elsewhere match names written in any case.
            hashtblPreferenceIdentifier = CollectionsUtil.CreateCaseInsensitiveHashtable();
            hashtblPreferenceIdentifier.Clear();

            if (identifierNodes != null)
            {
                foreach (XmlNode identifierNode in identifierNodes)
                {
                    preferenceIdentifier = new PreferenceIdentifiers();

                    foreach (XmlNode node in identifierNode.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "Name":
                                {
                                    preferenceIdentifier.IdentifierName = (Convert.ToString(node.InnerText)).Trim();
                                    break;
                                }

                            case "Value":
                                {
                                    // Pipes written in place of spaces by
                                    // createPreferenceIdentifierXML are turned back into spaces.
                                    preferenceIdentifier.IdentifierValue = Convert.ToString(node.InnerText).Replace(REPLACEMENT_PIPE, " ");
                                    break;
                                }
                                
                            case "AutoIncrement":
                                {
                                    // Convert.ToBoolean accepts the True/False text written on
                                    // save; any other text throws FormatException, which is not
                                    // caught on the load path.
                                    preferenceIdentifier.AutoIncrement = Convert.ToBoolean(node.InnerText);
                                    break;
                                }

                            // The four increment fields share one rule: empty text means -1 (not
                            // set), matching how the save path writes -1 as empty text, and
                            // non-numeric text makes Convert.ToInt32 throw.
                            case "IncrementStart":
                                {
                                    startValue = Convert.ToString(node.InnerText).Trim();

                                    if (!String.IsNullOrEmpty(startValue))
                                        preferenceIdentifier.Start = Convert.ToInt32(startValue);
                                    else
                                        preferenceIdentifier.Start = (-1);

                                    break;
                                }

                            case "IncrementStop":
                                {
                                    startValue = Convert.ToString(node.InnerText).Trim();

                                    if (!String.IsNullOrEmpty(startValue))
                                        preferenceIdentifier.Stop = Convert.ToInt32(startValue);
                                    else
                                        preferenceIdentifier.Stop = (-1);

                                    break;
                                }

                            case "IncrementStep":
                                {
                                    startValue = Convert.ToString(node.InnerText).Trim();

                                    if (!String.IsNullOrEmpty(startValue))
                                        preferenceIdentifier.Step = Convert.ToInt32(startValue);
                                    else
                                        preferenceIdentifier.Step = (-1);

                                    break;
                                }

                            case "IncrementRange":
                                {
                                    startValue = Convert.ToString(node.InnerText).Trim();

                                    if (!String.IsNullOrEmpty(startValue))
                                        preferenceIdentifier.RangeValue = Convert.ToInt32(startValue);
                                    else
                                        preferenceIdentifier.RangeValue = (-1);

                                    break;
                                }
                        }
                        // Called after every child element, not once per identifier. The table key
                        // is whatever IdentifierName holds after the first child, so Name must
                        // come first, as the save path writes it. The stored object is the same
                        // instance the later children keep filling, so the entry ends up complete.
                        loadpreferenceIdentifierHashTable(preferenceIdentifier.IdentifierName, preferenceIdentifier);
                    }
                }
                // Runs after the whole XML is read, so the merge sees every saved identifier.
                populatePreferenceIdentifiers();
            }
        }

        /// <summary>
        /// Load value in hashtable (IdentifierName as Key and Identifier as Value)
        /// </summary>
        /// <param name="identifierName">Identifier name</param>
        /// <param name="preferenceIdentifier">Identifier</param>
        private void loadpreferenceIdentifierHashTable(String identifierName, PreferenceIdentifiers preferenceIdentifier)
        {
            // Existing keys, compared case-insensitively, are left alone, so for a repeated name
            // only the first identifier is kept; a null name makes ContainsKey throw
            // ArgumentNullException.
            if (hashtblPreferenceIdentifier != null && !hashtblPreferenceIdentifier.ContainsKey(identifierName) )
            {
                hashtblPreferenceIdentifier.Add(identifierName, preferenceIdentifier);
            }
        }

        /// <summary>
        /// Create new identifiers list from Identifiers method and merging values from existing identifier XML file
        /// </summary>
        private void populatePreferenceIdentifiers()
        {
            // Merges the saved identifiers with the application model's current definitions. The
            // definitions decide which identifiers exist, their order and their counter settings,
            // while the saved XML supplies each one's text value and counter position.
            List<CustomIdentifier> customIdentifiers = appModel.CustomIdentifiers;
            List<PreferenceIdentifiers> preferenceIdentifiers = new List<PreferenceIdentifiers>();
            PreferenceIdentifiers identifier;
            String idfierName = String.Empty;
            int rangeValue = (-1);

            // With no definitions nothing is merged, and the identifier list, the table's saved
            // entries and the measurement stay as they were.
            if (customIdentifiers != null)
            {
                // Sorts the application model's own list in place, using CustomIdentifier's
                // comparison, so the identifier list and the XML written from it follow that
                // order.
                customIdentifiers.Sort();

                foreach (CustomIdentifier idfier in customIdentifiers)
                {
                    if (String.Compare(idfier.IdentifierName, Constants.PREFERENCE_IDENTIFIER_DEFAULT, true) != 0)
                    {
                        identifier = new PreferenceIdentifiers();

                        idfierName = idfier.IdentifierName;
                        identifier.IdentifierName = idfierName;

                        identifier.AutoIncrement = idfier.AutoIncrement;
                        identifier.Start = idfier.Start;
                        identifier.Stop = idfier.Stop;
                        identifier.Step = idfier.Step;


                        // The table is case-insensitive, so the ToUpper key finds a saved entry
                        // written in any case.
                        if (hashtblPreferenceIdentifier.ContainsKey(idfierName.ToUpper()))
                        {
                            PreferenceIdentifiers idfierValue = (PreferenceIdentifiers)hashtblPreferenceIdentifier[idfierName.ToUpper()];
                            identifier.IdentifierValue = idfierValue.IdentifierValue;

                            // With auto-increment on, the saved counter is kept if it still lies
                            // between Start and Stop and is otherwise reset to Start; with it off,
                            // all counter fields become -1, which the save path writes as empty
                            // text.
                            if (idfier.AutoIncrement)    //Auto incearement checkbox is checked
                            {
                                rangeValue = getIdentifierRangeValue(idfier, idfierValue.RangeValue);
                            }
                            else
                            {
                                identifier.Start = -1;
                                identifier.Stop = -1;
                                identifier.Step = -1;
                                rangeValue = -1;
                            }
                            identifier.RangeValue = rangeValue;

                        }
                        else
                        {
                            identifier.IdentifierValue = String.Empty;
                            // A definition with no saved entry starts with an empty value and its
                            // counter at Start, for example 1 when the definition starts at 1, or
                            // -1 meaning no counter.
                            identifier.RangeValue = idfier.Start;
                        }

                        // The measurement's identifiers are filled from the table: it holds each one as merged here.
                        hashtblPreferenceIdentifier[idfierName] = identifier;
                        preferenceIdentifiers.Add(identifier);
                    }
                }

                this.PreferenceIdentifiers = preferenceIdentifiers;
                // The static overload is used because it reads the table, which at this point
                // holds the merged entries plus any saved entries without a matching definition.
                setIdentificationConfigInfoToMeasure(appModel.OlmData, hashtblPreferenceIdentifier);
            }
        }

        /// <summary>
        /// Get identifier value range 
        /// </summary>
        /// <param name="customidentifier">Identifier</param>
        /// <param name="rangeValue">Value of range</param>
        /// <returns>Value of range</returns>
        private static int getIdentifierRangeValue(CustomIdentifier customidentifier, int rangeValue)
        {
            // Keeps rangeValue when it lies in the closed span between Start and Stop, counting
            // down when Start is above Stop, and otherwise returns Start. Start 10, Stop 1 keeps a
            // saved 4 but turns 12 into 10; Start 1, Stop 20 turns 25 into 1; a saved -1 with
            // Start 1 becomes 1. When Start equals Stop, any other value becomes Start.
            if (Convert.ToInt32(customidentifier.Start) > Convert.ToInt32(customidentifier.Stop)) //Range value is between Start and Stop both inclusive
            {
                if (rangeValue < customidentifier.Stop || rangeValue > customidentifier.Start)
                    rangeValue = customidentifier.Start;
            }
            else //Range value is between Start and Stop both inclusive
            {
                if (rangeValue < customidentifier.Start || rangeValue > customidentifier.Stop)
                    rangeValue = customidentifier.Start;
            }

            return rangeValue;
        }

        #endregion
        #endregion

        #region savePreference Methods
        private bool savePreferences()
        {
            try
            {
                // Text fields are written with line breaks stripped; a null field makes Replace
                // throw before Save is called, and the method returns false.
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.JobId = JobId.Replace(NEW_LINE, string.Empty);
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.Company = Company.Replace(NEW_LINE, string.Empty);
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.Customer = Customer.Replace(NEW_LINE, string.Empty);
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.Operator = Operator.Replace(NEW_LINE, string.Empty);
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.Comments = Comments.Replace(NEW_LINE, string.Empty);
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.DistanceUnit = DistanceUnit;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileSavePath = FileSavePath;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_JobId_Order = jobIdOrder;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_JobId_Visible = jobIdVisible;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_Identifiers_Order = identifiersOrder;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_Identifiers_Visible = identifiersVisible;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_Wavelengths_Order = wavelengthsOrder;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.FileName_Wavelengths_Visible = wavelengthsVisible;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableFileFunctionality = enableFileFunctionality;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableExportSOR = enableExportSOR;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableReportSaving = enableReportSaving;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableSoundNotifications = enableSoundNotifications;
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic = enableOtdrGraphic;

                // Writes the scalar settings now, so they stay saved even if writing the
                // identifiers below fails and the method returns false.
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.Save();                    

                // Pushes the saved text fields into the first measurement after the settings are
                // written.
                setIdentificationInfoToMeasure(appModel.OlmData);
                
                //To save identifier data into preferences file.
                bool identifiersSaved = SavePreferenceIdentifier();

                // This instance overload matches by the in-memory list. The static overload used
                // during load matches through the table built from the saved XML and the merged list.
                this.setIdentificationConfigInfoToMeasure(appModel.OlmData);
                // The result reflects only the identifier save: the scalar settings are already
                // saved by this point, and the measurement is refreshed whether or not the
                // identifiers were written.
                return identifiersSaved;
            }
            catch
            {
                // Any exception, including a null text field or a failing Save, becomes false;
                // settings assigned before the failure keep their new values in memory.
                return false;
            }
        }
        /// <summary>
        /// To save identifier data into file.
        /// </summary>
        /// <returns>True when the identifiers were saved.</returns>
        public bool SavePreferenceIdentifier()
        {
            // Can be called on its own to write only the identifiers. createXML runs before the
            // assignment, so when it throws, the setting keeps its previous document and false is
            // returned.
            try
            {
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.PreferenceCustomIDList = createXML();
                Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.Save();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// To create XML document to save preference data
        /// </summary>
        /// <returns>Xml document</returns>
        private XmlDocument createXML()
        {
            // The document gets a UTF-8 declaration followed by the PreferenceCustomIDList root
            // that loadPreferenceXml looks for.
            XmlDocument xmlpreferencesDoc = new XmlDocument();
            xmlpreferencesDoc.PreserveWhitespace = true;
            XmlNode xmlNode = xmlpreferencesDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlpreferencesDoc.AppendChild(xmlNode);

            // A false result means the identifier loop threw; turning it into an exception stops
            // SavePreferenceIdentifier from storing a partly built document.
            if (!createPreferenceIdentifierXML(xmlpreferencesDoc))
                throw new InvalidOperationException("Preference identifiers could not be written.");

            return xmlpreferencesDoc;
        }


        /// <summary>
        /// To create XML file for Preference identifiers
        /// </summary>
        /// <param name="xmlpreferencesDoc">XML document</param>
        private bool createPreferenceIdentifierXML(XmlDocument xmlpreferencesDoc)
        {
            // Writes one CustomIDConfiguration per identifier, in list order, with Name first and
            // then Value, AutoIncrement and the four increment fields, the order
            // loadPreferenceIdentifiers relies on for its table key. Any exception, such as a null
            // name or value, yields false.
            String node = String.Empty;

            try
            {
                XmlNode preferenceNode = xmlpreferencesDoc.CreateElement("PreferenceCustomIDList");
                xmlpreferencesDoc.AppendChild(preferenceNode);

                // If the list is null this throws, and the catch turns it into false, so the
                // document is not used.
                foreach (PreferenceIdentifiers preferenceIdentifier in this.PreferenceIdentifiers)
                {
                    XmlNode identifierNode = xmlpreferencesDoc.CreateElement("CustomIDConfiguration");
                    preferenceNode.AppendChild(identifierNode);

                    //Create name and value node
                    XmlNode nameNode = xmlpreferencesDoc.CreateElement("Name");
                    nameNode.AppendChild(xmlpreferencesDoc.CreateTextNode(preferenceIdentifier.IdentifierName.Trim()));
                    identifierNode.AppendChild(nameNode);

                    XmlNode valueNode = xmlpreferencesDoc.CreateElement("Value");
                    // Spaces become pipes here and the loader turns pipes back into spaces, so a
                    // value like "Span A 2" is stored as "Span|A|2".
                    String idfierValue = preferenceIdentifier.IdentifierValue.Replace(" ", REPLACEMENT_PIPE);
                    valueNode.AppendChild(xmlpreferencesDoc.CreateTextNode(idfierValue));
                    identifierNode.AppendChild(valueNode);

                    XmlNode incrementNode = xmlpreferencesDoc.CreateElement("AutoIncrement");
                    // bool.ToString gives True or False, which Convert.ToBoolean reads back on
                    // load.
                    incrementNode.AppendChild(xmlpreferencesDoc.CreateTextNode(preferenceIdentifier.AutoIncrement.ToString()));
                    identifierNode.AppendChild(incrementNode);

                    XmlNode incStartNode = xmlpreferencesDoc.CreateElement("IncrementStart");

                    // -1 means not set and is written as empty text; the loader maps empty text
                    // back to -1, so Start -1 round-trips while Start 0 is written as 0.
                    if (preferenceIdentifier.Start == -1)
                    {
                        node = String.Empty;
                    }
                    else
                    {
                        node = (preferenceIdentifier.Start).ToString();
                    }
                    incStartNode.AppendChild(xmlpreferencesDoc.CreateTextNode(node.Trim()));
                    identifierNode.AppendChild(incStartNode);

                    XmlNode incStopNode = xmlpreferencesDoc.CreateElement("IncrementStop");

                    if (preferenceIdentifier.Stop == -1)
                    {
                        node = String.Empty;
                    }
                    else
                    {
                        node = (preferenceIdentifier.Stop).ToString();
                    }
                    incStopNode.AppendChild(xmlpreferencesDoc.CreateTextNode(node.Trim()));
                    identifierNode.AppendChild(incStopNode);

                    XmlNode incStepNode = xmlpreferencesDoc.CreateElement("IncrementStep");

                    if (preferenceIdentifier.Step == -1)
                    {
                        node = String.Empty;
                    }
                    else
                    {
                        node = (preferenceIdentifier.Step).ToString();
                    }
                    incStepNode.AppendChild(xmlpreferencesDoc.CreateTextNode(node.Trim()));
                    identifierNode.AppendChild(incStepNode);

                    XmlNode incRangeNode = xmlpreferencesDoc.CreateElement("IncrementRange");

                    // The counter position follows the same rule; populatePreferenceIdentifiers
                    // later checks it against Start and Stop when it is read back.
                    if (preferenceIdentifier.RangeValue == -1)
                    {
                        node = String.Empty;
                    }
                    else
                    {
                        node = (preferenceIdentifier.RangeValue).ToString();
                    }
                    incRangeNode.AppendChild(xmlpreferencesDoc.CreateTextNode(node.Trim()));
                    identifierNode.AppendChild(incRangeNode);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Copies the job text fields and the operator into the first measurement only, creating
        /// its JobInformation when absent; OlmMeasures must contain at least one measure, and null
        /// text fields are copied as null.
        /// </summary>
        private void setIdentificationInfoToMeasure(OlmData olmPreferenceData)
        {
            if (olmPreferenceData.OlmMeasures[0].JobInformation == null)
            {
                olmPreferenceData.OlmMeasures[0].JobInformation = new JobInformation();
            }
            olmPreferenceData.OlmMeasures[0].JobInformation.Id = JobId;
            olmPreferenceData.OlmMeasures[0].JobInformation.CompanyName = Company;
            olmPreferenceData.OlmMeasures[0].JobInformation.CustomerName = Customer;
            olmPreferenceData.OlmMeasures[0].JobInformation.Comment = Comments;
            olmPreferenceData.OlmMeasures[0].OperatorA = Operator;
        }

        /// <summary>
        /// Used on the load path: each configuration entry whose name is in the table gets the
        /// saved text value, without the counter, and the measurement's identifier list is then
        /// rebuilt from the configuration. When the configuration list is null, neither list is
        /// changed.
        /// </summary>
        private static void setIdentificationConfigInfoToMeasure(OlmData olmPreferenceData, Hashtable hashtblPreferenceIdentifier)
        {
            if (olmPreferenceData.OlmMeasures[0].CustomIDConfigurationList != null)
            {
                foreach (CustomIDConfiguration customID in olmPreferenceData.OlmMeasures[0].CustomIDConfigurationList)
                {
                    if (hashtblPreferenceIdentifier != null && hashtblPreferenceIdentifier.ContainsKey(customID.Name.ToUpper()))
                    {
                        PreferenceIdentifiers identifier = (PreferenceIdentifiers)hashtblPreferenceIdentifier[customID.Name.ToUpper()];

                        customID.Value = identifier.IdentifierValue;
                    }
                }

                fillCustomIDList(olmPreferenceData, hashtblPreferenceIdentifier);
            }
        }

        /// <summary>
        /// Used on the save path. Configuration entries are matched against the in-memory list by
        /// name, ignoring case and skipping the default-named identifier, and the first match wins.
        /// The existing identifier list entries are then updated in place rather than rebuilt. For
        /// n entries and m identifiers, the scan makes up to n×m comparisons.
        /// </summary>
        private void setIdentificationConfigInfoToMeasure(OlmData olmPreferenceData)
        {
            if (olmPreferenceData.OlmMeasures[0].CustomIDConfigurationList != null)
            {
                foreach (CustomIDConfiguration customID in olmPreferenceData.OlmMeasures[0].CustomIDConfigurationList)
                {
                    // A null identifier list throws here when the configuration list has entries;
                    // savePreferences catches it and returns false.
                    foreach (PreferenceIdentifiers identifier in this.PreferenceIdentifiers)
                    {
                        if (String.Compare(identifier.IdentifierName, Constants.PREFERENCE_IDENTIFIER_DEFAULT, true) != 0 &&
                                String.Compare(identifier.IdentifierName, customID.Name, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            customID.Value = identifier.IdentifierValue;
                            break;
                        }
                    }
                }

                this.fillCustomIDList(olmPreferenceData);
            }
        }

        /// <summary>
        /// Each entry's value is the saved text followed by its counter: text "Fiber" with
        /// RangeValue 7 gives "Fiber7", with -1 just "Fiber", and empty text with counter 3 gives
        /// "3". The configuration list is read without a null check; the only caller checks it
        /// first.
        /// </summary>
        private static void fillCustomIDList(OlmData olmPreferenceData, Hashtable hashtblPreferenceIdentifier)
        {
            // The list is cleared and then rebuilt from the configuration entries, keeping each
            // entry's Level. Entries with no identifier in the table get an empty value.
            if (olmPreferenceData.OlmMeasures[0].CustomIDList != null)
            {
                if (olmPreferenceData.OlmMeasures[0].CustomIDList.Count > 0)
                    olmPreferenceData.OlmMeasures[0].CustomIDList.Clear();

                foreach (CustomIDConfiguration customIDConfig in olmPreferenceData.OlmMeasures[0].CustomIDConfigurationList)
                {
                    CustomID customID = new CustomID();
                    customID.Name = customIDConfig.Name;
                    customID.Level = customIDConfig.Level;
                    customID.Value = String.Empty;

                    if (hashtblPreferenceIdentifier.ContainsKey(customIDConfig.Name.ToUpper()))
                    {
                        PreferenceIdentifiers identifier = (PreferenceIdentifiers)hashtblPreferenceIdentifier[customIDConfig.Name.ToUpper()];

                        if (identifier.RangeValue != (-1))
                        {
                            customID.Value = identifier.IdentifierValue + Convert.ToString(identifier.RangeValue);
                        }
                        else
                        {
                            customID.Value = identifier.IdentifierValue;
                        }
                    }
                    olmPreferenceData.OlmMeasures[0].CustomIDList.Add(customID);
                }
            }
        }

        /// <summary>
        /// Unlike the table-based overload, this keeps the list's entries and their order and only
        /// rewrites the value of entries that match an identifier, using the same text-plus-counter
        /// rule; unmatched entries keep their old value, and identifiers without an entry add none.
        /// </summary>
        private void fillCustomIDList(OlmData olmPreferenceData)
        {
            if (olmPreferenceData.OlmMeasures[0].CustomIDList != null)
            {
                
                foreach (CustomID customID in olmPreferenceData.OlmMeasures[0].CustomIDList)
                {
                    foreach (PreferenceIdentifiers identifier in this.PreferenceIdentifiers)
                    {
                        if (String.Compare(identifier.IdentifierName, Constants.PREFERENCE_IDENTIFIER_DEFAULT, true) != 0 &&
                                String.Compare(identifier.IdentifierName, customID.Name, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            String IdentifierValue = identifier.IdentifierValue;

                            if (identifier.RangeValue != (-1))
                            {
                                // Adding the int to the string appends its decimal digits, so
                                // "Span" and 12 give "Span12".
                                IdentifierValue = IdentifierValue + identifier.RangeValue;
                            }
                            customID.Value = IdentifierValue;
                            break;
                        }
                    }
                    
                }

            }
        }

        /// <summary>
        /// Fills the measurement's identifier list on the no-XML path. The list is cleared and gets
        /// one entry per identifier in list order, with Level counting 0, 1, 2 and a value holding
        /// only the counter's start. Identifiers A with Start 5 and B with Start -1 give A at Level
        /// 0 with value "5" and B at Level 1 with an empty value.
        /// </summary>
        private void filldefaultCustomIDList(OlmData olmPreferenceData)
        {
            if (olmPreferenceData.OlmMeasures[0].CustomIDList != null)
            {
                if (olmPreferenceData.OlmMeasures[0].CustomIDList.Count > 0)
                    olmPreferenceData.OlmMeasures[0].CustomIDList.Clear();
                int rangeValue = 0;

                foreach (PreferenceIdentifiers identifier in this.PreferenceIdentifiers)
                {
                    CustomID customID = new CustomID();
                    customID.Name = identifier.IdentifierName;
                    customID.Level = rangeValue++;
                    customID.Value = String.Empty;

                    if (identifier.Start != -1)
                    {
                        customID.Value = Convert.ToString(identifier.Start);
                    }
                    olmPreferenceData.OlmMeasures[0].CustomIDList.Add(customID);
                }
            }
        }
        /// <summary>
        /// Stored in the EnableExportSOR setting; a change here reaches the settings only through
        /// SavePreferenceSetup.
        /// </summary>
        public bool EnableExportSOR
        {
            set { enableExportSOR = value; }
            get { return enableExportSOR; }
        }
        /// <summary>
        /// Stored in the EnableOTDRGraphic setting; like the other flags, a change here reaches the
        /// settings only through SavePreferenceSetup.
        /// </summary>
        public bool EnableOtdrGraphic
        {
            set { enableOtdrGraphic = value; }
            get { return enableOtdrGraphic; }
        }
    }
}
