/*
 * Builds, edits and saves per-wavelength OTDR validation thresholds. For each wavelength it picks
 * values from the loaded test file, else from an XML template node, else from stored properties,
 * else from a built-in default collection. Both entry points, UpdateThresholds and
 * LoadThresholdFromXmlFile, fill a flat working collection. GetUpdateThresholdCollection then
 * derives ThresholdCollection from it, renaming or dropping loss items by file type, and
 * UpdateThresholdList groups the working items by wavelength into ThresholdsList. The testFile and
 * otdrNode fields are set by the entry points and read by later calls, so the template branch in
 * UpdateThresholds only applies after LoadThresholdFromXmlFile has stored a node.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Classes.Measurement;
using Ralsanex.FastReporter.OtdrPlug.OTDR;
using Ralsanex.Otdr;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    public class Thresholds
    {
        #region Private Members

        /// <summary>
        /// Created once per instance; supplies the default item collection, the stored
        /// ThresholdsList and the parsing of job validator settings from XML.
        /// </summary>
        private readonly OtdrProperties otdrProperties = OtdrProperties.CreateInstance();
        /// <summary>
        /// Last wavelength list passed to either entry point.
        /// </summary>
        private List<Wavelength> wavelengthsList;
        /// <summary>
        /// Set only by UpdateThresholds; when not null it is the first threshold source and also
        /// decides item renaming and the span flags.
        /// </summary>
        private ITestFile testFile;
        /// <summary>
        /// Set only by LoadThresholdFromXmlFile; read by the template check, the XML loader and
        /// SetSpanStartAndEndState when there is no test file.
        /// </summary>
        private XmlNode otdrNode;
        #endregion

        #region Public Properties

        /// <summary>
        /// Written back as the Validate element by SaveThresholds; read from the template only when
        /// no test file is set.
        /// </summary>
        public bool ValidateThresholds { get; set; } = true;
        public bool IncludeSpanStart { get; set; } = true;
        public bool IncludeSpanEnd { get; set; } = true;
        /// <summary>
        /// Flat list of items with names mapped for the current file type; rebuilt in full by
        /// GetUpdateThresholdCollection, and its items are reused by LoadThresholds to keep earlier
        /// edits.
        /// </summary>
        public ThresholdItemCollection ThresholdCollection { get; set; } = new ThresholdItemCollection();
        /// <summary>
        /// Null until UpdateThresholdList first runs; keys are exact wavelength doubles, not
        /// truncated.
        /// </summary>
        public Dictionary<double, ThresholdItemCollection> ThresholdsList { get; set; }
        public DynamicSpanLossThreshold DynamicSpanLossThreshold { get; set; } = new DynamicSpanLossThreshold();

        #endregion

        #region Function Definitions
        /// <summary>
        /// Update threshold on edit of thresholds
        /// </summary>
        /// <param name="wavelengthsList">wavelengthsList</param>
        /// <param name="testfile">testfile</param>
        /// <param name="selectedWavelength">selected wavelength</param>
        /// <param name="setDefault">if true threshold reload with Default values</param>
        public void UpdateThresholds(List<Wavelength> wavelengthsList, ITestFile testfile, List<double> selectedWavelength, bool setDefault = false)
        {
            // Stored before loading, because LoadThresholdsFromFile and
            // GetUpdateThresholdCollection read the field.
            testFile = testfile;
            this.wavelengthsList = wavelengthsList;
            var separator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            LoadThresholds(wavelengthsList, setDefault, selectedWavelength);
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = separator;
            // Runs after loading and reads the span flags from the test file or the template.
            SetSpanStartAndEndState();
            // Dynamic span-loss thresholds get the same wavelength list, selection and reset flag.
            DynamicSpanLossThreshold.UpdateDynamicSpanLossThreshold(wavelengthsList, selectedWavelength, setDefault);
        }

        #region Load Thresholds

        /// <summary>
        /// Load default threshold values from properties
        /// </summary>
        /// <param name="thresholdCollection">threshold collection</param>
        /// <param name="wavelength">wavelength</param>
        private void LoadDefaultThresholdCollection(ThresholdItemCollection thresholdCollection, Wavelength wavelength)
        {
            // Converted with the current culture, which the caller has set to use "." as
            // separator.
            var waveLength = Convert.ToDouble(wavelength.WavelengthValue);
            // Both the collection and each item are cloned, and FailValue and IsApply are reset to
            // their defaults while WarningValue is kept. A new item is then built with this
            // wavelength in place of the default one.
            foreach (var item in (ThresholdItemCollection)otdrProperties.DefaultThresholdCollection.Clone())
            {
                var itemCopy = item.Clone();
                itemCopy.FailValue.Value = itemCopy.FailValue.DefaultValue;
                itemCopy.IsApply.Value = itemCopy.IsApply.DefaultValue;
                thresholdCollection.Add(new ThresholdItem(itemCopy.Name, itemCopy.PredefinedThresholdName, itemCopy.IsApply, itemCopy.FailValue,
                    itemCopy.WarningValue, waveLength, itemCopy.ComparisonOperator, itemCopy.ThresholdType, itemCopy.IsAbsoluteComparision));
            }
        }

        /// <summary>
        /// Load threshold values
        /// </summary>
        private void LoadThresholds(List<Wavelength> wavelengthLst, bool setDefault, List<double> selectedwavelength)
        {
            var thresholdCollection = new ThresholdItemCollection();
            foreach (var wavelength in wavelengthLst)
            {
                // With no selection every wavelength may be reloaded; with a selection only the
                // wavelengths listed in it may be.
                bool isWavelength = selectedwavelength == null;
                //! setDefault check is added in below if to reset the values for the selected wavelenghtes
                if (selectedwavelength != null && selectedwavelength.Contains(Convert.ToDouble(wavelength.WavelengthValue)))
                {
                    isWavelength = true;
                }

                // && binds tighter than ||, so this reads (not reset and items already exist for
                // this wavelength) or (not selected). For example, with setDefault true and
                // selection {1550}, 1310 keeps its existing items and 1550 is reloaded. The
                // existing WaveLength is truncated to int before the string compare, so 1310.0
                // matches "1310"; an unselected wavelength with no existing items adds nothing.
                if (!setDefault && ThresholdCollection.Where(a => ((int)a.WaveLength.Value).ToString() == wavelength.WavelengthValue).Count() > 0 ||
                    !isWavelength) //Condition added to restrict to reset only selected wavelengthes
                {
                    // Items are cloned into the working collection because ThresholdCollection is
                    // replaced later in this load.
                    var thresholds = ThresholdCollection.Where(a => ((int)a.WaveLength.Value).ToString() == wavelength.WavelengthValue);
                    {
                        foreach (var thresholdItem in thresholds)
                        {
                            var threshold = thresholdItem.Clone();
                            thresholdCollection.Add(threshold);
                        }
                    }
                }
                else
                {
                    //Values to be loaded in priority order
                    //script loaded file - via command file
                    //Xml Template 
                    //Properties file
                    //Product Classes
                    if (!LoadThresholdsFromFile(thresholdCollection, wavelength))
                    {
                        // The template is asked only after the test file gives nothing; without
                        // the wavelength in the template, the stored properties list is used if it
                        // has entries, else the built-in defaults.
                        if (!WavelengthExistInTemplate(wavelength))
                        {
                            if (otdrProperties.ThresholdsList != null && otdrProperties.ThresholdsList.Count > 0)
                            {
                                LoadDefaultThresholdsFromProperties(thresholdCollection, wavelength);
                            }
                            else
                            {
                                LoadDefaultThresholdCollection(thresholdCollection, wavelength);
                            }
                        }
                        else
                        {
                            LoadDefaultThresholdsFromXml(thresholdCollection, wavelength);
                        }
                    }
                }
            }
            // Wavelengths unknown to the stored properties list get copies of its 1310 items
            // before the collection is split.
            CheckAndAddThresholdsForUserDefinedWavelength(wavelengthLst, thresholdCollection);
            // ThresholdCollection is derived from the Clone() result, while ThresholdsList is
            // grouped from the working collection itself.
            GetUpdateThresholdCollection((ThresholdItemCollection)thresholdCollection.Clone());
            UpdateThresholdList(thresholdCollection);
        }

        /// <summary>
        /// Load default thresholds from Xml
        /// </summary>
        /// <param name="thresholdCollectionFromXml">Thresholds collection from Xml</param>
        /// <param name="wavelength">wavelength</param>
        private void LoadDefaultThresholdsFromXml(ThresholdItemCollection thresholdCollectionFromXml, Wavelength wavelength)
        {
            // The template is parsed again on each call; otdrNode is not null here, because this
            // branch is only reached when WavelengthExistInTemplate returned true.
            var otdrSettings = otdrProperties.InitJobValidatorOtdrSettings(otdrNode);
            var thresholds = new Dictionary<double, ThresholdItemCollection>(otdrSettings.ThresholdsList);
            foreach (var threshold in thresholds)
            {
                // Keys are truncated to int before comparing, so a key of 1550.0 matches the
                // WavelengthValue "1550"; items are cloned and keep their template values.
                if (wavelength.WavelengthValue == ((int)threshold.Key).ToString())
                {
                    foreach (var item in threshold.Value)
                    {
                        var thresholdItem = item.Clone();
                        thresholdCollectionFromXml.Add(thresholdItem);
                    }
                }
            }
        }

        /// <summary>
        /// Add Thresholds to threshold list
        /// </summary>
        /// <param name="thresholdCollection">threshold  collection</param>
        private void UpdateThresholdList(ThresholdItemCollection thresholdCollection)
        {
            // Replaced on every call. Items are grouped by their exact double wavelength, so 1310
            // and 1310.5 become separate keys.
            ThresholdsList = new Dictionary<double, ThresholdItemCollection>();
            foreach (var item in thresholdCollection)
            {
                // A fresh collection is made each pass but only used when the wavelength key is
                // new.
                var thresholds = new ThresholdItemCollection();
                if (!ThresholdsList.ContainsKey(item.WaveLength.Value))
                {
                    thresholds.Add(item);
                    ThresholdsList.Add(item.WaveLength.Value, thresholds);
                }
                else
                {
                    ThresholdsList[item.WaveLength.Value].Add(item);
                }
            }
        }

        /// <summary>
        /// Load default thresholds from properties
        /// </summary>
        /// <param name="thresholdCollectionFromProperties">Threshold collection from properties</param>
        /// <param name="wavelength">wavelength</param>
        private void LoadDefaultThresholdsFromProperties(ThresholdItemCollection thresholdCollectionFromProperties, Wavelength wavelength)
        {
            // Iterates a copy of the stored dictionary. Unlike the template loader, it resets each
            // cloned item's FailValue and IsApply to their defaults.
            var thresholds = new Dictionary<double, ThresholdItemCollection>(otdrProperties.ThresholdsList);
            foreach (var threshold in thresholds)
            {
                if (wavelength.WavelengthValue == ((int)threshold.Key).ToString())
                {
                    foreach (var item in threshold.Value)
                    {
                        var thresholdItem = item.Clone();
                        thresholdItem.FailValue.Value = thresholdItem.FailValue.DefaultValue;
                        thresholdItem.IsApply.Value = thresholdItem.IsApply.DefaultValue;
                        thresholdCollectionFromProperties.Add(thresholdItem);
                    }
                }
            }
        }

        /// <summary>
        /// Load threshold from file
        /// </summary>
        /// <param name="thresholdCollectionFromFile">threshold collection from file</param>
        /// <param name="wavelength">wavelength</param>
        /// <returns>returns bool</returns>
        private bool LoadThresholdsFromFile(ThresholdItemCollection thresholdCollectionFromFile, Wavelength wavelength)
        {
            // Returns true only when a measurement with a matching wavelength was found and its
            // thresholds were added.
            var isSucess = false;
            if (testFile != null)
            {
                var isdataAvailable = false;
                // For BDR files only the first measurement with Bidir direction is checked. When
                // there is none, the null fails the type test, so nothing is added and false is
                // returned.
                if (testFile.FileType == "BDR")
                {
                    {
                        IMeasurement otdrMeasurement = testFile.Measurements.Where(a => a.Direction == MeasurementDirection.Bidir).FirstOrDefault();
                        if (otdrMeasurement is BidirectionalMeasurement)
                        {
                            var measurementWavelength = (otdrMeasurement as BidirectionalMeasurement).MeasurementWavelength;
                            if (measurementWavelength.ToString() == wavelength.WavelengthValue)
                            {
                                isdataAvailable = true;
                            }
                        }
                        if (isdataAvailable)
                        {
                            foreach (var item in otdrMeasurement.MeasurementThresholds)
                            {
                                thresholdCollectionFromFile.Add(item.Clone());
                            }
                            isSucess = true;
                        }
                    }
                }
                else
                {
                    // Other file types scan measurements in order and stop at the first
                    // OtdrMeasurement whose wavelength string matches; its thresholds are added
                    // without Clone.
                    foreach (var measurement in testFile.Measurements)
                    {
                        if (measurement is OtdrMeasurement)
                        {
                            var measurementWavelength = (measurement as OtdrMeasurement).MeasurementWavelength;
                            if (measurementWavelength.ToString() == wavelength.WavelengthValue)
                            {
                                isdataAvailable = true;
                            }
                        }
                        if (isdataAvailable)
                        {
                            foreach (var item in measurement.MeasurementThresholds)
                            {
                                thresholdCollectionFromFile.Add(item);
                            }
                            isSucess = true;
                            break;
                        }
                    }
                }
            }
            return isSucess;
        }

        /// <summary>
        /// Check the wavelength is present in threshold element;
        /// </summary>
        /// <param name="wavelength">wavelength</param>
        /// <returns>returns bool</returns>
        private bool WavelengthExistInTemplate(Wavelength wavelength)
        {
            // True only when otdrNode has a Thresholds child holding a Wavelength child whose
            // trimmed text equals the trimmed wavelength string. This is an exact string compare,
            // so "1310.0" would not match "1310".
            bool isPresent = false;
            if (otdrNode != null)
            {
                XmlNode thresholdNode = otdrNode.SelectSingleNode("Thresholds");
                if (thresholdNode != null)
                {
                    XmlNodeList wavelngthNodes = thresholdNode.SelectNodes("Wavelength");
                    if (wavelngthNodes != null)
                    {
                        isPresent = wavelngthNodes.Cast<XmlNode>()
                            .Where(x => x.InnerText.Trim() == wavelength.WavelengthValue.Trim()).ToList().Count > 0;
                    }
                }
            }
            return isPresent;
        }
        /// <summary>
        /// Filter threshold collection against wavelenght
        /// </summary>
        /// <param name="thresholdCollectionToModify">threshold collection</param>
        private void GetUpdateThresholdCollection(ThresholdItemCollection thresholdCollectionToModify)
        {
            // Rebuilt from nothing each time, so callers holding the old collection keep the old
            // items.
            ThresholdCollection = new ThresholdItemCollection();

            foreach (var item in thresholdCollectionToModify)
            {
                var threshold = item;
                // Items named as the minimum fiber section length are never shown in this
                // collection.
                if (threshold.Name == Resource.MinimumFiberSectionLength)
                {
                    continue;
                }

                string localName = threshold.Name;

                // With an OTDR file, or with no test file, the unidirectional splice and connector
                // items take the generic names and bidirectional ones are dropped. Any other file
                // type does the reverse.
                if (testFile != null)
                {
                    if (testFile.FileType == "OTDR")
                    {
                        if (localName == Resource.UniDirSpliceLoss)
                        {
                            localName = Resource.SpliceLoss;
                        }
                        else if (localName == Resource.UniDirConnectorLoss)
                        {
                            localName = Resource.ConnectorLoss;
                        }
                        else if (localName == Resource.BidirConnectorLoss)
                        {
                            continue;
                        }
                        else if (localName == Resource.BidirSpliceLoss)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (localName == Resource.UniDirSpliceLoss || localName == Resource.UniDirConnectorLoss)
                        {
                           continue;
                        }
                        else if (localName == Resource.BidirConnectorLoss)
                        {
                            localName = Resource.ConnectorLoss;
                        }
                        else if (localName == Resource.BidirSpliceLoss)
                        {
                            localName = Resource.SpliceLoss;
                        }
                    }

                }
                else
                {
                    if (localName == Resource.UniDirSpliceLoss)
                    {
                        localName = Resource.SpliceLoss;
                    }
                    else if (localName == Resource.UniDirConnectorLoss)
                    {
                        localName = Resource.ConnectorLoss;
                    }
                    else if (localName == Resource.BidirConnectorLoss || localName == Resource.BidirSpliceLoss)
                    {
                        continue;
                    }
                }

                // The item is added unless the collection already holds one whose WaveLength is
                // equal by == and whose Name equals this item's unmapped Name.
                if (ThresholdCollection.Where(a => (a.WaveLength == threshold.WaveLength) && a.Name == threshold.Name).Count() <= 0)
                {
                    // Only the name changes; IsApply, FailValue, WarningValue and the other
                    // members are passed on from the source item.
                    ThresholdCollection.Add(new ThresholdItem(localName, threshold.PredefinedThresholdName, threshold.IsApply, threshold.FailValue,
                         threshold.WarningValue, threshold.WaveLength, threshold.ComparisonOperator, threshold.ThresholdType, threshold.IsAbsoluteComparision));
                }
            }

        }

        /// <summary>
        /// Check and add threshold if new wavelength is present in configure wavelength
        /// </summary>
        /// <param name="wavelengthLst">wavelengthLst</param>
        /// <param name="thresholdCollection">Threshold Collection</param>
        private void CheckAndAddThresholdsForUserDefinedWavelength(List<Wavelength> wavelengthLst, ThresholdItemCollection thresholdCollection)
        {
            // Works on a copy of the stored dictionary; its keys are truncated to int when
            // compared with each wavelength string.
            var thresholdsList = new Dictionary<double, ThresholdItemCollection>(otdrProperties.ThresholdsList);
            List<Wavelength> newWavelength = new List<Wavelength>();

            foreach (var item in wavelengthLst)
            {
                if (thresholdsList.Keys.Where(a => ((int)a).ToString() == item.WavelengthValue).Count() == 0)
                {
                    newWavelength.Add(item);
                }
            }
            foreach (var wavelength in newWavelength)
            {
                {
                    // The source is the key whose text is "1310". For example, a configured 1625
                    // not in the list gets every 1310 item with its wavelength set to 1625. If
                    // there is no 1310 key, nothing is added.
                    foreach (var item in thresholdsList.Where(a => a.Key.ToString() == "1310"))
                    {
                        foreach (var thresholdItem in item.Value)
                        {
                            var threshold = new ThresholdItem(thresholdItem.Name, thresholdItem.PredefinedThresholdName, thresholdItem.IsApply,
                                thresholdItem.FailValue, thresholdItem.WarningValue, Convert.ToDouble(wavelength.WavelengthValue), thresholdItem.ComparisonOperator, thresholdItem.ThresholdType, thresholdItem.IsAbsoluteComparision);
                            thresholdCollection.Add(threshold);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The test file wins over the template, and with neither both span flags become true.
        /// Flags change only when the reader object is a SinglePulseTrace or BidirectionalTrace;
        /// ValidateThresholds is read only from the template.
        /// </summary>
        internal void SetSpanStartAndEndState()
        {
            if (testFile != null)
            {
                if (testFile.Measurements.Count > 0)
                {
                    Measure measure = null;
                    if (testFile.FileType == "OTDR")
                    {
                        // OTDR files use the first measurement; BDR files use the first one with
                        // Bidir direction.
                        measure = (Measure)testFile.Measurements[0].MeasurementReaderObject;
                    }
                    else if (testFile.FileType == "BDR")
                    {
                        measure = (Measure)testFile.Measurements.Where(a => a.Direction == MeasurementDirection.Bidir).FirstOrDefault().MeasurementReaderObject;
                    }
                    if (measure != null)
                    {
                        if (measure is SinglePulseTrace)
                        {
                            IncludeSpanStart = ((SinglePulseTrace)measure).IncludeSpanStart;
                            IncludeSpanEnd = ((SinglePulseTrace)measure).IncludeSpanEnd;
                        }
                        else if (measure is BidirectionalTrace)
                        {
                            IncludeSpanStart = ((BidirectionalTrace)measure).IncludeSpanStart;
                            IncludeSpanEnd = ((BidirectionalTrace)measure).IncludeSpanEnd;
                        }
                    }
                }
            }
            else if (otdrNode != null)
            {
                var thresholdNode = otdrNode.SelectSingleNode("Thresholds");
                if (thresholdNode != null)
                {
                    var validateNode = thresholdNode.SelectSingleNode("Validate");
                    // A missing node or unparsable text gives false, not the property's initial
                    // true.
                    ValidateThresholds = GetValidateValue(validateNode);

                    var endNode = thresholdNode.SelectSingleNode("IncludeSpanEnd");
                    IncludeSpanEnd = GetValidateValue(endNode);

                    var startNode = thresholdNode.SelectSingleNode("IncludeSpanStart");
                    IncludeSpanStart = GetValidateValue(startNode);
                }
            }
            else
            {
                IncludeSpanStart = IncludeSpanEnd = true;
            }
        }

        /// <summary>
        /// Get Xml node value
        /// </summary>
        /// <param name="validateNode">validate node</param>
        /// <returns>returns bool</returns>
        private bool GetValidateValue(XmlNode validateNode)
        {
            // bool.TryParse accepts "True" or "false" in any case; on failure the value stays
            // false.
            var validateThresholds = false;
            if (validateNode != null)
            {
                bool.TryParse(validateNode.InnerText, out validateThresholds);
            }
            return validateThresholds;
        }
        #endregion


        #endregion

        #region Public Methods

        /// <summary>
        /// Save thresholds to Xml
        /// </summary>
        /// <param name="otdrDoc">otdr document</param>
        /// <param name="otdrElement"> otdr element</param>
        internal void SaveThresholds(XmlDocument otdrDoc, XmlElement otdrElement)
        {
            // Forces "." while writing so the wavelength keys and threshold data are written with
            // a dot; the old separator is put back before the dynamic thresholds are written.
            var separator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            // Regrouped from ThresholdCollection, so saved items carry the names mapped for the
            // current file type and any edits made to that collection.
            UpdateThresholdList(ThresholdCollection);
            var thresholdElement = otdrDoc.CreateElement("Thresholds");
            otdrElement.AppendChild(thresholdElement);
            var validateElement = otdrDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            // Written as "True" or "False", which GetValidateValue and bool.TryParse read back.
            validateElement.InnerText = ValidateThresholds ? "True" : "False";
            thresholdElement.AppendChild(validateElement);

            var startelement = otdrDoc.CreateNode(XmlNodeType.Element, "IncludeSpanStart", "");
            startelement.InnerText = IncludeSpanStart ? "True" : "False";
            thresholdElement.AppendChild(startelement);

            var endelement = otdrDoc.CreateNode(XmlNodeType.Element, "IncludeSpanEnd", "");
            endelement.InnerText = IncludeSpanEnd ? "True" : "False";
            thresholdElement.AppendChild(endelement);


            foreach (var thresholds in ThresholdsList)
            {
                // NaN wavelengths are skipped by comparing their string forms.
                if (thresholds.Key.ToString() != Double.NaN.ToString())
                {
                    var waveElement = otdrDoc.CreateNode(XmlNodeType.Element, "Wavelength", "");
                    thresholdElement.AppendChild(waveElement);
                    // A key of 1310.0 is written as "1310", the form that
                    // WavelengthExistInTemplate compares against.
                    waveElement.InnerText = thresholds.Key.ToString();
                    // Writing each wavelength's items is handed to a new OtdrProperties instance.
                    OtdrProperties.CreateInstance().WriteThresholdData(waveElement, otdrDoc, thresholds);
                }
            }
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = separator;
            // Dynamic span-loss data is appended inside the same Thresholds element.
            DynamicSpanLossThreshold.SaveDynamicSpanLossThreshold(otdrDoc, thresholdElement);
        }

        /// <summary>
        /// Stores the template node first, so later UpdateThresholds calls can use the template
        /// branch. The three flags come from the parsed settings. Items for every wavelength in the
        /// template are kept, whether or not they are in wavelengthsList.
        /// </summary>
        internal void LoadThresholdFromXmlFile(XmlNode otdrNode, List<Wavelength> wavelengthsList)
        {
            this.otdrNode = otdrNode;
            this.wavelengthsList = wavelengthsList;
            var separator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";

            ThresholdItemCollection thresholdCollection = new ThresholdItemCollection();
            var otdrSettings = OtdrProperties.CreateInstance().InitJobValidatorOtdrSettings(otdrNode);
            ValidateThresholds = otdrSettings.JvValidateThresholds;
            IncludeSpanStart = otdrSettings.JvIncludeSpanStart;
            IncludeSpanEnd = otdrSettings.JvIncludeSpanEnd;
            foreach (var item in otdrSettings.ThresholdsList.Values)
            {
                foreach (var i in item)
                {
                    thresholdCollection.Add(i);
                }
            }
            // Same derive-then-group order as LoadThresholds.
            GetUpdateThresholdCollection((ThresholdItemCollection)thresholdCollection.Clone());
            UpdateThresholdList(thresholdCollection);

            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = separator;

            // Dynamic span-loss data is read from the DynamicSpanLossThreshold child of the
            // template's Thresholds element.
            var thresholdNode = otdrNode.SelectSingleNode("Thresholds");
            DynamicSpanLossThreshold.LoadDynamicSpanLossThresholdFromXmlFile(thresholdNode.SelectSingleNode("DynamicSpanLossThreshold"), wavelengthsList);
        }

        #endregion
    }
}
