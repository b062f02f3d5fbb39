/*
 * Builds an HTML report from optical fibre measurements by first writing an intermediate XML file
 * and then running an XSLT stylesheet over it. ConvertToHTML is the entry point: it calls BuildXML
 * to write the XML file, compiles the stylesheet, transforms the XML into the HTML file and then
 * deletes the XML file. BuildXML writes one Report element for each input entry. Each Report holds
 * general information, both fibre ends, and chromatic dispersion and PMD sections when a measure
 * of that kind is present. Most elements carry a Name attribute taken from the resources, which
 * gives the stylesheet the text to print as labels. Sort puts the per-wavelength dispersion rows
 * in ascending wavelength order before they are written, and the number precision and several
 * optional sections come from application setup values.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Xsl;

using System.Resources;
using System.Net;

using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.TD;
using Ralsanex.Otdr.Pmd;
using static Ralsanex.Otdr.Seda.AppModel.Setup;
using Ralsanex.Otdr.Seda.AppModel.Properties ;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Seda.AppModel
{
    /// <summary>
    /// Holds no fields of its own, so one instance can convert any number of report lists. All
    /// state used during a conversion comes from the arguments, the resources and the static
    /// AppModel setup.
    /// </summary>
    public class ConverterToHtml
    {

        /// <summary>
        /// Pairs the measurements read from a file with that file's path, because the report shows
        /// the file name next to the results.
        /// </summary>
        public class OpticalDataWithFile
		{
			/// <summary>
			/// The measurements whose Measures list BuildXML scans. The list must hold at least one
			/// measure, because the general information is read from the last one.
			/// </summary>
			public OpticalData opticalData;
		    /// <summary>
		    /// Full path of the source file. Only the part after the last backslash reaches the
		    /// report, and a null value would make BuildXML throw at the Substring call.
		    /// </summary>
		    public string fileName;
		    
		    /// <summary>
		    /// Stores both references as given, with no checks and no copying.
		    /// </summary>
		    public OpticalDataWithFile(OpticalData inOpticalData, string inFileName)
			{
				opticalData = inOpticalData;
				fileName = inFileName;
			}
		};

        /// <summary>
        /// Writes the whole report tree to xmlFileName, replacing any existing file. Each list
        /// entry becomes one Report element in list order. The XML is complete and the file is
        /// closed only when the using block ends, so a caller must not read the file before this
        /// method returns. When addStyleSheet is set, a stylesheet processing instruction is
        /// written first.
        /// </summary>
        private void BuildXML(List<OpticalDataWithFile> opticalDatas, string xmlFileName, bool addStyleSheet)
        {
            // A null encoding makes XmlTextWriter use UTF-8. No WriteStartDocument call is made,
            // so the output starts directly with the optional processing instruction or the root
            // element.
            using (XmlTextWriter writer = new XmlTextWriter(xmlFileName, null))
            {
                // Indented output with three spaces per level only affects readability; the
                // stylesheet sees the same element tree either way.
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 3;
                // Namespace support is turned off, so names are written exactly as given and not
                // checked for prefixes.
                writer.Namespaces = false;

                if (addStyleSheet)
                {
                    // WriteRaw emits this text unchecked, ahead of the root element. ConvertToHTML
                    // passes false, so on that path the instruction is not written and the
                    // stylesheet is applied explicitly instead.
                    writer.WriteRaw("<?xml:stylesheet href=\"CDPMD report.xsl\" type=\"text/xsl\"?>");
                }

                // Root element. It stays open for the whole loop and is closed after the last
                // Report.
                writer.WriteStartElement("Reports");
                // The Name attributes hold resource strings, so labels follow the resource culture
                // while element names stay fixed for the stylesheet to match.
                writer.WriteAttributeString("Name", Properties.Resources.Reports);

                // Each entry produces exactly one Report element, even when it holds neither a CD
                // nor a PMD measure. In that case the Report has only general information and the
                // two location blocks.
                foreach (OpticalDataWithFile opticalDataWithFile in opticalDatas)
                {
                    CDMeasure cdMeasure = null;
                    PmdMeasure pmdMeasure = null;
                    OpticalData opticalData = opticalDataWithFile.opticalData;
                    Measure measure = null;
                    // After this loop, measure is the last entry of Measures, while cdMeasure and
                    // pmdMeasure are the first entries of each kind. For example, with Measures
                    // [PMD p1, CD c1, CD c2], measure is c2, cdMeasure is c1 and pmdMeasure is p1.
                    // An empty list leaves measure null, and the date line further down would then
                    // throw.
                    foreach (Measure measure1 in opticalData.Measures)
                    {
                        measure = measure1;

                        // The null guard keeps the first match. Without it, a later measure of
                        // another type would turn the variable back to null through the "as" cast.
                        if (cdMeasure == null)
                        {
                            cdMeasure = measure1 as CDMeasure;
                        }

                        if (pmdMeasure == null)
                        {
                            pmdMeasure = measure1 as PmdMeasure;
                        }
                    }

                    // Opens the per-file Report, which is closed only after the optional CD and
                    // PMD sections.
                    writer.WriteStartElement("Report");
                    writer.WriteAttributeString("Name", Properties.Resources.Report);

                    // All general-information and location values below come from measure, the
                    // last measure in the list, not from cdMeasure or pmdMeasure.
                    writer.WriteStartElement("GeneralInformation");
                    writer.WriteAttributeString("Name", Properties.Resources.GeneralInformations);

                   
                    // General information
                    writer.WriteStartElement("Filename");
                    writer.WriteAttributeString("Name", Properties.Resources.Filename);
                    // LastIndexOf returns -1 when there is no backslash, so Substring(0) writes
                    // the whole string. For example, "a\\b\\trace.xml" becomes "trace.xml", and a
                    // path using forward slashes is written unchanged.
                    writer.WriteString(opticalDataWithFile.fileName.Substring(opticalDataWithFile.fileName.LastIndexOf('\\') + 1));
                    writer.WriteEndElement();

                    writer.WriteStartElement("TestDate");
                    writer.WriteAttributeString("Name", Properties.Resources.TestDate);
                    // The timestamp is converted to local time and formatted with the current
                    // culture's short date pattern. TestTime below repeats the same conversion
                    // with the short time pattern.
                    writer.WriteString(measure.DateTime.ToLocalTime().ToShortDateString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("TestTime");
                    writer.WriteAttributeString("Name", Properties.Resources.TestTime);
                    writer.WriteString(measure.DateTime.ToLocalTime().ToShortTimeString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("JobID");
                    writer.WriteAttributeString("Name", Properties.Resources.JobID);
                    // Each optional text field follows the same pattern: an empty string is
                    // written when its holder object is null or its text is empty. The element is
                    // therefore present in every Report, and the stylesheet never has to test for
                    // its absence.
                    if (measure.JobInformation != null && !string.IsNullOrEmpty(measure.JobInformation.Id))
                    {
                        writer.WriteString(measure.JobInformation.Id);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("Comments");
                    writer.WriteAttributeString("Name", Properties.Resources.Comments);
                    // The comment only needs an emptiness check because it is read directly from
                    // measure, not through an optional holder object.
                    if (!string.IsNullOrEmpty(measure.Comment))
                    {
                        writer.WriteString(measure.Comment);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    // CableID and FiberID read from separate holder objects, and each is
                    // null-checked on its own.
                    writer.WriteStartElement("CableID");
                    writer.WriteAttributeString("Name", Properties.Resources.CableID);
                    if (measure.CableInformation != null && !string.IsNullOrEmpty(measure.CableInformation.Id))
                    {
                        writer.WriteString(measure.CableInformation.Id);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("FiberID");
                    writer.WriteAttributeString("Name", Properties.Resources.FiberID);
                    if (measure.FiberInformation != null && !string.IsNullOrEmpty(measure.FiberInformation.Id))
                    {
                        writer.WriteString(measure.FiberInformation.Id);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("Customer");
                    writer.WriteAttributeString("Name", Properties.Resources.Customer);
                    // Customer and Company share JobInformation with JobID. When that object is
                    // null, all three are written empty.
                    if (measure.JobInformation != null && !string.IsNullOrEmpty(measure.JobInformation.CustomerName))
                    {
                        writer.WriteString(measure.JobInformation.CustomerName);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("Company");
                    writer.WriteAttributeString("Name", Properties.Resources.Company);
                    if (measure.JobInformation != null && !string.IsNullOrEmpty(measure.JobInformation.CompanyName))
                    {
                        writer.WriteString(measure.JobInformation.CompanyName);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();


                    // Closes GeneralInformation. LocationA and LocationB follow as its siblings
                    // inside Report.
                    writer.WriteEndElement();

                    // Location fibre
                    writer.WriteStartElement("LocationA");
                    // End A gathers the location from FiberInformation together with the operator
                    // and the instrument that measured at that end.
                    writer.WriteAttributeString("Name", Properties.Resources.LocationA);

                    writer.WriteStartElement("Location");
                    writer.WriteAttributeString("Name", Properties.Resources.Location);
                    if (measure.FiberInformation != null && !string.IsNullOrEmpty(measure.FiberInformation.LocationA))
                    {
                        writer.WriteString(measure.FiberInformation.LocationA);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("Operator");
                    writer.WriteAttributeString("Name", Properties.Resources.Operator);
                    // The operator is a plain string on the measure, so only emptiness is checked.
                    if (!string.IsNullOrEmpty(measure.OperatorA))
                    {
                        writer.WriteString(measure.OperatorA);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("UnitsModel");
                    writer.WriteAttributeString("Name", Properties.Resources.UnitsModel);
                    // Model and serial number are guarded separately. A unit with a model name but
                    // an empty serial number still writes its model.
                    if (measure.UnitA != null && !string.IsNullOrEmpty(measure.UnitA.ModelName))
                    {
                        writer.WriteString(measure.UnitA.ModelName);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("UnitsSerialNumber");
                    writer.WriteAttributeString("Name", Properties.Resources.UnitsSerialNumber);
                    if (measure.UnitA != null && !string.IsNullOrEmpty(measure.UnitA.SerialNumber))
                    {
                        writer.WriteString(measure.UnitA.SerialNumber);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    // Mirrors LocationA field by field, using the B-side values.
                    writer.WriteStartElement("LocationB");
                    writer.WriteAttributeString("Name", Properties.Resources.LocationB);

                    writer.WriteStartElement("Location");
                    writer.WriteAttributeString("Name", Properties.Resources.Location);
                    if (measure.FiberInformation != null && !string.IsNullOrEmpty(measure.FiberInformation.LocationB))
                    {
                        writer.WriteString(measure.FiberInformation.LocationB);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("Operator");
                    writer.WriteAttributeString("Name", Properties.Resources.Operator);
                    if (!string.IsNullOrEmpty(measure.OperatorB))
                    {
                        writer.WriteString(measure.OperatorB);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("UnitsModel");
                    writer.WriteAttributeString("Name", Properties.Resources.UnitsModel);
                    if (measure.UnitB != null && !string.IsNullOrEmpty(measure.UnitB.ModelName))
                    {
                        writer.WriteString(measure.UnitB.ModelName);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("UnitsSerialNumber");
                    writer.WriteAttributeString("Name", Properties.Resources.UnitsSerialNumber);
                    if (measure.UnitB != null && !string.IsNullOrEmpty(measure.UnitB.SerialNumber))
                    {
                        writer.WriteString(measure.UnitB.SerialNumber);
                    }
                    else
                    {
                        writer.WriteString(string.Empty);
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    // CD Measure ?
                    if (cdMeasure != null)
                    {
                        // CD ressult
                        writer.WriteStartElement("CDResult");
                        // CDResult is closed after MaxDispersion. Inside it, each measured value
                        // can carry its own Fail attribute, independent of the global PassFail
                        // child.
                        writer.WriteAttributeString("Name", Properties.Resources.CDResult);

                        // does file passed test?
                        MeasureState cdState = ComputeThreshold.ValidGlobalChromaticDispersion( cdMeasure );
                        // A PassFail element exists only for Pass, Fail or FailUpperThresh. Any other
                        // state, PassLowerThresh for example, leaves CDResult without a PassFail child at
                        // all.
                        if (cdState == MeasureState.Pass)
                        {
                            writer.WriteStartElement("PassFail");
                            writer.WriteString(Properties.Resources.Pass);
                            writer.WriteEndElement();
                        }
                        else if (cdState == MeasureState.Fail || cdState == MeasureState.FailUpperThresh)
                        {
                            writer.WriteStartElement("PassFail");
                            writer.WriteString(Properties.Resources.Fail);
                            writer.WriteEndElement();
                        }

                        // The Fail attribute is added only when the check is Fail or FailUpperThresh, so its
                        // absence covers both a pass and any other state. Attributes can be
                        // written only while the start tag is still open, so the check has to run
                        // before WriteString.
                        writer.WriteStartElement("Dispersion");
                        writer.WriteAttributeString("Name", Properties.Resources.Dispersion);
                        writer.WriteAttributeString("Units", Properties.Resources.PsByNm);

                        // The cdState variable is reused for each separate check, and each check
                        // judges one value against its own threshold. A value can therefore be
                        // marked Fail while the global result reads Pass, or the other way round.
                        cdState = ComputeThreshold.ValidDispersion1550(cdMeasure);
                        if (cdState == MeasureState.Fail || cdState == MeasureState.FailUpperThresh)
                        {
                            writer.WriteAttributeString("Fail", Properties.Resources.Fail);
                        }

                        // The format string is built at run time. If
                        // SignificativeNumber.Dispersion is 2, the string is "{0:F2}" and 17.456
                        // prints as 17.46. AppModel.FormatProvider decides the decimal separator,
                        // and the value is converted to ps/nm before formatting.
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Dispersion.ToString() + "}", UnitConverterTools.ConvertToPsByNm(cdMeasure.Dispersion.Value)));
                        writer.WriteEndElement();

                        writer.WriteStartElement("Slope");
                        writer.WriteAttributeString("Name", Properties.Resources.Slope1550);
                        writer.WriteAttributeString("Units", Properties.Resources.PsByNmNmKm);
                        // The slope conversion takes the fibre length as a second argument.
                        // SignificativeNumber.Slope is concatenated directly, which calls its
                        // ToString implicitly, the same as the explicit calls elsewhere.
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Slope + "}", UnitConverterTools.ConvertToSlopeDisplayUnit(cdMeasure.DispersionSlope.Value, cdMeasure.FiberLength.Value)));
                        writer.WriteEndElement();

                        writer.WriteStartElement("Coefficient");
                        writer.WriteAttributeString("Name", Properties.Resources.Coefficient1550);
                        writer.WriteAttributeString("Units", Properties.Resources.PsByNmKm);

                        cdState = ComputeThreshold.ValidCoefficient(cdMeasure);
                        if (cdState == MeasureState.Fail || cdState == MeasureState.FailUpperThresh)
                        {
                            writer.WriteAttributeString("Fail", Properties.Resources.Fail);
                        }

                        // The coefficient gets its own Fail check and uses the CD coefficient
                        // precision, not the dispersion precision.
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientCd.ToString() + "}", UnitConverterTools.ConvertToPsByNmKm(cdMeasure.Coefficient.Value)));
                        writer.WriteEndElement();

                        writer.WriteStartElement("Lenght");
                        writer.WriteAttributeString("Name", Properties.Resources.Lenght);
                        // The Units text is the part of the length display unit string from its
                        // first space onward, with the leading space included. The string must
                        // contain a space, because IndexOf would return -1 and Substring(-1) would
                        // throw ArgumentOutOfRangeException.
                        writer.WriteAttributeString("Units", UnitConverterTools.GetLengthDisplayUnit().Substring(UnitConverterTools.GetLengthDisplayUnit().IndexOf(' ')));
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Length + "}", UnitConverterTools.ConvertToLengthDisplayUnit(cdMeasure.FiberLength.Value)));
                        writer.WriteEndElement();

                        // Lambda0 and SlopeLambda0 appear only when the ShowLambda0 setting is on,
                        // so the stylesheet has to cope with these elements being absent.
                        if (AppModel.Setup.SetupApplication.ShowLambda0)
                        {
                            writer.WriteStartElement("Lambda0");
                            writer.WriteAttributeString("Name", Properties.Resources.Lambda0);
                            writer.WriteAttributeString("Units", Properties.Resources.Nm);
                            writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Lambda0 + "}", UnitConverterTools.ConvertToNm(cdMeasure.LambdaZero.Value)));
                            writer.WriteEndElement();

                            writer.WriteStartElement("SlopeLambda0");
                            writer.WriteAttributeString("Name", Properties.Resources.SlopeLambda0);
                            writer.WriteAttributeString("Units", Properties.Resources.PsByNmNmKm);
                            // The zero-dispersion slope goes through the same length-based
                            // conversion as the 1550 slope above.
                            writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.SlopeLambda0 + "}", UnitConverterTools.ConvertToSlopeDisplayUnit(cdMeasure.DispersionSlopeAtLambdaZero.Value, cdMeasure.FiberLength.Value)));
                            writer.WriteEndElement();
                        }

                        writer.WriteStartElement("MaxDispersion");
                        writer.WriteAttributeString("Name", Properties.Resources.MaxDispersion);
                        writer.WriteAttributeString("Units", Properties.Resources.PsByNm);

                        // The last checked value in CDResult. The CDResult element is closed two
                        // lines below.
                        cdState = ComputeThreshold.ValidMaximumDispersion(cdMeasure);
                        if (cdState == MeasureState.Fail || cdState == MeasureState.FailUpperThresh)
                        {
                            writer.WriteAttributeString("Fail", Properties.Resources.Fail);
                        }

                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Dispersion.ToString() + "}", UnitConverterTools.ConvertToPsByNm(cdMeasure.MaximumDispersion.Value)));
                        writer.WriteEndElement();
                        // Closes CDResult; the Thresholds, wavelength list and test settings that
                        // follow are its siblings inside Report.
                        writer.WriteEndElement();

                        // CD thresholds
                        if (cdMeasure.Thresholds != null)
                        {
                            // Written only when thresholds exist. Each limit then appears only if
                            // it is enabled, so the element can hold just a Name.
                            writer.WriteStartElement("Thresholds");
                            writer.WriteAttributeString("Name", Properties.Resources.CDThresholds);

                            writer.WriteStartElement("Name");
                            writer.WriteAttributeString("Name", Properties.Resources.Name);
                            if (!string.IsNullOrEmpty(cdMeasure.Thresholds.Name))
                            {
                                writer.WriteString(cdMeasure.Thresholds.Name);
                            }
                            else
                            {
                                writer.WriteString(string.Empty);
                            }
                            writer.WriteEndElement();

                            if (cdMeasure.Thresholds.DispersionEnabled)
                            {
                                writer.WriteStartElement("Dispersion");
                                writer.WriteAttributeString("Name", Properties.Resources.Dispersion);
                                writer.WriteAttributeString("Units", Properties.Resources.PsByNm);
                                // Threshold values are plain numbers read without .Value, but they
                                // go through the same unit conversion and precision as the
                                // measured values they are compared with.
                                writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Dispersion.ToString() + "}", UnitConverterTools.ConvertToPsByNm(cdMeasure.Thresholds.Dispersion)));
                                writer.WriteEndElement();
                            }

                            if (cdMeasure.Thresholds.CoefficientEnabled)
                            {
                                writer.WriteStartElement("Coefficient");
                                writer.WriteAttributeString("Name", Properties.Resources.Coefficient1550);
                                writer.WriteAttributeString("Units", Properties.Resources.PsByNmKm);
                                writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientCd.ToString() + "}", UnitConverterTools.ConvertToPsByNmKm(cdMeasure.Thresholds.Coefficient)));
                                writer.WriteEndElement();
                            }

                            if (cdMeasure.Thresholds.MaximumDispersionEnabled)
                            {
                                writer.WriteStartElement("MaxDispersion");
                                writer.WriteAttributeString("Name", Properties.Resources.MaxDispersion);
                                writer.WriteAttributeString("Units", Properties.Resources.PsByNm);
                                writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Dispersion.ToString() + "}", UnitConverterTools.ConvertToPsByNm(cdMeasure.Thresholds.MaximumDispersion)));
                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                        }

                        // wavelength dispersion list
                        writer.WriteStartElement("WaveLenghtList");

                        string name;
                        // Picks the label text for the list from the display mode. The default
                        // branch falls back to the measured-wavelength label, so any other mode
                        // value still produces a usable name.
                        switch (AppModel.Setup.SetupApplication.DisplayCdValues)
                        {
                            case SetupApplication.DispalyCd.MeasuredWavelength:
                                name = string.Format(Properties.Resources.WaveLenghtList, Properties.Resources.ReportMeasuredWavelength);
                                break;
                            case SetupApplication.DispalyCd.ITU_50:
                                 name = string.Format(Properties.Resources.WaveLenghtList, Properties.Resources.ReportITU50);
                                break;
                            case SetupApplication.DispalyCd.ITU_100:
                                name = string.Format(Properties.Resources.WaveLenghtList, Properties.Resources.ReportITU100);
                                break;
                            case SetupApplication.DispalyCd.ITU_200:
                                name = string.Format(Properties.Resources.WaveLenghtList, Properties.Resources.ReportITU200);
                                break;
                            case SetupApplication.DispalyCd.Each_nm:
                                name = string.Format(Properties.Resources.WaveLenghtList, Properties.Resources.ReportStepbynm);
                                break;
                            default: // measured wavelenght
                                name = string.Format(Properties.Resources.WaveLenghtList, Properties.Resources.ReportMeasuredWavelength );
                                break;
                        }

                        // This attribute can still be written after the switch because no child
                        // element has been started yet; the start tag is still open.
                        writer.WriteAttributeString("Name", name);

                        // The CD measure is cast to SingleEndedCD, so any other CD subtype throws
                        // InvalidCastException here. GetRgdDatas picks the wavelengths for the
                        // chosen display mode, and Sort makes them ascending.
                        RgdDataCollection rgdDatas = Sort(SignalProcessing.GetRgdDatas((SingleEndedCD)cdMeasure, AppModel.Setup.SetupApplication.DisplayCdValues));

                        // One WaveLenght element is written per returned row. An empty collection
                        // leaves WaveLenghtList with only its Name attribute.
                        foreach (RgdData rgdDatasTmp in rgdDatas)
                        {
                            writer.WriteStartElement("WaveLenght");
                            writer.WriteAttributeString("Name", Properties.Resources.WaveLenght);

                            writer.WriteStartElement("Lambda");
                            writer.WriteAttributeString("Name", Properties.Resources.Lambda);
                            writer.WriteAttributeString("Units", Properties.Resources.Nm);
                            // Wavelengths use their own precision setting for the list, separate
                            // from the acquisition range values further down.
                            writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.WavelengthDispersionList.ToString() + "}", UnitConverterTools.ConvertToNm(rgdDatasTmp.Wavelength)));
                            writer.WriteEndElement();

                            writer.WriteStartElement("Dispersion");
                            writer.WriteAttributeString("Name", Properties.Resources.DispersionList);
                            writer.WriteAttributeString("Units", Properties.Resources.PsByNm);
                            writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Dispersion.ToString() + "}", UnitConverterTools.ConvertToPsByNm(rgdDatasTmp.Dispersion.Value)));
                            writer.WriteEndElement();

                            writer.WriteStartElement("Status");
                            writer.WriteAttributeString("Name", Properties.Resources.Status);
                            writer.WriteAttributeString("Units", Properties.Resources.PassFail);

                            // Status is left empty when there are no thresholds or when the
                            // maximum-dispersion limit is disabled. Unlike the global PassFail
                            // above, PassLowerThresh counts as Pass here.
                            if (cdMeasure.Thresholds != null && cdMeasure.Thresholds.MaximumDispersionEnabled)
                            {
                                // The check compares this row's dispersion against the
                                // maximum-dispersion threshold of the measure.
                                MeasureState cdStateDispersionMax = ComputeThreshold.ValidSpecificMaxDispersion(cdMeasure, rgdDatasTmp.Dispersion);

                                if (cdStateDispersionMax == MeasureState.FailUpperThresh || cdStateDispersionMax == MeasureState.Fail)
                                {
                                    writer.WriteString(Properties.Resources.Fail);
                                }
                                else if (cdStateDispersionMax == MeasureState.Pass || cdStateDispersionMax == MeasureState.PassLowerThresh)
                                {
                                    writer.WriteString(Properties.Resources.Pass);
                                }
                                else
                                {
                                    writer.WriteString(string.Empty);
                                }
                            }
                            else
                            {
                                writer.WriteString(string.Empty);
                            }
                            writer.WriteEndElement();

                            writer.WriteStartElement("Coefficient");
                            writer.WriteAttributeString("Name", Properties.Resources.CoefficientList);
                            writer.WriteAttributeString("Units", Properties.Resources.PsByNmKm);
                            // The per-row coefficient is derived, not stored: row dispersion
                            // divided by fibre length, then converted to ps/(nm·km). For example,
                            // a dispersion of 170 over a length of 10 gives 17 in the stored units
                            // before conversion.
                            writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientCd.ToString() + "}", UnitConverterTools.ConvertToPsByNmKm(rgdDatasTmp.Dispersion.Value / cdMeasure.FiberLength.Value)));
                            writer.WriteEndElement();

                            writer.WriteEndElement();
                        }
                        // Closes WaveLenghtList.
                        writer.WriteEndElement();

                        // test setup used during the measurement for CD ressults
                        writer.WriteStartElement("TestSettingsCD");
                        // CD test settings are a sibling of CDResult inside Report and are closed
                        // after RangeMax.
                        writer.WriteAttributeString("Name", Properties.Resources.TestSettingsCD);

                        writer.WriteStartElement("FiberType");
                        writer.WriteAttributeString("Name", Properties.Resources.FiberType);
                        // The fibre type here comes from the CD measure's own FiberInformation,
                        // not from the general measure used for the location blocks.
                        if (cdMeasure.FiberInformation != null && !string.IsNullOrEmpty(cdMeasure.FiberInformation.Type))
                        {
                            writer.WriteString(cdMeasure.FiberInformation.Type);
                        }
                        else
                        {
                            writer.WriteString(string.Empty);
                        }
                        writer.WriteEndElement();

                        writer.WriteStartElement("RangeMin");
                        writer.WriteAttributeString("Name", Properties.Resources.RangeMin);
                        writer.WriteAttributeString("Units", Properties.Resources.Nm);
                        // RangeMin and RangeMax are the first and last acquisition wavelengths,
                        // and both use the Wavelength precision setting.
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Wavelength + "}", UnitConverterTools.ConvertToNm(cdMeasure.AcquisitionRangeFirstWavelength)));
                        writer.WriteEndElement();

                        writer.WriteStartElement("RangeMax");
                        writer.WriteAttributeString("Name", Properties.Resources.RangeMax);
                        writer.WriteAttributeString("Units", Properties.Resources.Nm);
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Wavelength + "}", UnitConverterTools.ConvertToNm(cdMeasure.AcquisitionRangeLastWavelength)));
                        writer.WriteEndElement();

                        writer.WriteEndElement();
                    }

                    // PMD measure?
                    if (pmdMeasure != null)
                    {
                        // PMD result
                        writer.WriteStartElement("PMDResult");
                        // Follows the same layout as CDResult. A global state other than Pass,
                        // Fail or FailUpperThresh leaves the element without a PassFail child.
                        writer.WriteAttributeString("Name", Properties.Resources.PMDResult);

                        // does it passed?
                        MeasureState pmdState = ComputeThreshold.ValidGlobalPmd( pmdMeasure );
                        if (pmdState == MeasureState.Pass)
                        {
                            writer.WriteStartElement("PassFail");
                            writer.WriteString(Properties.Resources.Pass);
                            writer.WriteEndElement();
                        }
                        else if (pmdState == MeasureState.Fail || pmdState == MeasureState.FailUpperThresh)
                        {
                            writer.WriteStartElement("PassFail");
                            writer.WriteString(Properties.Resources.Fail);
                            writer.WriteEndElement();
                        }

                        writer.WriteStartElement("PMD");
                        writer.WriteAttributeString("Name", Properties.Resources.PMD);
                        writer.WriteAttributeString("Units", Properties.Resources.Ps);

                        pmdState = ComputeThreshold.ValidPmd(pmdMeasure);
                        if (pmdState == MeasureState.Fail || pmdState == MeasureState.FailUpperThresh)
                        {
                            writer.WriteAttributeString("Fail", Properties.Resources.Fail);
                        }

                        // PMD in ps is formatted with the dispersion precision count; no separate
                        // PMD precision is used.
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Dispersion + "}", UnitConverterTools.ConvertToPs(pmdMeasure.Pmd.Value)));
                        writer.WriteEndElement();

                        writer.WriteStartElement("Coefficient");
                        writer.WriteAttributeString("Name", Properties.Resources.Coefficient);

                        // The unit label depends on coupling type: ps/km for PolarizationMaintaining and
                        // ps/√km otherwise.
                        if (pmdMeasure.FiberCouplingType == FiberCouplingType.PolarizationMaintaining)
                        {
                            writer.WriteAttributeString("Units", Properties.Resources.PsByKm);
                        }
                        else
                        {
                            writer.WriteAttributeString("Units", Properties.Resources.PsBySqrtKm);
                        }

                        // The Fail attribute follows the same rule as above: it is present only
                        // for Fail or FailUpperThresh, and it must be written before the element text.
                        pmdState = ComputeThreshold.ValidCoefficientPmd(pmdMeasure);
                        if (pmdState == MeasureState.Fail || pmdState == MeasureState.FailUpperThresh)
                        {
                            writer.WriteAttributeString("Fail", Properties.Resources.Fail);
                        }

                        // The coupling type is passed to the conversion so the number matches the
                        // unit label chosen above.
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientPmd + "}", UnitConverterTools.ConvertToPmdCoefficientDisplayUnit(pmdMeasure.Coefficient.Value, pmdMeasure.FiberCouplingType)));
                        writer.WriteEndElement();

                        writer.WriteStartElement("PMD2ndOrder");
                        writer.WriteAttributeString("Name", Properties.Resources.PMD2ndOrder);
                        writer.WriteAttributeString("Units", Properties.Resources.PsByNm);
                        // Second-order PMD is labelled and converted as ps/nm and has no pass/fail
                        // check.
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.PmdSecondOrder + "}", UnitConverterTools.ConvertToPsByNm(pmdMeasure.PmdSecondOrder.Value)));
                        writer.WriteEndElement();

                        writer.WriteStartElement("Lenght");
                        writer.WriteAttributeString("Name", Properties.Resources.Lenght);
                        // The same space-based Units extraction as the CD length, with the same
                        // need for a space in the display unit string.
                        writer.WriteAttributeString("Units", UnitConverterTools.GetLengthDisplayUnit().Substring(UnitConverterTools.GetLengthDisplayUnit().IndexOf(' ')));
                        writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Length + "}", UnitConverterTools.ConvertToLengthDisplayUnit(pmdMeasure.FiberLength.Value)));
                        writer.WriteEndElement();

                        // Closes PMDResult.
                        writer.WriteEndElement();

                        // PMD thresholds
                        if (pmdMeasure.Thresholds != null)
                        {
                            // The element name here is PMDThreshold, not Thresholds as in the CD
                            // section, so the stylesheet must match each name separately. Unlike
                            // the CD section, the Name text is written without an emptiness check.
                            writer.WriteStartElement("PMDThreshold");
                            writer.WriteAttributeString("Name", Properties.Resources.PMDThresholds);

                            writer.WriteStartElement("Name");
                            writer.WriteAttributeString("Name", Properties.Resources.Name);
                            writer.WriteString(pmdMeasure.Thresholds.Name);
                            writer.WriteEndElement();

                            if (pmdMeasure.Thresholds.PmdEnabled)
                            {
                                writer.WriteStartElement("PMD");
                                writer.WriteAttributeString("Name", Properties.Resources.PMD);
                                writer.WriteAttributeString("Units", Properties.Resources.Ps);
                                writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.Dispersion + "}", UnitConverterTools.ConvertToPs(pmdMeasure.Thresholds.Pmd)));
                                writer.WriteEndElement();
                            }

                            if (pmdMeasure.Thresholds.PmdCoefficientEnabled)
                            {
                                writer.WriteStartElement("Coefficient");
                                writer.WriteAttributeString("Name", Properties.Resources.Coefficient);
                                writer.WriteAttributeString("Units", Properties.Resources.PsBySqrtKm);
                                // The threshold coefficient is always labelled and converted as
                                // ps/√km, whatever the coupling type of the measure.
                                writer.WriteString(string.Format(AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientPmd + "}", UnitConverterTools.ConvertToPsBySqrtKm(pmdMeasure.Thresholds.PmdCoefficient)));
                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();
                        }

                        // test setup used for the measure
                        writer.WriteStartElement("TestSettingsPMD");
                        // Holds only the fibre type derived from coupling type, and is closed
                        // after it.
                        writer.WriteAttributeString("Name", Properties.Resources.TestSettingsPMD);

                        writer.WriteStartElement("FiberType");
                        writer.WriteAttributeString("Name", Properties.Resources.FiberType);
                        // The fibre type text comes from the coupling type, not from
                        // FiberInformation as in the CD settings. PolarizationMaintaining maps to PM fibre
                        // and everything else to telecom.
                        if (pmdMeasure.FiberCouplingType == FiberCouplingType.PolarizationMaintaining)
                        {
                            writer.WriteString(Properties.Resources.FiberUsagePM);
                        }
                        else
                        {
                            writer.WriteString(Properties.Resources.FiberUsageTelecom);
                        }
                        writer.WriteEndElement();

                        writer.WriteEndElement();
                    }
                    // Closes Report. It must match the start element at the top of the loop, or
                    // the next file's Report would nest inside this one.
                    writer.WriteEndElement();
                }
                // Closes the root Reports element. Disposing the writer at the end of the using
                // block flushes and closes the file, and the transform depends on that before it
                // reads the file.
                writer.WriteEndElement();

            }

            return;
        }

        /// <summary>
        /// Makes the rows ascending by comparing only the first and last wavelength. For example,
        /// [1600, 1550, 1500] has first &gt; last and is reversed to [1500, 1550, 1600]. [1500,
        /// 1600, 1550] has first &lt; last and is returned unchanged, and so is any list whose end
        /// values are equal. An empty collection is returned as is, and the ascending case returns
        /// the same instance rather than a copy.
        /// </summary>
        private RgdDataCollection Sort(RgdDataCollection rgdDatas)
        {
            if (rgdDatas.Count > 0)
            {
                RgdDataCollection rgdDatasReverse = new RgdDataCollection();
                RgdDataCollection RgdDatasInOrder = new RgdDataCollection();

                if (rgdDatas[0].Wavelength > rgdDatas[rgdDatas.Count - 1].Wavelength)
                {
                    // we need to reverse
                    for (int i = 0; i < rgdDatas.Count; i++)
                    {
                        // Index Count-1-i walks from the end. With 3 rows, i = 0, 1, 2 reads
                        // indexes 2, 1, 0.
                        rgdDatasReverse.Add(rgdDatas[rgdDatas.Count - 1 - i]);
                    }

                    for (int i = 0; i < rgdDatasReverse.Count; i++)
                    {
                        // Copies the reversed rows into a second new collection in the same order,
                        // so the result matches rgdDatasReverse element for element.
                        RgdDatasInOrder.Add(rgdDatasReverse[i]);
                    }
                }
                else
                {
                    RgdDatasInOrder = rgdDatas;
                }

                return RgdDatasInOrder;
            }
            else
            {
                return rgdDatas;
            }
        }

        /// <summary>
        /// Entry point. xmlFile serves only as an intermediate file: it is written, transformed
        /// into htmlFile and then deleted. If loading or transforming throws, the delete is not
        /// reached and the XML file stays on disk. Both target files are overwritten if they exist.
        /// </summary>
        public void ConvertToHTML(List<OpticalDataWithFile> opticalDatas, string xslFile, string xmlFile, string htmlFile)
        {
            //build xml file
            BuildXML(opticalDatas, xmlFile, false);

            //load style sheets
            XmlResolver resolver = new XmlUrlResolver();
            // The first argument enables the XSLT document() function and the second enables
            // embedded script blocks, so the stylesheet may use both.
            XsltSettings settings = new XsltSettings(true,true);
            // The resolver sends the current user's default credentials when it fetches the
            // stylesheet and any resources it imports, includes or loads through document().
            resolver.Credentials = CredentialCache.DefaultCredentials;
            XslCompiledTransform stylesheet = new XslCompiledTransform();
            // Load compiles the stylesheet once per call using these settings and this resolver.
            // The Transform call that follows reads the XML file BuildXML has already closed and
            // writes its output to htmlFile.
            stylesheet.Load(xslFile, settings, resolver);

            //do transform
            stylesheet.Transform(xmlFile, htmlFile);

            //delete xml file
            System.IO.File.Delete(xmlFile);
        }
    }
}
