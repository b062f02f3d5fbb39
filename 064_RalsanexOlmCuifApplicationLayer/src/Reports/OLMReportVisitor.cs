/*
 * Turns one OLM measurement, plus any power-meter measures from the MeasureModel service, into a
 * tree of named blocks and fields that it writes through Reporter for a report template. Visit is
 * the single entry point and calls the process methods in a fixed order. That order matters
 * because getWavelengths and createPMResults fill the two wavelength dictionaries, which the
 * threshold and element-table sections read later. Most value cells are paired with a colour field
 * ("Green", "Red" or "White") chosen from threshold validator states. Labels come from localized
 * resources, and numbers come from the current OTDR and PM formatters, which the constructor
 * configures.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.Reports
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Framework.Application;
    using Ralsanex.Kernos.Framework.Ax;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Framework.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework.Mvc;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Olm.UI.LinkView;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Threshold;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Umm.Visitors;
    using Ralsanex.Umm;
    using ThresholdsValidator = Ralsanex.Olm.ThresholdsValidator;

    /// <summary>
    /// The OLM report visitor.
    /// </summary>
    public class OLMReportVisitor : ReportVisitor
    {
        /// <summary>
        /// The spanish.
        /// </summary>
        private const string Spanish = "Spanish";

        /// <summary>
        /// The german.
        /// </summary>
        private const string German = "German";

        /// <summary>
        /// The russian.
        /// </summary>
        private const string Russian = "Russian";

        /// <summary>
        /// The report type.
        /// </summary>
        private const string ReportTypeField = "ReportType";

        /// <summary>
        /// The report title.
        /// </summary>
        private const string ReportTitleField = "ReportTitle";

        /// <summary>
        /// The report text.
        /// </summary>
        private const string ReportTextField = "ReportText";

        /// <summary>
        /// The general Information Block.
        /// </summary>
        private const string GeneralInformationBlockTextField = "GeneralInformationBlockText";
                
        /// <summary>
        /// The file name.
        /// </summary>
        private const string FileNameTextField = "FileNameText";

        /// <summary>
        /// The test date.
        /// </summary>
        private const string TestDateTextField = "TestDateText";

        /// <summary>
        /// The time test took place.
        /// </summary>
        private const string TestTimeTextField = "TestTimeText";

        /// <summary>
        ///  The job ID of the test.
        /// </summary>
        private const string JobIDTextField = "JobIDText";

        // Summary:
        //     The name of the company that performed the optical
        //     measurement.
        /// <summary>
        /// The company.
        /// </summary>
        private const string CompanyTextField = "CompanyText";

        // Summary:
        //     Any comment about the optical measurement.
        private const string CommentsTextField = "CommentsText";

        // Summary:
        //     The name of the client using the test result.
        //
        // Remark:
        //     ex: The client performing the optical tests, the test validation
        //     Entity,...
        private const string CustomerTextField = "CustomerText";

        
        // Summary:
        //     The operator performing the test.
        /// <summary>
        /// The operator performing the test.
        /// </summary>
        private const string OperatorTextField = "OperatorText";

        // Summary:
        //     The unit used to perform the measurement.
        /// <summary>
        /// The unit used to perform the optical measurement.
        /// </summary>
        private const string UnitModelTextField = "UnitModelText";

        // Summary:
        //     The serial number identifying the Test Set that did the measurement.
        private const string UnitSerialTextField = "UnitSerialText";

        /// <summary>
        /// The  identifier Block.
        /// </summary>
        private const string IdentifierBlockTextField = "IdentifierBlockText";
        
        /// <summary>
        /// The  OLMLinkResult.
        /// </summary>
        private const string OLMLinkResultListBlockTextField = "OLMLinkResultListBlockText";

        /// <summary>
        /// The PMResult.
        /// </summary>
        private const string PMResultListBlockTextField = "PMResultListBlockText";
        
        /// <summary>
        /// The link Length.
        /// </summary>
        private const string LinkLengthTextField = "LinkLengthText";

        /// <summary>
        /// The Acquisition Status.
        /// </summary>
        private const string AcquisitionStatusTextField = "AcquisitionStatusText";

        /// <summary>
        /// The Link Wavelength .
        /// </summary>
        private const string OLMWavelengthTextField = "OLMWavelengthText";

        /// <summary>
        /// The Link Loss.
        /// </summary>
        private const string OLMLinkLossTextField = "OLMLinkLossText";

        /// <summary>
        /// The Link ORL.
        /// </summary>
        private const string OLMLinkOrlTextField = "OLMLinkOrlText";

        /// <summary>
        /// The PM Wavelength.
        /// </summary>
        private const string PMWavelengthTextField = "PMWavelengthText";

        /// <summary>
        /// The PM Power.
        /// </summary>
        private const string PMPowerTextField = "PMPowerText";

        /// <summary>
        /// The  OLM Test Parameters Block.
        /// </summary>
        private const string OLMTestParametersBlockTextField = "OLMTestParametersBlockText";

        /// <summary>
        /// The  Wavelength.
        /// </summary>
        private const string WavelengthTextField = "WavelengthFieldText";

        /// <summary>
        /// The  OLM test settings  Block.
        /// </summary>
        private const string OLMTestSettingsBlockTextField = "OLMTestSettingsBlockText";

        /// <summary>
        /// The  Lauch Fiber Length .
        /// </summary>
        private const string LauchFiberLengthTextField = "LauchFiberLengthText";

        /// <summary>
        /// The   Receive Fiber Length .
        /// </summary>
        private const string ReceiveFiberLengthTextField = "ReceiveFiberLengthText";

        /// <summary>
        /// The  IOR .
        /// </summary>
        private const string IORTextField = "IORText";

        /// <summary>
        /// The BackScater.
        /// </summary>
        private const string BackScatterTextField = "BackScatterText";

        /// <summary>
        /// The LinkView Block.
        /// </summary>
        private const string LinkViewBlockTextField = "LinkViewBlockText";

        /// <summary>
        /// The Elementtable  Block.
        /// </summary>
        private const string OLMTableBlockTextField = "OLMTableBlockText";

        /// <summary>
        /// The  OLMElementType .
        /// </summary>
        private const string OLMElementTypeTextField = "OLMElementTypeText";

        /// <summary>
        /// The OLMElement Position .
        /// </summary>
        private const string OLMElementPositionTextField = "OLMElementPositionText";

        /// <summary>
        /// The OLMElement Loss .
        /// </summary>
        private const string OLMElementLossTextField = "OLMElementLossText";

        /// <summary>
        /// The OLMElement Reflectance .
        /// </summary>
        private const string OLMElementReflectanceTextField = "OLMElementReflectanceText";

        /// <summary>
        /// The  OLMElement Diagnostic.
        /// </summary>
        private const string OLMElementDiagnosticTextField = "OLMElementDiagnosticText";

        /// <summary>
        /// The  OLM Pass Fail ThresholdBlock.
        /// </summary>
        private const string OLMPassFailThresholdBlockTextField = "OLMPassFailThresholdBlockText";

        /// <summary>
        /// The  PM Pass Fail ThresholdBlock.
        /// </summary>
        private const string PMPassFailThresholdBlockTextField = "PMPassFailThresholdBlockText";

        /// <summary>
        /// The OLM ThresholdMax LinkLength.
        /// </summary>
        private const string OLMThresholdMaxLinkLengthTextField = "OLMThresholdMaxLinkLengthText";

        /// <summary>
        /// The OLM ThresholdMin LinkLength .
        /// </summary>
        private const string OLMThresholdMinLinkLengthTextField = "OLMThresholdMinLinkLengthText";

        /// <summary>
        /// The Max LinkLoss.
        /// </summary>
        private const string MaxLinkLossTextField = "MaxLinkLossText";

        /// <summary>
        /// The Min LinkLoss  .
        /// </summary>
        private const string MinLinkLossTextField = "MinLinkLossText";

        /// <summary>
        /// The Max LinkORL.
        /// </summary>
        private const string MaxLinkORLTextField = "MaxLinkORLText";

        /// <summary>
        /// The  MaxSpliceLoss.
        /// </summary>
        private const string MaxSpliceLossTextField = "MaxSpliceLossText";

        /// <summary>
        ///  MaxConnectorLoss.
        /// </summary>
        private const string MaxConnectorLossTextField = "MaxConnectorLossText";

        /// <summary>
        /// The  MaxConnectorReflectance.
        /// </summary>
        private const string MaxConnectorReflectanceTextField = "MaxConnectorReflectanceText";
      
        /// <summary>
        ///  MaxSplitterLoss1By4 .
        /// </summary>
        private const string MaxSplitterLoss1By4TextField = "MaxSplitterLoss1By4Text";

        /// <summary>
        /// The  MaxSplitterLoss1By8.
        /// </summary>
        private const string MaxSplitterLoss1By8TextField = "MaxSplitterLoss1By8Text";

        /// <summary>
        /// The MaxSplitterLoss1By16.
        /// </summary>
        private const string MaxSplitterLoss1By16TextField = "MaxSplitterLoss1By16Text";

        /// <summary>
        /// The Max PM Power.
        /// </summary>
        private const string MaxPMPowerFieldTextField = "MaxPMPowerFieldText";

        /// <summary>
        /// The Min PM Power .
        /// </summary>
        private const string MinPMPowerFieldTextField = "MinPMPowerFieldText";

        #region General Information
        /// <summary>
        ///  The general Information Block.
        /// </summary>
        private const string GeneralInformationBlock = "GeneralInformation";

        /// <summary>
        /// The file name.
        /// </summary>
        private const string FileNameField = "FileName";

        /// <summary>
        /// The test date.
        /// </summary>
        private const string TestDateField = "TestDate";

        /// <summary>
        /// The time test took place.
        /// </summary>
        private const string TestTimeField = "TestTime";

        /// <summary>
        ///  The job ID of the test.
        /// </summary>
        private const string JobIDField = "JobID";

        // Summary:
        //     The name of the company that performed the optical
        //     measurement.
        /// <summary>
        /// The company.
        /// </summary>
        private const string CompanyField = "Company";

        // Summary:
        //     Any comment about the optical measurement.
        private const string CommentsField = "Comments";

        // Summary:
        //     The name of the client using the test result.
        //
        // Remark:
        //     ex: The client performing the optical tests, the test validation
        //     Entity,...
        private const string CustomerField = "Customer";

        
        // Summary:
        //     The operator performing the test.
        /// <summary>
        /// The operator performing the test.
        /// </summary>
        private const string OperatorField = "Operator";

        // Summary:
        //     The unit used to perform the measurement.
        /// <summary>
        /// The unit used to perform the optical measurement.
        /// </summary>
        private const string UnitModelField = "UnitModel";

        // Summary:
        //     The serial number identifying the Test Set that did the measurement.
        private const string UnitSerialField = "UnitSerial";
        #endregion
        #region Indentifiers
        /// <summary>
        /// The Identification Block.
        /// </summary>
        private const string IdentificationBlock = "Identification";

        /// <summary>
        /// The IdentifierBlock.
        /// </summary>
        private const string IdentifierBlock = "Identifier";

        /// <summary>
        /// The name.
        /// </summary>
        private const string Name = "Name";

        /// <summary>
        /// The value.
        /// </summary>
        private const string Value = "Value";      

        #endregion
        /// <summary>
        /// The Results Block.
        /// </summary>
        private const string OLMResultsBlock = "Results";
        /// <summary>
        /// The display OLM results field.
        /// </summary>
        private const string DisplayOLMResultsField = "DisplayOLMResults";
        /// <summary>
        /// The display PM results field.
        /// </summary>
        private const string DisplayPMResultsField = "DisplayPMResults";
        /// <summary>
        /// The display separator results field.
        /// </summary>
        private const string DisplaySeparatorResultsField = "DisplaySeparatorResults";
        /// <summary>
        /// The display value field.
        /// </summary>
        private const string DisplayValueField = "DisplayValue";
        /// <summary>
        /// The Three wavelengths result section width.
        /// </summary>
        private const string ThreeWavelengthsResultSectionWidth = "ResultSectionWidth";
        /// <summary>
        ///  The  OLMLinkResult.
        /// </summary>

        private const string OLMLinkResultListBlock = "OLMLinkResultList";
        /// <summary>
        ///  The  OLMLinkResult.
        /// </summary>

        private const string OLMLinkResultBlock = "OLMLinkResult";

        /// <summary>
        /// The link Length Status.
        /// </summary>
        private const string LinkLengthStatusField = "LinklengthStatus";

        /// <summary>
        /// The link Length.
        /// </summary>
        private const string LinkLengthField = "Linklength";

        /// <summary>
        /// The Acquisition Status.
        /// </summary>
        private const string AcquisitionStatusField = "AcquisitionStatus";

        /// <summary>
        /// The Link Wavelength.
        /// </summary>
        private const string OLMWavelengthField = "OLMWavelength";        

        /// <summary>
        /// The Link Loss.
        /// </summary>
        private const string OLMLinkLossField = "OLMLinkLoss";

        /// <summary>
        /// The Link Loss status.
        /// </summary>
        private const string OLMLinkLossStatusField = "OLMLinkLossStatus";

        /// <summary>
        /// The Link ORL.
        /// </summary>
        private const string OLMLinkOrlField = "OLMLinkOrl";

        /// <summary>
        /// The Link ORL status.
        /// </summary>
        private const string OLMLinkOrlStatusField = "OLMLinkOrlStatus";

        /// <summary>
        ///  The  PMResultBlock.
        /// </summary>
        private const string PMResultListBlock = "PMResultList";

        /// <summary>
        ///  The  PMResultBlock.
        /// </summary>
        private const string PMResultBlock = "PMResult";

        /// <summary>
        /// The PM Wavelength.
        /// </summary>
        private const string PMWavelengthField = "PMWavelength";        

        /// <summary>
        /// The PM Power.
        /// </summary>
        private const string PMPowerField = "PMPower";

        /// <summary>
        /// The PM Power status.
        /// </summary>
        private const string PMPowerStatusField = "PMPowerStatus";

        /// <summary>
        /// The PassFailThresholds Block.
        /// </summary>
        private const string PassFailThresholdsBlock = "PassFailThresholds";
               
        /// <summary>
        /// The display OLM results field.
        /// </summary>
        private const string DisplayOLMThresholdField = "DisplayOLMThreshold";

        /// <summary>
        /// The display PM results field.
        /// </summary>
        private const string DisplayPMThresholdField = "DisplayPMThreshold";

        /// <summary>
        /// The DisplayValue field.
        /// </summary>
        private const string DisplayThresholdValueField = "DisplayThreshold";
        /// <summary>
        /// The Three wavelengths result section width field.
        /// </summary>
        private const string ThreeWavelengthsThresholdsSectionWidth = "ThresholdSectionWidth";

        /// <summary>
        /// The OLM PassFail ThresholdListBlock.
        /// </summary>
        private const string OLMPassFailThresholdListBlock = "OLMPassFailThresholdList";

        /// <summary>
        /// The OLM PassFail ThresholdBlock.
        /// </summary>
        private const string OLMPassFailThresholdBlock = "OLMPassFailThreshold";

        /// <summary>
        /// The ThresholdMaxLinkLength.
        /// </summary>
        private const string OLMThresholdMaxLinkLengthField = "OLMThresholdMaxLinkLength";

        /// <summary>
        /// The ThresholdMinLinkLength.
        /// </summary>
        private const string OLMThresholdMinLinkLengthField = "OLMThresholdMinLinkLength";

        /// <summary>
        /// The ThresholdWavelength.
        /// </summary>
        private const string OLMThresholdWavelengthField = "OLMThresholdWavelength";

        /// <summary>
        /// The  Max LinkLoss .
        /// </summary>
        private const string MaxLinkLossField = "MaxLinkLoss";

        /// <summary>
        /// The  Min LinkLoss .
        /// </summary>
        private const string MinLinkLossField = "MinLinkLoss";

        /// <summary>
        ///  The Max Link ORL.
        /// </summary>
        private const string MaxLinkORLField = "MaxLinkORL";      

        /// <summary>
        ///  The Max Splice Loss.
        /// </summary>
        private const string MaxSpliceLossField = "MaxSpliceLoss";

        /// <summary>
        ///  The Max Connector Loss.
        /// </summary>
        private const string MaxConnectorLossField = "MaxConnectorLoss";

        /// <summary>
        ///  The Max Connector Reflectance.
        /// </summary>
        private const string MaxConnectorReflectanceField = "MaxConnectorReflectance";

        /// <summary>
        /// The Max Splitter Loss 1/4 .
        /// </summary>
        private const string MaxSplitterLoss1By4 = "MaxSplitterLoss1By4";

        /// <summary>
        /// The Max Splitter Loss 1/8 .
        /// </summary>
        private const string MaxSplitterLoss1By8 = "MaxSplitterLoss1By8";

        /// <summary>
        /// The Max Splitter Loss 1/16 .
        /// </summary>
        private const string MaxSplitterLoss1By16 = "MaxSplitterLoss1By16";

        /// <summary>
        /// The PassFail Thresholds Block.
        /// </summary>
        private const string PMPassFailThresholdListBlock = "PMPassFailThresholdList";

        /// <summary>
        /// The PM Pass Fail ThresholdBlock.
        /// </summary>
        private const string PMPassFailThresholdBlock = "PMPassFailThreshold";

        /// <summary>
        /// The ThresholdWaveLength.
        /// </summary>
        private const string PMThresholdWaveLengthField = "PMThresholdWaveLength";

        /// <summary>
        /// The Max PowerField.
        /// </summary>
        private const string MaxPMPowerField = "MaxPMPower";

        /// <summary>
        /// The Min PowerField.
        /// </summary>
        private const string MinPMPowerField = "MinPMPower";

        
        #region Test Parameters

        /// <summary>
        /// The OLM Test Parameters Block.
        /// </summary>
        private const string OLMTestParametersBlock = "OLMTestParameters";

        /// <summary>
        /// The Wavelength.
        /// </summary>
        private const string WavelengthField = "Wavelength";
        #endregion

        #region Test settings

        /// <summary>
        /// The OLM test settings  Block.
        /// </summary>
        private const string OLMTestSettingsBlock = "OLMTestSettings";

        /// <summary>
        /// The Lauch Fiber Length .
        /// </summary>
        private const string LauchFiberLengthField = "LaunchFiber";

        /// <summary>
        /// The  Receive Fiber Length .
        /// </summary>
        private const string ReceiveFiberLengthField = "ReceiveFiber";

        /// <summary>
        /// The IOR .
        /// </summary>
        private const string IORField = "IOR";

        /// <summary>
        /// The Back Scatter.
        /// </summary>
        private const string BackScatterField = "BackScatter";
       #endregion


        /// <summary>
        /// The  LinkView  Block.
        /// </summary>
        private const string LinkViewBlock = "LinkView";

        // <summary>
        //  The  OLMTable Block.
        // </summary>
        private const string OLMTableBlock = "OLMTable";

        /// <summary>
        /// The  OLMTable Wavelength List .
        /// </summary>
        private const string OLMTableWavelengthListField = "OLMTableWavelengthList";

        /// <summary>
        /// The  OLMTable Wavelength .
        /// </summary>
        private const string OLMTableWavelengthField = "OLMTableWavelength";
      

        /// <summary>
        /// The  OLMTableWavelength  ID .
        /// </summary>
        private const string OLMTableWavelengthIDField = "WavelengthID";

        /// <summary>
        /// The  OLMTableElement List .
        /// </summary>
        private const string OLMTableElementListField = "OLMTableElementList";

        /// <summary>
        /// The  OLMTableElement .
        /// </summary>
        private const string OLMTableElementField = "OLMTableElement";

        /// <summary>
        /// The  OLM Element Type .
        /// </summary>
        private const string OLMElementTypeField = "OLMElementType";

        /// <summary>
        /// The OLM Element Position .
        /// </summary>
        private const string OLMElementPositionField = "OLMElementPosition";

        /// <summary>
        /// The OLM Element Loss1 .
        /// </summary>
        private const string OLMElementLoss1Field = "OLMElementLoss1";

        /// <summary>
        /// The OLM Element Loss2 .
        /// </summary>
        private const string OLMElementLoss2Field = "OLMElementLoss2";

        /// <summary>
        /// The OLM Element Loss3 .
        /// </summary>
        private const string OLMElementLoss3Field = "OLMElementLoss3";

        /// <summary>
        /// The OLM Element Loss4 .
        /// </summary>
        private const string OLMElementLoss4Field = "OLMElementLoss4";
        
        /// <summary>
        /// The OLM Element  Reflectance 1 .
        /// </summary>
        private const string OLMElementReflectance1Field = "OLMElementReflectance1";

        /// <summary>
        /// The OLM Element Reflectance 2 .
        /// </summary>
        private const string OLMElementReflectance2Field = "OLMElementReflectance2";

        /// <summary>
        ///  The OLM Element Reflectance 3 .
        /// </summary>
        private const string OLMElementReflectance3Field = "OLMElementReflectance3";

        /// <summary>
        ///  The OLM Element Reflectance 4 .
        /// </summary>
        private const string OLMElementReflectance4Field = "OLMElementReflectance4";

        /// <summary>
        ///  The OLM Element Diagnostic .
        /// </summary>
        private const string OLMElementDiagnosticField = "OLMElementDiagnostic";

        /// <summary>
        ///  The No of WaveLengthsUsed.
        /// </summary>
        private const string NoOfWaveLengthsUsedField = "Count";

        /// <summary>
        ///  The  DistanceUnit.
        /// </summary>
        private const string DistanceUnitField = "DistanceUnit";

        /// <summary>
        ///  The  OLMElementTitle.
        /// </summary>
        private const string OLMElementTitleField = "OLMElementTitle";

        /// <summary>
        ///  The  OLMElementLossStatus 1 .
        /// </summary>
        private const string OLMElementLossStatus1Field = "OLMElementLossStatus1";

        /// <summary>
        ///  The  OLMElementLossStatus 2 .
        /// </summary>
        private const string OLMElementLossStatus2Field = "OLMElementLossStatus2";

        /// <summary>
        ///  The  OLMElementLossStatus 3 .
        /// </summary>
        private const string OLMElementLossStatus3Field = "OLMElementLossStatus3";

        /// <summary>
        ///  The  OLMElementLossStatus 4 .
        /// </summary>
        private const string OLMElementLossStatus4Field = "OLMElementLossStatus4";

        /// <summary>
        ///  The  OLMElementReflectanceStatus 1.
        /// </summary>
        private const string OLMElementReflectanceStatus1Field = "OLMElementReflectanceStatus1";

        /// <summary>
        ///  The  OLMElementReflectanceStatus 2.
        /// </summary>
        private const string OLMElementReflectanceStatus2Field = "OLMElementReflectanceStatus2";

        /// <summary>
        ///  The OLMElementReflectanceStatus 3.
        /// </summary>
        private const string OLMElementReflectanceStatus3Field = "OLMElementReflectanceStatus3";

        /// <summary>
        ///  The  OLMElementReflectanceStatus 4 .
        /// </summary>
        private const string OLMElementReflectanceStatus4Field = "OLMElementReflectanceStatus4";

        /// <summary>
        ///  The passed color.
        /// </summary>
        private const string passColor = "Green";

        /// <summary>
        ///  The failed color.
        /// </summary>
        private const string failColor = "Red";

        /// <summary>
        ///  The no color.
        /// </summary>
        private const string noColor = "White";

        /// <summary>
        ///  The cie icon logo field.
        /// </summary>
        private const string CieIconField = "CompanyIcon";

        /// <summary>
        ///  The linkview icon field.
        /// </summary>
        private const string LinkViewIconField = "LinkViewIcon";

        /// <summary>
        /// The pass fail status icon logo field.
        /// </summary>
        private const string StatusImageField = "StatusImage";

        /// <summary>
        ///  The signature logo Field.
        /// </summary>
        private const string SignatureTextField = "SignatureText";

        /// <summary>
        /// The string constant none.
        /// </summary>
        private const string NONE = "NONE";

        /// <summary>
        /// The string constant show.
        /// </summary>
        private const string SHOW = "SHOW";

        /// <summary>
        /// The splitter ratio.
        /// </summary>
        private const string splitterRatio = "1:";

        /// <summary>
        /// The string constant OLM.
        /// </summary>
        private const string OLM = "OLM";

        /// <summary>
        /// The string constant PowerMeter.
        /// </summary>
        private const string POWERMETER = "POWERMETER"; 
        /// <summary>
        /// The string constant Both.
        /// </summary>
        private const string BOTH = "BOTH";

        /// <summary>
        /// The string constant question.
        /// </summary>
        private const string QUESTION = "?";

        /// <summary>
        /// The Otdr Graph Block Text Field.
        /// </summary>
        private const string OtdrGraphBlockTextField = "OtdrGraphBlockText";

        /// <summary>
        /// The Otdr Graph  Block.
        /// </summary>
        private const string OtdrGraphBlock = "OtdrGraph";    

        /// <summary>
        /// The Otdr Graph logo Field.
        /// </summary>
        private const string OtdrGraphIconField = "OtdrGraphIcon";

        /// <summary>
        /// The oLM element number text field.
        /// </summary>
        private const string OLMElementNumberTextField = "OLMElementNumberText";

        /// <summary>
        /// The OLM element number field.
        /// </summary>
        private const string OLMElementNumberField = "OLMElementNumber";
        /// <summary>
        /// The oLM element no header display field.
        /// </summary>
        private const string OLMElementNoHeaderDisplayField = "OLMElementNoHeaderDisplay";
        /// <summary>
        /// The oLM element graphic display field.
        /// </summary>
        private const string OLMElementGraphicDisplayField = "OLMElementGraphicDisplay";

        /// <summary>
        /// The work context.
        /// </summary>
        private IWorkContext workContext;

        /// <summary>
        /// The power meter formatter.
        /// </summary>
        private PMFormatter pmFormatter;

        /// <summary>
        /// The images directory name.
        /// </summary>
        private string imagesDirectoryName;

        /// <summary>
        /// The cie icon file name.
        /// </summary>
        private string cieIconFileName;

        /// <summary>
        /// The linkview file name.
        /// </summary>
        private string linkViewFileName;

        /// <summary>
        /// The pass icon file name.
        /// </summary>
        private string passIconFileName;

        /// <summary>
        /// The fail icon file name.
        /// </summary>
        private string failIconFileName;

        /// <summary>
        /// The mesurement index.
        /// </summary>
        private int MEASUREMENT_INDEX;

        /// <summary>
        /// The otdr Graph file name.
        /// </summary>
        private string otdrGraphFileName;

        /// <summary>
        /// The global pass fail status.
        /// </summary>
        private Ralsanex.FastReporter.LinkViewData.LinkViewData.Status globalPassFailStatus = Ralsanex.FastReporter.LinkViewData.LinkViewData.Status.Pass;

        /// <summary>
        /// The OLM merged.
        /// </summary>
        private readonly string OLMMerged = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_GROUP;

        /// <summary>
        /// The  dictionary of waveLengths used. 
        /// </summary>
        private SortedDictionary<double, string> dictionaryOLMWaveLengthUsed;

        /// <summary>
        /// The  dictionary of waveLengths used. 
        /// </summary>
        private SortedDictionary<double, string> dictionaryPMWaveLengthUsed;
        #region FormattedString

       

        /// <summary>
        /// The comma.
        /// </summary>
        private string comma = ";";

        /// <summary>
        /// The space.
        /// </summary>
        private string space = " ";

        /// <summary>
        /// The plus.
        /// </summary>
        private string plus = "+";

        /// <summary>
        /// The asterisk.
        /// </summary>
        private string asterisk = "*";

        /// <summary>
        /// The first wave length.
        /// </summary>
        private string firstWaveLength = "1310";

        /// <summary>
        /// The second wave length.
        /// </summary>
        private string secondWaveLength = "1490";

        /// <summary>
        /// The third wave length.
        /// </summary>
        private string thirdWaveLength = "1550";

        /// <summary>
        /// The fourth wave length.
        /// </summary>
        private string fourthWaveLength = "1625";

        /// <summary>
        /// The default value.
        /// </summary>
        private string defaultValue = "---";

        /// <summary>
        /// The col.
        /// </summary>
        private string colon = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SYMBOL_COLON;

        /// <summary>
        /// The element counter.
        /// </summary>
        private int elementCounter = 1;

        #endregion

        /// <summary>
        /// The span start element.
        /// </summary>
        private LinkElement spanStartElement;

        /// <summary>
        /// The span end element.
        /// </summary>
        private LinkElement spanEndElement;

        /// <summary>
        /// Initializes a new instance of the <see cref="OLMReportVisitor"/> class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="cieIconFileName">The cie icon file name.</param>
        /// <param name="imagesDirName">The images directory name.</param>
        /// <param name="linkViewIconFileName">The link view icon file name.</param>
        /// <param name="otdrGraphIconFileName">The otdr graph icon file name.</param>
        /// <param name="passIconFileName">The pass icon file name.</param>
        /// <param name="failIconFileName">The fail icon file name.</param>
        /// <param name="globalPassFailStatus">The global pass fail status.</param>
        public OLMReportVisitor(IWorkContext workContext, string cieIconFileName, string imagesDirName, string linkViewIconFileName, string otdrGraphIconFileName, string passIconFileName, string failIconFileName, FastReporter.LinkViewData.LinkViewData.Status globalPassFailStatus)
        {
            // The image file names are stored as given. Visit treats a null or empty name as "emit
            // nothing for this image". It joins any other name onto imagesDirectoryName with
            // Path.Combine. The status passed in decides which result icon and text Visit writes,
            // so it must already reflect the whole measurement.
            this.cieIconFileName = cieIconFileName;
            this.linkViewFileName = linkViewIconFileName;
            this.otdrGraphFileName = otdrGraphIconFileName;
            this.passIconFileName = passIconFileName;
            this.failIconFileName = failIconFileName;
            this.imagesDirectoryName = imagesDirName;            
            this.globalPassFailStatus = globalPassFailStatus;
            this.workContext = workContext;

            // The object returned by PMFormatter.CurrentFormatter is changed in place. Power is
            // set to dBm. The NumberFormat of its Power value, read as a CultureInfo, gets the
            // PMLow and PMHigh resource texts as its infinity symbols. A power of negative or
            // positive infinity is therefore printed as those texts wherever that number format is
            // used.
            this.pmFormatter = PMFormatter.CurrentFormatter;
            this.pmFormatter.PowerUnit = Unit.dBm;
            System.Globalization.CultureInfo cultureInfo = this.pmFormatter.Power as System.Globalization.CultureInfo;
            cultureInfo.NumberFormat.NegativeInfinitySymbol = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.PMLow;
            cultureInfo.NumberFormat.PositiveInfinitySymbol = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.PMHigh;
            // The distance unit from application settings is set on
            // OtdrFormatter.CurrentFormatter. Link length, fiber lengths, element positions and
            // the Position column header all go through that object in this class, so they all use
            // this unit.
            OtdrFormatter.CurrentFormatter.DistanceUnit = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.DistanceUnit;
        }

        /// <summary>
        /// Visits the specified measure.
        /// </summary>
        /// <param name="olmMeasurement">The measure.</param>
        public void Visit(Ralsanex.Olm.OlmMeasurement olmMeasurement)
        {
            // CanVisit, Enter and Visited come from the ReportVisitor base. Everything this
            // visitor writes for the measurement falls between Enter and Visited, inside one block
            // named "Measure" that is opened and closed here.
            if (this.CanVisit(olmMeasurement, typeof(OlmMeasurement)))
            {
                string resultIcon = string.Empty;
                string resultText = string.Empty;
                this.Enter();
                this.Reporter.BlockOpen("Measure");

                // The company icon field is written only when a file name was given. The template
                // receives the full path, i.e. imagesDirectoryName and the file name joined by
                // Path.Combine.
                if (!string.IsNullOrEmpty(cieIconFileName))
                {
                    this.Reporter.FieldValue(CieIconField, System.IO.Path.Combine(this.imagesDirectoryName, cieIconFileName));
                }

                // The signature label gets the colon resource appended, like most labels in this
                // class. The report text is a fixed resource, not taken from the measurement.
                this.Reporter.FieldValue(ReportTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.MENU_REPORT);
                this.Reporter.FieldValue(SignatureTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_SIGNATURE + this.colon);
                // Only Pass and Fail select an icon and a text. For any other status, resultIcon
                // stays empty and the three result fields below are skipped. A Pass or Fail status
                // whose icon file name is null or empty also skips them, because the check is on
                // the icon name, not on the status.
                if (this.globalPassFailStatus == FastReporter.LinkViewData.LinkViewData.Status.Pass)
                {
                    resultIcon = this.passIconFileName;
                    resultText = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.Pass_Str;
                }
                else if (this.globalPassFailStatus == FastReporter.LinkViewData.LinkViewData.Status.Fail)
                {
                    resultIcon = this.failIconFileName;
                    resultText = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.Fail_Str;
                }

                if (!string.IsNullOrEmpty(resultIcon))
                {
                    // Result carries the enum name, for example "Pass" or "Fail", which a template
                    // can test. ResultText carries the localized word, and StatusImage carries the
                    // full icon path.
                    this.Reporter.FieldValue("Result", this.globalPassFailStatus.ToString());
                    this.Reporter.FieldValue("ResultText", resultText);
                    this.Reporter.FieldValue(StatusImageField, System.IO.Path.Combine(this.imagesDirectoryName, resultIcon));
                }

                // The link view block and the OTDR graph block each appear only when their image
                // file name is non-empty. Each holds a localized title and the image path joined
                // onto the images directory.
                if (!string.IsNullOrEmpty(linkViewFileName))
                {
                    this.Reporter.BlockOpen(LinkViewBlock);
                    this.Reporter.FieldValue(LinkViewBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.TC_LINK_VIEW);
                    this.Reporter.FieldValue(LinkViewIconField, System.IO.Path.Combine(this.imagesDirectoryName, linkViewFileName));
                    this.Reporter.BlockClose(LinkViewBlock);
                }

                if (!string.IsNullOrEmpty(otdrGraphFileName))
                {
                    this.Reporter.BlockOpen(OtdrGraphBlock);
                    this.Reporter.FieldValue(OtdrGraphBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.TC_OTDR_GRAPH);
                    this.Reporter.FieldValue(OtdrGraphIconField, System.IO.Path.Combine(this.imagesDirectoryName, otdrGraphFileName));
                    this.Reporter.BlockClose(OtdrGraphBlock);
                }

                // The section order is required. processResults builds dictionaryPMWaveLengthUsed
                // through createPMResults. processOLMTestParameters builds
                // dictionaryOLMWaveLengthUsed through getWavelengths. processPassFailThresholds
                // and processOLMTable come after both and leave out their sections when those
                // dictionaries are null or empty. Moving either consumer earlier would drop its
                // section.
                processReportTitle(olmMeasurement);
                this.processGeneralInformation(olmMeasurement);
                this.processIdentification(olmMeasurement);
                this.processResults(olmMeasurement);
                this.processOLMTestParameters(olmMeasurement);
                this.processPassFailThresholds(olmMeasurement);
                this.processTestSettings(olmMeasurement);
                // Both flags are booleans turned into upper-case text, so true arrives as "TRUE"
                // and false as "FALSE". The first comes from the EnableOTDRGraphic setting and the
                // second from the IOtdrBellcoreOperation service. The same pair is written again
                // on the OLMTable block, on each wavelength entry and on each element row, so each
                // of those blocks carries its own copy.
                this.Reporter.FieldValue(OLMElementNoHeaderDisplayField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic.ToString().ToUpper());
                this.Reporter.FieldValue(OLMElementGraphicDisplayField, this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.IOtdrBellcoreOperation>().IsOtdrGraphAvailable.ToString().ToUpper());
                this.processOLMTable(olmMeasurement);
                this.Reporter.BlockClose("Measure");
                this.Visited(olmMeasurement, typeof(OlmMeasurement));
            }
        }

        /// <summary>
        /// Process Report Title
        /// </summary>
        /// <param name="olmMeasurement">Olm measure</param>
        private void processReportTitle(OlmMeasurement olmMeasurement)
        {
            // Starts from the OLM-only title and type OLM. These defaults stay when the
            // measurement has no wavelengths and there are no PM measures either, so a title is
            // always written.
            string reportTitle = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.OLMReportTitle;
            string reportType = OLM;

            // The branches test two facts. The first is whether WavelengthsUsed is non-null with
            // at least one entry. The second is whether the MeasureModel PMMeasurement list is
            // non-null with at least one measure. Both true gives the combined title with type
            // OLM. OLM only keeps the defaults. PM only gives the PM title with type POWERMETER.
            if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Length > 0 && this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement != null
                && this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement.Count > 0)
            {
                reportTitle = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.OLMAndPMReportTitle;
                reportType = OLM;
            }
            else if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Length > 0)
            {
                reportType = OLM;
            }
            else if (this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement != null
                && this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement.Count > 0)
            {
                reportTitle = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.PMReportTitle;
                reportType = POWERMETER;
            }

            // ReportType and ReportTitle are written at the Measure level, before
            // GeneralInformation opens, so they sit outside every section block.
            this.Reporter.FieldValue(ReportTypeField, reportType);
            this.Reporter.FieldValue(ReportTitleField, reportTitle);
        }

        #region General information

        /// <summary>
        /// Process general Information
        /// </summary>
        /// <param name="olmMeasurement">Olm measurement</param>
        private void processGeneralInformation(OlmMeasurement olmMeasurement)
        {
            // Date and time are formatted by this freshly created OtdrFormatter, not by
            // OtdrFormatter.CurrentFormatter. The time is formatted with false as its second
            // argument. All other OTDR values in this class use the current formatter.
            OtdrFormatter otdrFormatter = new OtdrFormatter();
            string operatorA = string.Empty;
            string unitModel = string.Empty;
            string unitSerial = string.Empty;
            // Inside GeneralInformation the labels are written first, by
            // procesGeneralInformationMultiLingualText, then the values. The block is always
            // emitted, even when every value is empty.
            this.Reporter.BlockOpen(GeneralInformationBlock);
            // The file name is taken from the status strip service's full file name text, not from
            // the measurement. It is trimmed here and then broken by WrapText into pieces of at
            // most 50 characters.
            string filename = this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.IStatusStripMessageService>().FullFileNameText.Trim();
            this.procesGeneralInformationMultiLingualText();
            this.Reporter.FieldValue(FileNameField, OLMReportVisitor.WrapText(filename, 50));
            this.Reporter.FieldValue(TestDateField, otdrFormatter.FormatDate(olmMeasurement.DateTime));
            this.Reporter.FieldValue(TestTimeField, otdrFormatter.FormatTime(olmMeasurement.DateTime, false));
            // Without JobInformation the four job fields are still written, as empty strings, so
            // the template finds them in both cases. With it, each of the four texts is trimmed
            // before being written.
            if (olmMeasurement.JobInformation != null)
            {
                this.Reporter.FieldValue(JobIDField, olmMeasurement.JobInformation.Id.Trim());
                this.Reporter.FieldValue(CompanyField, olmMeasurement.JobInformation.CompanyName.Trim());
                this.Reporter.FieldValue(CommentsField, olmMeasurement.JobInformation.Comment.Trim());
                this.Reporter.FieldValue(CustomerField, olmMeasurement.JobInformation.CustomerName.Trim());
            }
            else
            {
                this.Reporter.FieldValue(JobIDField, string.Empty);
                this.Reporter.FieldValue(CompanyField, string.Empty);
                this.Reporter.FieldValue(CommentsField, string.Empty);
                this.Reporter.FieldValue(CustomerField, string.Empty);
            }

            // Operator, unit model and serial number each default to an empty string. Each is
            // replaced only when its source is non-null. A null UnitA leaves both unit fields
            // empty, and a null ModelName or SerialNumber empties only its own field.
            if (olmMeasurement.OperatorA != null)
            {
                operatorA = olmMeasurement.OperatorA.Trim();
            }

            if (olmMeasurement.UnitA != null && olmMeasurement.UnitA.ModelName != null)
            {
                unitModel = olmMeasurement.UnitA.ModelName.Trim();
            }

            if (olmMeasurement.UnitA != null && olmMeasurement.UnitA.SerialNumber != null)
            {
                unitSerial = olmMeasurement.UnitA.SerialNumber.Trim();
            }

            this.Reporter.FieldValue(OperatorField, operatorA);
            this.Reporter.FieldValue(UnitModelField, unitModel);
            this.Reporter.FieldValue(UnitSerialField, unitSerial);

            this.Reporter.BlockClose(GeneralInformationBlock);
        }

        /// <summary>
        /// Process general Information multilingual text
        /// </summary>
        private void procesGeneralInformationMultiLingualText()
        {
            // Every label here except the block title and the file name label gets the colon
            // resource appended. The file name label is written from its resource unchanged.
            this.Reporter.FieldValue(GeneralInformationBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_GENERAL);
            this.Reporter.FieldValue(FileNameTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.MEASURE_INFO_FILE_NAME);
            this.Reporter.FieldValue(TestDateTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_DATE + this.colon);
            this.Reporter.FieldValue(TestTimeTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_TIME + this.colon);
            this.Reporter.FieldValue(JobIDTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLJOBID + this.colon);
            this.Reporter.FieldValue(CompanyTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLCOMPANY + this.colon);
            this.Reporter.FieldValue(CommentsTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLPREFERENCE_COMMENTS + this.colon);
            this.Reporter.FieldValue(CustomerTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLCUSTOMER + this.colon);
            this.Reporter.FieldValue(OperatorTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LBLOPERATOR + this.colon);
            this.Reporter.FieldValue(UnitModelTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_UNIT_MODEL + this.colon);
            this.Reporter.FieldValue(UnitSerialTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_UNIT_SERIAL + this.colon);
        }
        #endregion

        #region Identifiers

        /// <summary>
        /// Process Identification
        /// </summary>
        /// <param name="olmMeasurement">olm measure</param>
        private void processIdentification(OlmMeasurement olmMeasurement)
        {
            // The Identification block and its title appear only when CustomIDList has at least
            // one entry. Each custom ID becomes its own Identifier block, in list order, holding
            // Name and Value exactly as stored.
            if (olmMeasurement.CustomIDList != null && olmMeasurement.CustomIDList.Count > 0)
            {
                this.Reporter.BlockOpen(IdentificationBlock);
                this.Reporter.FieldValue(IdentifierBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_IDENTIFIERS_COL);
                foreach (CustomID customId in olmMeasurement.CustomIDList)
                {
                    this.Reporter.BlockOpen(IdentifierBlock);
                    this.Reporter.FieldValue(Name, customId.Name);
                    this.Reporter.FieldValue(Value, customId.Value);

                    this.Reporter.BlockClose(IdentifierBlock);
                }

                this.Reporter.BlockClose(IdentificationBlock);
            }
        }
        #endregion

        #region Results

        /// <summary>
        /// Process Results
        /// </summary>
        /// <param name="olmMeasurement">process result</param>
        private void processResults(OlmMeasurement olmMeasurement)
        {
            // Inside Results the order is fixed. First come the display switches and labels, then
            // link length with its colour, acquisition status and section width, and last the OLM
            // and PM result lists. createPMResults must stay here, because it is what builds
            // dictionaryPMWaveLengthUsed for the thresholds section.
            this.Reporter.BlockOpen(OLMResultsBlock);
            createResultDisplayBlocks(olmMeasurement);
            this.procesResultsMultiLingualText();
            // getLinkLengthStatus returns None when LinkLength is NaN, and None falls to the white
            // branch below.
            Ralsanex.Kernos.MeasureState state = getLinkLengthStatus(olmMeasurement);
            string color = noColor;
            // The validator gives a length within a set limit as ExceedThresholdWarning and one past it as ExceedThresholdFail.
            if (state == MeasureState.Pass || state == MeasureState.ExceedThresholdWarning)
            {
                color = passColor;
            }
            else if (state == MeasureState.Fail || state == MeasureState.ExceedThresholdFail)
            {
                color = failColor;
            }
            else
            {
                color = noColor;
            }

            // The colour field is written before the length value it describes. The length is
            // formatted with its unit by getLinkLength.
            this.Reporter.FieldValue(LinkLengthStatusField, color);
            this.Reporter.FieldValue(LinkLengthField, getLinkLength(olmMeasurement));
            this.Reporter.FieldValue(AcquisitionStatusField, getAcquisitionStatus(olmMeasurement));
            // The section width is "60%" when exactly three wavelengths were used, and "50%" for
            // any other count, including an empty or null array. processPassFailThresholds applies
            // the same rule to the thresholds section width.
            string sectionWidth = "50%";
            if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Length == 3)
            {
                sectionWidth = "60%";
            }

            this.Reporter.FieldValue(ThreeWavelengthsResultSectionWidth, sectionWidth);
            createOLMResults(olmMeasurement);            
            createPMResults();
            this.Reporter.BlockClose(OLMResultsBlock);
        }

        /// <summary>
        /// This Method created Result Display Blocks
        /// </summary>
        /// <param name="olmMeasurement"></param>
        private void createResultDisplayBlocks(OlmMeasurement olmMeasurement)
        {
            // olmResult and pmResult only record whether each part was switched on, so that
            // DisplayValue can be chosen afterwards. Both on gives BOTH, OLM only gives OLM and PM
            // only gives POWERMETER. When neither is on, no DisplayValue field is written at all.
            string olmResult = string.Empty;
            string pmResult = string.Empty;

            // OLM results are switched on when WavelengthsUsed has at least one entry. NaN entries
            // count here, although getWavelengths skips them later, so a list of only NaN values
            // switches the results on while the element table stays off.
            if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Length > 0)
            {
                this.Reporter.FieldValue(DisplayOLMResultsField, SHOW);
                this.Reporter.FieldValue(DisplaySeparatorResultsField, SHOW);
                olmResult = SHOW;
            }
            else
            {
                this.Reporter.FieldValue(DisplayOLMResultsField, NONE);
                this.Reporter.FieldValue(DisplaySeparatorResultsField, NONE);
            }

            // PM results are switched on when the MeasureModel service's PMMeasurement list is
            // non-null and non-empty. This branch writes DisplaySeparatorResults again after the
            // OLM branch above has written it, so both branches write that field.
            if (this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement != null &&
                this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement.Count > 0)
            {
                this.Reporter.FieldValue(DisplayPMResultsField, SHOW);
                this.Reporter.FieldValue(DisplaySeparatorResultsField, SHOW);
                pmResult = SHOW;
            }
            else
            {
                this.Reporter.FieldValue(DisplayPMResultsField, NONE);
                this.Reporter.FieldValue(DisplaySeparatorResultsField, NONE);
            }

            // The branches are tested in order, and BOTH takes precedence over either single part.
            if (olmResult == SHOW && pmResult == SHOW)
            {
                this.Reporter.FieldValue(DisplayValueField, BOTH);
            }
            else if (olmResult == SHOW)
            {
                this.Reporter.FieldValue(DisplayValueField, OLM);
            }
            else if (pmResult == SHOW)
            {
                if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Length > 0)
                {
                    this.Reporter.FieldValue(DisplayValueField, BOTH);
                }
                else
                {
                    this.Reporter.FieldValue(DisplayValueField, POWERMETER);
                }
            }
        }

        /// <summary>
        /// Process Results multi langauge Text
        /// </summary>
        private void procesResultsMultiLingualText()
        {
            // Labels for both result lists are written unconditionally, before it is known whether
            // either list will be emitted.
            this.Reporter.FieldValue(OLMLinkResultListBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_OLM_RESULTS);
            this.Reporter.FieldValue(PMResultListBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_PM_RESULTS);

            this.Reporter.FieldValue(LinkLengthTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LENGTH + this.colon);
            this.Reporter.FieldValue(AcquisitionStatusTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ACQUISTION_STATUS + this.colon);
        }

        /// <summary>
        /// Create OLM results
        /// </summary>
        /// <param name="olmMeasurement">Measurement</param>
        private void createOLMResults(OlmMeasurement olmMeasurement)
        {
            // The OLM link result list appears only when LinkResults has at least one entry.
            // Results whose wavelength is NaN are skipped, so when every result is skipped the
            // list is opened and closed with no rows.
            if (olmMeasurement.LinkResults != null && olmMeasurement.LinkResults.Count > 0)
            {
                this.Reporter.BlockOpen(OLMLinkResultListBlock);
                this.procesOLMResultsMultiLingualText();
              
                foreach (LinkResult linkResult in olmMeasurement.LinkResults)
                {
                    if (!double.IsNaN(linkResult.Wavelength))
                    {
                        this.Reporter.BlockOpen(OLMLinkResultBlock);
                        // Each row holds the formatted wavelength. For loss and for ORL, the
                        // colour field is written before its value. Both colours come from
                        // validators built for this row's wavelength.
                        this.Reporter.FieldValue(OLMWavelengthField, Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength));                       
                        this.Reporter.FieldValue(OLMLinkLossStatusField, getLinkLossStatus(olmMeasurement, linkResult));
                        this.Reporter.FieldValue(OLMLinkLossField, getLinkLoss(linkResult));
                        this.Reporter.FieldValue(OLMLinkOrlStatusField, getLinkOrlStatus(olmMeasurement, linkResult));
                        this.Reporter.FieldValue(OLMLinkOrlField, getLinkORL(linkResult));
                        this.Reporter.BlockClose(OLMLinkResultBlock);
                    }
                }

                this.Reporter.BlockClose(OLMLinkResultListBlock);
            }
        }

        /// <summary>
        /// Proces OLM results multi lingual text
        /// </summary>
        private void procesOLMResultsMultiLingualText()
        {           
            // The column headers put the unit resource in parentheses after the label: nm for
            // wavelength, dB for loss and ORL.
            this.Reporter.FieldValue(OLMWavelengthTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_WAVELENGTH + " (" + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.UNIT_NM + ")");
            this.Reporter.FieldValue(OLMLinkLossTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LINKLOSS + " (" + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.UNIT_DB + ")");
            this.Reporter.FieldValue(OLMLinkOrlTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LINKORL + " (" + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.UNIT_DB + ")");
        }

        /// <summary>
        ///  Create PM results
        /// </summary>
        private void createPMResults()
        {
            // When the PM list is null or empty, nothing is emitted and dictionaryPMWaveLengthUsed
            // is not created here. That in turn keeps the PM part of the thresholds section off.
            if (this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement != null)
            {
                List<IMeasure> pmOldMeasures = this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement;
                if (pmOldMeasures.Count > 0)
                {
                    // The dictionary is created anew before filling, so its entries come only from
                    // the measures in the current list.
                    this.dictionaryPMWaveLengthUsed = new SortedDictionary<double, string>();
                    this.Reporter.BlockOpen(PMResultListBlock);
                    this.procesPMResultsMultiLingualText();
                    // The foreach casts each IMeasure to PMMeasure, so an entry of another type
                    // throws InvalidCastException. Each measure must have at least one entry in
                    // Measures, because only Measures[0] is read for the wavelength, the status
                    // and the power.
                    foreach (Ralsanex.Kernos.Optical.PMMeasure pmMeasure in pmOldMeasures)
                    {
                        // This is the only place that builds dictionaryPMWaveLengthUsed. Only the
                        // first entry of each PM measure's Measures is used. Two PM measures at
                        // the same wavelength share a single dictionary entry.
                        this.dictionaryPMWaveLengthUsed[pmMeasure.Measures[0].Wavelength] = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(pmMeasure.Measures[0].Wavelength);
                        this.Reporter.BlockOpen(PMResultBlock);
                        // The row's wavelength is formatted by pmFormatter, while the dictionary
                        // key above uses the OTDR formatter. The power status colour is written
                        // before the power value, as in the OLM rows.
                        this.Reporter.FieldValue(PMWavelengthField, this.pmFormatter.FormatWavelength(pmMeasure.Measures[0].Wavelength));
                        this.Reporter.FieldValue(PMPowerStatusField, getPowerStatus(pmMeasure));
                        this.Reporter.FieldValue(PMPowerField, this.getFormattedPower(pmMeasure));
                        this.Reporter.BlockClose(PMResultBlock);
                    }

                    this.Reporter.BlockClose(PMResultListBlock);
                }
            }
        }

        /// <summary>
        /// Proces PM results multi lingual text
        /// </summary>
        private void procesPMResultsMultiLingualText()
        {
            // PM column headers follow the same pattern as the OLM ones, with the unit resource in
            // parentheses.
            this.Reporter.FieldValue(PMWavelengthTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_WAVELENGTH + " (" + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.UNIT_NM + ")");
            // Every ':' in the SC_POWER resource is removed before the dBm unit is appended, so a
            // label that ends in a colon still reads as a clean column header.
            this.Reporter.FieldValue(PMPowerTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_POWER.Replace(":", string.Empty) + " (" + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.UNIT_DBM + ")");
        }            
              

       

        #region OLM Measurements
        /// <summary>
        /// returns the status of link length according to thresholds fixed. 
        /// </summary>
        /// <param name="olmMeasurement"> olm measurement instance. </param>
        private static Kernos.MeasureState getLinkLengthStatus(OlmMeasurement olmMeasurement)
        {
            Kernos.MeasureState state = Kernos.MeasureState.None;
            // A NaN link length is never validated and stays None. NaN is passed as the
            // wavelength because link length does not depend on wavelength.
            if (!double.IsNaN(olmMeasurement.LinkLength))
            {
                // The validator is built with the measurement's thresholds and the measurement
                // itself. Its ValidateLinkLength result decides the colour chosen in
                // processResults.
                ThresholdsValidator thresholdsValiadator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
                state = thresholdsValiadator.ValidateLinkLength(olmMeasurement.LinkLength);
            }

            return state;
        }

        /// <summary>
        /// returns link length in kilometre format.
        /// </summary>
        /// <param name="olmMeasurement"> olm measurement instance. </param>
        private static string getLinkLength(OlmMeasurement olmMeasurement)
        {
            // Goes through getFormattedDistance, so the text carries the distance unit set in the
            // constructor. A NaN length is handed to the formatter unchanged.
            return OLMReportVisitor.getFormattedDistance(olmMeasurement.LinkLength);
        }

        /// <summary>
        /// returns acquisition status.
        /// </summary>
        /// <param name="olmMeasurement"> olm measurement instance. </param>
        private static string getAcquisitionStatus(OlmMeasurement olmMeasurement)
        {
            // Each known CompletionStatus maps to its own resource text. Any status not listed
            // leaves the result as an empty string, which is then written as the acquisition
            // status.
            string completionStatusText = string.Empty;
            if (olmMeasurement.CompletionStatus == CompletionStatus.NotDone)
            {
                completionStatusText = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ACQUISITION_STATUS_NOTCOMPLETED;
            }
            else if (olmMeasurement.CompletionStatus == CompletionStatus.Aborted)
            {
                completionStatusText = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ACQUISITION_STATUS_ABORTED;
            }
            else if (olmMeasurement.CompletionStatus == CompletionStatus.Completed)
            {
                completionStatusText = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ACQUISITION_STATUS_COMPLETED;
            }
            else if (olmMeasurement.CompletionStatus == CompletionStatus.LiveFiber)
            {
                completionStatusText = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ACQUISITION_STATUS_LIVE_FIBER_DETECTED;
            }
            else if (olmMeasurement.CompletionStatus == CompletionStatus.HardwareError)
            {
                completionStatusText = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ACQUISITION_STATUS_HARDWARE_ERROR;
            }

            return completionStatusText;
        }

        /// <summary>
        /// returns the status of link loss according to thresholds fixed. 
        /// </summary>
        /// <param name="olmMeasurement"> olm measurement instance. </param>
        /// <param name="linkResult"> link result instance. </param>
        private static string getLinkLossStatus(OlmMeasurement olmMeasurement, LinkResult linkResult)
        {

            // The result is white in two cases. The first is a NaN loss, where no validator is
            // built and the state stays None. The second is any state other than Pass, Fail or
            // ExceedThresholdFail.
            string linkStatus = noColor;
            Ralsanex.Kernos.MeasureState state = Kernos.MeasureState.None;

            if (!double.IsNaN(linkResult.Loss))
            {
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, linkResult.Wavelength, olmMeasurement);
                // The validator is built for this result's wavelength and receives the
                // UnderEstimatedLoss flag together with the loss value.
                state = thresholdsValidator.ValidateLinkLoss(linkResult.Loss, linkResult.UnderEstimatedLoss);
            }
           
            if (state == MeasureState.Pass)
            {
                linkStatus = passColor;
            }
            // The validator gives a loss past its limit as ExceedThresholdFail.
            else if (state == MeasureState.Fail || state == MeasureState.ExceedThresholdFail)
            {
                linkStatus = failColor;
            }
            else
            {
                linkStatus = noColor;
            }

            return linkStatus;
        }

        /// <summary>
        /// Gets the link loss.
        /// </summary>
        /// <param name="linkResult"> The link result. </param>
        private static string getLinkLoss(LinkResult linkResult)
        {
            // When the result is flagged as under-estimated, the formatter receives
            // EventStatus.UnderEstimatedLoss together with the value. Otherwise it receives
            // EventStatus.None.
            return Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, linkResult.UnderEstimatedLoss ? Ralsanex.Otdr.EventStatus.UnderEstimatedLoss : Ralsanex.Otdr.EventStatus.None);
        }

        /// <summary>
        /// returns the status of link orl according to thresholds fixed. 
        /// </summary>
        /// <param name="olmMeasurement"> olm measurement instance. </param>
        /// <param name="linkResult"> link result instance. </param>
        private static string getLinkOrlStatus(OlmMeasurement olmMeasurement, LinkResult linkResult)
        {
            // Follows the same scheme as getLinkLossStatus. A NaN ORL skips validation and stays
            // white. Pass gives green. Fail or ExceedThresholdFail gives red.
            string linkORLStatus = noColor;
            Ralsanex.Kernos.MeasureState state = Kernos.MeasureState.None;

            if (!double.IsNaN(linkResult.Orl))
            {
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, linkResult.Wavelength, olmMeasurement);
                state = thresholdsValidator.ValidateLinkOrl(linkResult.Orl);
            }
            if (state == MeasureState.Pass)
            {
                linkORLStatus = passColor;
            }
            // The validator gives an ORL past its limit as ExceedThresholdFail.
            else if (state == MeasureState.Fail || state == MeasureState.ExceedThresholdFail)
            {
                linkORLStatus = failColor;
            }
            else
            {
                linkORLStatus = noColor;
            }

            return linkORLStatus;
        }

        /// <summary>
        /// Gets the link orl.
        /// </summary>
        /// <param name="linkResult"> The link result. </param>
        private static string getLinkORL(LinkResult linkResult)
        {
            // The ORL text is formatted with no status argument, unlike link loss.
            return Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl);
        }

        /// <summary>
        /// Gets the loss.
        /// </summary>
        /// <param name="olmPhysicalEvent"> The OLM physical event. </param>
        private static string getFormattedLoss(OlmPhysicalEvent olmPhysicalEvent)
        {
            // For element cells, the physical event's own Status is passed to the formatter
            // together with its loss value.
            return Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatLoss(olmPhysicalEvent.PhysicalEvent.Loss, olmPhysicalEvent.PhysicalEvent.Status);
        }

        /// <summary>
        /// Gets the reflectance.
        /// </summary>
        /// <param name="olmPhysicalEvent"> The OLM physical event. </param>
        private static string getFormattedReflectance(OlmPhysicalEvent olmPhysicalEvent)
        {
            // Reflectance is formatted with the same event Status. processOLMElementTable then
            // passes this formatted text to the reflectance validator.
            return Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatReflectance(olmPhysicalEvent.PhysicalEvent.Reflectance, olmPhysicalEvent.PhysicalEvent.Status);
        }
        #endregion

        #region PM Measurement
        /// <summary>
        /// returns the status of PM power
        /// </summary>
        /// <param name="pmMeasure">PM measure instance</param>
        private static string getPowerStatus(Ralsanex.Kernos.Optical.PMMeasure pmMeasure)
        {
            // Both limits are checked against the power of the first reading, using a validator
            // for that reading's wavelength and the measure's detector type. Fail on either side
            // wins and gives red. Otherwise Pass on either side gives green. Any other pair of
            // states stays white. For example, minState Pass with maxState None gives green, and
            // minState Pass with maxState Fail gives red.
            string linkPMStatus = noColor;

            Ralsanex.Kernos.Threshold.PMThresholdsValidator thresholdsValidator = new Ralsanex.Kernos.Threshold.PMThresholdsValidator(pmMeasure.Thresholds.Elements, pmMeasure.Measures[0].Wavelength, pmMeasure.DetectorType);
            Ralsanex.Kernos.MeasureState maxState = thresholdsValidator.ValidateMaximumPower(pmMeasure.Measures[0].Power);
            Ralsanex.Kernos.MeasureState minState = thresholdsValidator.ValidateMinimumPower(pmMeasure.Measures[0].Power);

            if (minState == MeasureState.Fail || maxState == MeasureState.Fail)
            {
                linkPMStatus = failColor;
                return linkPMStatus;
            }
            else if (minState == MeasureState.Pass || maxState == MeasureState.Pass)
            {
                linkPMStatus = passColor;
                return linkPMStatus;
            }

            return linkPMStatus;
        }

        /// <summary>
        /// Gets the formatted Threshold power string
        /// </summary>
        /// <param name="powerValue">The power value</param>
        private string getFormattedThresholdPower(double powerValue)
        {
            // Threshold limits use FormatThresholdPower. Measured power uses FormatPower together
            // with the detector type, in getFormattedPower.
            return this.pmFormatter.FormatThresholdPower(powerValue);
        }

        /// <summary>
        /// Gets the formatted power string
        /// </summary>
        /// <param name="pmMeasure">The PM measure</param>
        private string getFormattedPower(Ralsanex.Kernos.Optical.PMMeasure pmMeasure)
        {
            return this.pmFormatter.FormatPower(pmMeasure.Measures[0].Power, pmMeasure.DetectorType);
        }

        #endregion

        #region Threshold
        /// <summary>
        /// Process Pass Fail Thresholds
        /// </summary>       
        private void processPassFailThresholds(OlmMeasurement olmMeasurement)
        {
            // The section needs either OTDR thresholds or PM measures. Inside that, it needs at
            // least one of the two wavelength dictionaries to be non-empty. Both dictionaries are
            // built by earlier sections, so this method depends on processResults and
            // processOLMTestParameters having run first.
            if ((olmMeasurement.Thresholds.Otdr != null && olmMeasurement.Thresholds.Otdr.Count > 0) || (this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement != null
                && this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement.Count > 0))
            {
                if ((this.dictionaryOLMWaveLengthUsed != null && this.dictionaryOLMWaveLengthUsed.Count > 0) || (this.dictionaryPMWaveLengthUsed != null && this.dictionaryPMWaveLengthUsed.Count > 0))
                {

                    this.Reporter.BlockOpen(PassFailThresholdsBlock);
                    this.createThresholdDisplayBlocks();

                    // The same 50% or 60% rule as in processResults, keyed on exactly three used
                    // wavelengths.
                    string sectionWidth = "50%";
                    if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Length == 3)
                    {
                        sectionWidth = "60%";
                    }

                    this.Reporter.FieldValue(ThreeWavelengthsThresholdsSectionWidth, sectionWidth);
                    this.processPassFailThresholdsMultiLingualText();

                    // OLM threshold rows need used wavelengths and a non-null OTDR threshold list.
                    // PM threshold rows need only the PM dictionary, because
                    // processPMThresholdBlock reads the measures again from MeasureModel.
                    if (this.dictionaryOLMWaveLengthUsed != null && this.dictionaryOLMWaveLengthUsed.Count > 0 && olmMeasurement.Thresholds.Otdr != null)
                    {
                        this.processOLMThresholdBlock(olmMeasurement);
                    }

                    if (this.dictionaryPMWaveLengthUsed != null && this.dictionaryPMWaveLengthUsed.Count > 0)
                    {
                        this.processPMThresholdBlock();
                    }

                    // Only the Fail limit of each link length threshold is shown, formatted with
                    // its unit. A null limit leaves its field unwritten, although its label was
                    // already written above.
                    if (olmMeasurement.Thresholds != null && olmMeasurement.Thresholds.MaximumLinkLength != null)
                    {
                        this.Reporter.FieldValue(OLMThresholdMaxLinkLengthField, OLMReportVisitor.getFormattedDistance(olmMeasurement.Thresholds.MaximumLinkLength.Fail));
                    }

                    if (olmMeasurement.Thresholds != null && olmMeasurement.Thresholds.MinimumLinkLength != null)
                    {
                        this.Reporter.FieldValue(OLMThresholdMinLinkLengthField, OLMReportVisitor.getFormattedDistance(olmMeasurement.Thresholds.MinimumLinkLength.Fail));
                    }

                    this.Reporter.BlockClose(PassFailThresholdsBlock);
                }
            }
        }

        /// <summary>
        /// Proces Pass Fail Thresholds Multi Lingual Text
        /// </summary>       
        private void processPassFailThresholdsMultiLingualText()
        {
            this.Reporter.FieldValue(OLMPassFailThresholdBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_OLM_THRESHOLDS);
            this.Reporter.FieldValue(PMPassFailThresholdBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_PM_THRESHOLDS);
            this.Reporter.FieldValue(OLMThresholdMaxLinkLengthTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_LINKLENGTH + this.colon);
            this.Reporter.FieldValue(OLMThresholdMinLinkLengthTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MIN_LINKLENGTH + this.colon);
        }
        /// <summary>
        /// Create Threshold Display
        /// </summary>
        private void createThresholdDisplayBlocks()
        {
            // Makes the same choice as createResultDisplayBlocks, but driven only by the two
            // dictionaries. The outcome is BOTH, OLM or POWERMETER, or no DisplayThreshold field
            // at all when both dictionaries are empty or null.
            string olmThreshold = string.Empty;
            string pmThreshold = string.Empty;

            if (this.dictionaryOLMWaveLengthUsed != null && this.dictionaryOLMWaveLengthUsed.Count > 0)
            {
                this.Reporter.FieldValue(DisplayOLMThresholdField, SHOW);
                olmThreshold = SHOW;
            }
            else
            {
                this.Reporter.FieldValue(DisplayOLMThresholdField, NONE);
            }

            if (this.dictionaryPMWaveLengthUsed != null && this.dictionaryPMWaveLengthUsed.Count > 0)
            {
                this.Reporter.FieldValue(DisplayPMThresholdField, SHOW);
                pmThreshold = SHOW;
            }
            else
            {
                this.Reporter.FieldValue(DisplayPMThresholdField, NONE);
            }

            if (olmThreshold == SHOW && pmThreshold == SHOW)
            {
                this.Reporter.FieldValue(DisplayThresholdValueField, BOTH);
            }
            else if (olmThreshold == SHOW)
            {
                this.Reporter.FieldValue(DisplayThresholdValueField, OLM);
            }
            else if (pmThreshold == SHOW)
            {
                this.Reporter.FieldValue(DisplayThresholdValueField, POWERMETER);
            }
        }

        /// <summary>
        /// Process OLM Threshold List Block
        /// </summary>      
        private void processOLMThresholdBlock(OlmMeasurement olmMeasurement)
        {
            // The list block and its labels are opened before any matching, so the list appears
            // even when no threshold matches a used wavelength.
            this.Reporter.BlockOpen(OLMPassFailThresholdListBlock);
            this.processOLMThresholdMultiLingualText();
            // Thresholds are matched to used wavelengths by their formatted text, not by the
            // double value. A threshold is included when its wavelength formats the same as one of
            // the dictionary values, and the others are left out. A list holding two thresholds
            // that format to the same text gives two rows.
            foreach (Ralsanex.Otdr.Threshold.BasicThreshold otdrThreshold in olmMeasurement.Thresholds.Otdr)
            {
                if (this.dictionaryOLMWaveLengthUsed.ContainsValue(Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(otdrThreshold.Wavelength)))
                {
                    this.Reporter.BlockOpen(OLMPassFailThresholdBlock);
                    // The threshold wavelength is formatted with true as its second argument,
                    // unlike the dictionary values. Every limit written below is the Fail limit,
                    // formatted through getFormattedValue.
                    this.Reporter.FieldValue(OLMThresholdWavelengthField, Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(otdrThreshold.Wavelength, true));
                    this.Reporter.FieldValue(MaxLinkLossField, this.getFormattedValue("Loss", otdrThreshold.MaximumSpanLoss.Fail));
                    this.Reporter.FieldValue(MinLinkLossField, this.getFormattedValue("Loss", otdrThreshold.MinimumSpanLoss.Fail));
                    this.Reporter.FieldValue(MaxLinkORLField, this.getFormattedValue("ORL", otdrThreshold.SpanOrl.Fail));
                    this.Reporter.FieldValue(MaxSpliceLossField, this.getFormattedValue("Loss", otdrThreshold.SpliceLoss.Fail));
                    this.Reporter.FieldValue(MaxConnectorLossField, this.getFormattedValue("Loss", otdrThreshold.ConnectorLoss.Fail));
                    this.Reporter.FieldValue(MaxConnectorReflectanceField, this.getFormattedValue("Reflectance", otdrThreshold.Reflectance.Fail));

                    // Only splitter ratios 4, 8 and 16 have a field, and other ratios are ignored.
                    // When two splitter thresholds share a ratio, both are written to the same
                    // field, the later one second.
                    foreach (Ralsanex.Otdr.Threshold.SplitterThreshold splitter in otdrThreshold.SplitterTypes)
                    {
                        if (splitter.Ratio == 4)
                        {
                            this.Reporter.FieldValue(MaxSplitterLoss1By4, this.getFormattedValue("Loss", splitter.Loss.Fail));
                        }
                        else if (splitter.Ratio == 8)
                        {
                            this.Reporter.FieldValue(MaxSplitterLoss1By8, this.getFormattedValue("Loss", splitter.Loss.Fail));
                        }
                        else if (splitter.Ratio == 16)
                        {
                            this.Reporter.FieldValue(MaxSplitterLoss1By16, this.getFormattedValue("Loss", splitter.Loss.Fail));
                        }
                    }

                    this.Reporter.BlockClose(OLMPassFailThresholdBlock);
                }
            }

            this.Reporter.BlockClose(OLMPassFailThresholdListBlock);
        }

        /// <summary>
        /// Proces Threshold Multi Lingual Text
        /// </summary>       
        private void processOLMThresholdMultiLingualText()
        {
            // Threshold labels are written without the colon resource, unlike the general
            // information labels.
            this.Reporter.FieldValue(MaxLinkLossTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_LINKLOSS);
            this.Reporter.FieldValue(MinLinkLossTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MIN_LINKLOSS);
            this.Reporter.FieldValue(MaxLinkORLTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_LINKORL);
            this.Reporter.FieldValue(MaxSpliceLossTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_SPLICELOSS);
            this.Reporter.FieldValue(MaxConnectorLossTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_CONNECTORLOSS);
            this.Reporter.FieldValue(MaxConnectorReflectanceTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_REFLECTANCE);
            this.Reporter.FieldValue(MaxSplitterLoss1By4TextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_SPLITTERLOSSBY4);
            this.Reporter.FieldValue(MaxSplitterLoss1By8TextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_SPLITTERLOSSBY8);
            this.Reporter.FieldValue(MaxSplitterLoss1By16TextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_SPLITTERLOSSBY16);
        }

        /// <summary>
        /// Process PM Threshold List Block
        /// </summary>      
        private void processPMThresholdBlock()
        {
            // PM threshold rows come from the measures themselves, not from
            // dictionaryPMWaveLengthUsed. A row is written for each threshold element whose
            // wavelength equals, as a double, the wavelength of a reading in the same measure. A
            // threshold that matches two readings gives two rows.
            List<IMeasure> pmMeasurements = this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().PMMeasurement;
            bool elementsFound = false;
            foreach (Ralsanex.Kernos.Optical.PMMeasure pmMeasurement in pmMeasurements)
            {
                if (pmMeasurement.Thresholds.Elements.Count > 0)
                {
                    foreach (BasicPMThreshold pmThreshold in pmMeasurement.Thresholds.Elements)
                    {
                        foreach (PMMeasureData pmMeasureData in pmMeasurement.Measures)
                        {
                            if (pmThreshold.Wavelength == pmMeasureData.Wavelength)
                            {
                                // The list block and its labels are opened at the first match
                                // only. If nothing matches, nothing at all is emitted for PM
                                // thresholds.
                                if (!elementsFound)
                                {
                                    this.Reporter.BlockOpen(PMPassFailThresholdListBlock);
                                    this.processPMThresholdMultiLingualText();
                                    elementsFound = true;
                                }

                                this.Reporter.BlockOpen(PMPassFailThresholdBlock);
                                this.Reporter.FieldValue(PMThresholdWaveLengthField, this.pmFormatter.FormatWavelength(pmThreshold.Wavelength, true));
                                this.Reporter.FieldValue(MaxPMPowerField, this.getFormattedThresholdPower(pmThreshold.MaximumPower.Fail));
                                this.Reporter.FieldValue(MinPMPowerField, this.getFormattedThresholdPower(pmThreshold.MinimumPower.Fail));
                                this.Reporter.BlockClose(PMPassFailThresholdBlock);
                            }
                        }
                    }
                }
            }
         
            // The list is closed only if it was opened above, which keeps BlockOpen and BlockClose
            // paired.
            if (elementsFound)
            {
                this.Reporter.BlockClose(PMPassFailThresholdListBlock);
            }
        }

        /// <summary>
        /// Proces PM Threshold List Block Multilingual Text
        /// </summary>       
        private void processPMThresholdMultiLingualText()
        {
            this.Reporter.FieldValue(MaxPMPowerFieldTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MAX_POWER);
            this.Reporter.FieldValue(MinPMPowerFieldTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_MIN_POWER);
        }

        /// <summary>
        /// choose the proper format according to parameter.
        /// get the measurement value with proper formatting
        /// </summary>
        /// <param name="parameter"> single parameter. </param>
        /// <param name="value"> single parameter value . </param>
        /// <returns> value. </returns>
        private string getFormattedValue(string parameter, double value)
        {
            // Starts from "---", which is also the result for an unrecognised parameter name.
            // Names are matched exactly, case included, against "Loss", "ORL" and "Reflectance".
            // Reflectance is formatted with false as its second argument.
            string valueString = this.defaultValue;
            switch (parameter)
            {
                case "Loss":
                    valueString = OtdrFormatter.CurrentFormatter.FormatLoss(value);
                    break;
                case "ORL":
                    valueString = OtdrFormatter.CurrentFormatter.FormatOrl(value);
                    break;
                case "Reflectance":
                    valueString = OtdrFormatter.CurrentFormatter.FormatReflectance(value, false);
                    break;
                default:
                    break;
            }

            return valueString;
        }
        #endregion
        #endregion

        #region Test Parameters
        /// <summary>
        /// Process OLM Test Parameters.
        /// </summary>       
        private void processOLMTestParameters(OlmMeasurement olmMeasurement)
        {
            // WavelengthsUsed only has to be non-null here. An empty array still emits the block,
            // with an empty wavelength text, and leaves the dictionary empty, which turns the
            // element table off.
            if (olmMeasurement.WavelengthsUsed != null)
            {
                this.Reporter.BlockOpen(OLMTestParametersBlock);
                this.procesOLMTestParametersMultiLingualText();
                // Besides returning the text, getWavelengths rebuilds dictionaryOLMWaveLengthUsed.
                // The threshold and element-table sections depend on that side effect.
                this.Reporter.FieldValue(WavelengthField, getWavelengths(olmMeasurement));
                this.Reporter.BlockClose(OLMTestParametersBlock);
            }
        }

        /// <summary>
        /// Proces OLM Test Parameters Multi Lingual Text
        /// </summary>       
        private void procesOLMTestParametersMultiLingualText()
        {
            this.Reporter.FieldValue(OLMTestParametersBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.TC_TEST_PARAMETERS);
            this.Reporter.FieldValue(WavelengthTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_WAVELENGTHS + this.colon);
        }

        /// <summary>
        /// Gets the wavelengths.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        private string getWavelengths(OlmMeasurement olmMeasurement)
        {
            // The display text and the dictionary are built in one pass that skips NaN entries.
            // The dictionary is a SortedDictionary, so later sections list wavelengths in
            // ascending order whatever their order here. A wavelength repeated in WavelengthsUsed
            // makes Add throw ArgumentException.
            string formattedWaveLengthsUsed = string.Empty;
            this.dictionaryOLMWaveLengthUsed = new SortedDictionary<double, string>();
            foreach (double waveLength in olmMeasurement.WavelengthsUsed)
            {
                if (!double.IsNaN(waveLength))
                {
                    formattedWaveLengthsUsed = formattedWaveLengthsUsed + OtdrFormatter.CurrentFormatter.FormatWavelength(waveLength) + this.comma + this.space;
                    this.dictionaryOLMWaveLengthUsed.Add(waveLength, Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(waveLength));
                }
            }            

            // Example: with 1310 and 1550 used, and the formatter giving "1310" and "1550", the
            // text is "1310; 1550; ". Trim gives "1310; 1550;". The trailing ";" is removed, and "
            // nm" is appended, giving "1310; 1550 nm". With only NaN entries the text stays empty
            // and no unit is added.
            formattedWaveLengthsUsed = formattedWaveLengthsUsed.Trim();
            if (!string.IsNullOrEmpty(formattedWaveLengthsUsed.Trim()))
            {
                if (formattedWaveLengthsUsed.EndsWith(this.comma))
                {
                    formattedWaveLengthsUsed = formattedWaveLengthsUsed.Remove(formattedWaveLengthsUsed.Length - 1, 1);
                }

                formattedWaveLengthsUsed = formattedWaveLengthsUsed + this.space + "nm";
            }

            return formattedWaveLengthsUsed;
        }
        #endregion

        #region Test Settings
        /// <summary>
        /// Process OLM test settings
        /// </summary>
        /// <param name="olmMeasurement">olm measurement instance</param>
        private void processTestSettings(OlmMeasurement olmMeasurement)
        {
            // The settings block needs a non-null measurement, at least one OTDR parameter set and
            // a non-null WavelengthsUsed. The launch and receive fiber lengths are formatted with
            // their unit.
            if (olmMeasurement != null && olmMeasurement.OtdrParameters != null && olmMeasurement.OtdrParameters.Count > 0 && olmMeasurement.WavelengthsUsed != null)
            {
                this.Reporter.BlockOpen(OLMTestSettingsBlock);
                this.procesOLMTestSettingsMultiLingualText();
                this.Reporter.FieldValue(LauchFiberLengthField, OLMReportVisitor.getFormattedDistance(olmMeasurement.LaunchFiberLength));
                this.Reporter.FieldValue(ReceiveFiberLengthField, OLMReportVisitor.getFormattedDistance(olmMeasurement.ReceiveFiberLength));
                this.Reporter.FieldValue(IORField, this.getIOR(olmMeasurement));
                this.Reporter.FieldValue(BackScatterField, this.getBackScatter(olmMeasurement));
                this.Reporter.BlockClose(OLMTestSettingsBlock);
            }
        }

        /// <summary>
        /// Process OLM test settings Multi Lingual Text
        /// </summary>       
        private void procesOLMTestSettingsMultiLingualText()
        {
            this.Reporter.FieldValue(OLMTestSettingsBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_TESTSETTINGS);
            this.Reporter.FieldValue(LauchFiberLengthTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_LAUNCHFIBER_LENGTH + this.colon);
            this.Reporter.FieldValue(ReceiveFiberLengthTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_RECIEVEFIBER_LENGTH + this.colon);
            this.Reporter.FieldValue(IORTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_IOR + this.colon);
            this.Reporter.FieldValue(BackScatterTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.REPORT_BACKSCATTER + this.colon);
        }

        /// <summary>
        /// Gets the IOR.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        private string getIOR(OlmMeasurement olmMeasurement)
        {
            // MEASUREMENT_INDEX is not assigned anywhere in this class, so it keeps the int
            // default 0. Both indexes therefore pick the first entry, and the first parameter set
            // must have at least one PhysicalFiberCharacteristics entry.
            return OtdrFormatter.CurrentFormatter.FormatIor(olmMeasurement.OtdrParameters[this.MEASUREMENT_INDEX].PhysicalFiberCharacteristics[this.MEASUREMENT_INDEX].Ior);
        }

        /// <summary>
        /// Gets the back scatter.
        /// </summary>
        /// <param name="olmMeasurement">The olm measurement.</param>
        private string getBackScatter(OlmMeasurement olmMeasurement)
        {
            // Reads the same first entry as getIOR and passes its Rbs value to FormatRbs with
            // true.
            return OtdrFormatter.CurrentFormatter.FormatRbs(olmMeasurement.OtdrParameters[this.MEASUREMENT_INDEX].PhysicalFiberCharacteristics[this.MEASUREMENT_INDEX].Rbs, true);
        }
        #endregion

        #region OLMTable Block
        /// <summary>
        /// Process olm Table
        /// </summary>      
        private void processOLMTable(OlmMeasurement olmMeasurement)
        {
            // The element table exists only when getWavelengths found at least one non-NaN
            // wavelength.
            if (this.dictionaryOLMWaveLengthUsed != null && this.dictionaryOLMWaveLengthUsed.Count > 0)
            {
                this.Reporter.BlockOpen(OLMTableBlock);
                this.Reporter.FieldValue(OLMElementNoHeaderDisplayField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic.ToString().ToUpper());
                this.Reporter.FieldValue(OLMElementGraphicDisplayField, this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.IOtdrBellcoreOperation>().IsOtdrGraphAvailable.ToString().ToUpper());
                this.procesOLMTableMultiLingualText();
                // Count is the number of distinct used wavelengths. DistanceUnit is the unit that
                // the constructor set on the current formatter.
                this.Reporter.FieldValue(NoOfWaveLengthsUsedField, this.dictionaryOLMWaveLengthUsed.Count);
                this.Reporter.FieldValue(DistanceUnitField, Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.DistanceUnit);
                this.Reporter.BlockOpen(OLMTableWavelengthListField);

                // Keys come out in ascending numeric order. Each entry's ID is the formatted
                // wavelength, a space and the nm resource; for example, a formatter result of
                // "1550" gives "1550" + " " + the nm text.
                foreach (double wavelength in this.dictionaryOLMWaveLengthUsed.Keys)
                {
                    this.Reporter.FieldValue(OLMElementNoHeaderDisplayField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic.ToString().ToUpper());
                    this.Reporter.FieldValue(OLMElementGraphicDisplayField, this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.IOtdrBellcoreOperation>().IsOtdrGraphAvailable.ToString().ToUpper());
                    this.Reporter.BlockOpen(OLMTableWavelengthField);
                    this.Reporter.FieldValue(OLMTableWavelengthIDField, this.dictionaryOLMWaveLengthUsed[wavelength] + this.space + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.UNIT_NM);
                    this.Reporter.BlockClose(OLMTableWavelengthField);
                }

                this.Reporter.BlockClose(OLMTableWavelengthListField);
                // The element list follows the wavelength list inside the same OLMTable block,
                // after the wavelength list has been closed.
                this.processOLMElementTable(olmMeasurement); 
                this.Reporter.BlockClose(OLMTableBlock);
            }
        }

        /// <summary>
        /// Proces Threshold Multi Lingual Text.
        /// </summary>       
        private void procesOLMTableMultiLingualText()
        {
            this.Reporter.FieldValue(OLMTableBlockTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.TC_ELEMENTTABLE);
            this.Reporter.FieldValue(OLMElementTypeTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.TC_ELEMENT_TYPE);

            // The element number header is written only when the OTDR graphic is both enabled in
            // settings and reported available by the service. processOLMElementTable searches for
            // span ends, which drive the numbering, under the same condition.
            if (Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic && this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.IOtdrBellcoreOperation>().IsOtdrGraphAvailable == true)
            {
                this.Reporter.FieldValue(OLMElementNumberTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.TC_ELEMENTNUMBER);
            }

            // The Position header carries the distance unit, so the position cells are written
            // without one.
            this.Reporter.FieldValue(OLMElementPositionTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.TC_DIAGNOSTIC_XGRDPOS + " (" + Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.DistanceUnit + ")");
            this.Reporter.FieldValue(OLMElementLossTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.TC_ELEMENT_LOSS + " (" + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.UNIT_DB + ")");
            this.Reporter.FieldValue(OLMElementReflectanceTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ABB_REFLECTANCE + " (" + Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.UNIT_DB + ")");
            this.Reporter.FieldValue(OLMElementDiagnosticTextField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.TC_DIAGNOSTIC);
        }
             
        /// <summary>
        /// Process OLM Element Table
        /// </summary>
        /// <param name="olmMeasurement">olm measurement instance</param>
        private void processOLMElementTable(OlmMeasurement olmMeasurement)
        {
            if (olmMeasurement.LinkElements != null && olmMeasurement.LinkElements.Count > 0)
            {
                // These locals hold one row's eight values and eight colours. Each row below
                // resets them before use, so these starting values never reach the report.
                string loss1 = NONE;
                string loss2 = NONE;
                string loss3 = NONE;
                string loss4 = NONE;
                string reflectance1 = NONE;
                string reflectance2 = NONE;
                string reflectance3 = NONE;
                string reflectance4 = NONE;
                string elementName = string.Empty;
                string lossStatus1 = NONE;
                string lossStatus2 = NONE;
                string lossStatus3 = NONE;
                string lossStatus4 = NONE;
                string reflectanceStatus1 = NONE;
                string reflectanceStatus2 = NONE;
                string reflectanceStatus3 = NONE;
                string reflectanceStatus4 = NONE;

                this.Reporter.BlockOpen(OLMTableElementListField);

                // This first pass runs only when the OTDR graphic is enabled and available, and it
                // finds the span start and end elements used for numbering. For a link element
                // with sub-elements, each sub-element's flags are checked, but the parent link
                // element is recorded. Outside this pass, the span fields are assigned only inside
                // initializeReporterFieldElementNoColumn, where each is set to the element it
                // already holds.
                if (Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic == true && this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.IOtdrBellcoreOperation>().IsOtdrGraphAvailable == true)
                {
                    foreach (LinkElement mainlinkElement in olmMeasurement.LinkElements)
                    {
                        if (mainlinkElement.SubLinkElements.Count > 0)
                        {
                            foreach (SubLinkElement sublinkElements in mainlinkElement.SubLinkElements)
                            {
                                initializeSubLinkSpanStartAndSpanEnd(mainlinkElement, sublinkElements);

                                // Stops checking this link element's sub-elements once both span
                                // ends are known. This break leaves only the inner loop.
                                if (spanStartElement != null && spanEndElement != null)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            initializeLinkSpanStartAndSpanEnd(mainlinkElement);

                            // This break ends the whole scan once both span ends are known.
                            if (spanStartElement != null && spanEndElement != null)
                            {
                                break;
                            }
                        }
                    }
                }
             
                // The second pass writes the rows. A link element with sub-elements gives a GROUP
                // row followed by one SUB row per sub-element. Any other element gives one NORMAL
                // row.
                foreach (LinkElement linkElement in olmMeasurement.LinkElements)
                {

                    if (linkElement.SubLinkElements != null && linkElement.SubLinkElements.Count > 0)
                    {
                        // createGroupElement writes the group's own row, including its element
                        // number, before the sub-rows. Sub-rows do not get a number.
                        this.createGroupElement(olmMeasurement, linkElement, this.elementCounter);
                       
                        foreach (SubLinkElement subElement in linkElement.SubLinkElements)
                        {
                            this.Reporter.BlockOpen(OLMTableElementField);
                            // Each row carries its own copy of the two display flags, as "TRUE" or
                            // "FALSE".
                            this.Reporter.FieldValue(OLMElementNoHeaderDisplayField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic.ToString().ToUpper());
                            this.Reporter.FieldValue(OLMElementGraphicDisplayField, this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.IOtdrBellcoreOperation>().IsOtdrGraphAvailable.ToString().ToUpper());

                            // Each row starts with NONE in all eight value cells and white in all
                            // eight colour cells. A column whose wavelength was used is then set
                            // to "---". After the event loop, NONE marks a wavelength that was not
                            // measured, and "---" marks one that was measured but has no event on
                            // this element.
                            loss1 = NONE;
                            loss2 = NONE;
                            loss3 = NONE;
                            loss4 = NONE;
                            reflectance1 = NONE;
                            reflectance2 = NONE;
                            reflectance3 = NONE;
                            reflectance4 = NONE;
                            elementName = string.Empty;
                            lossStatus1 = noColor;
                            lossStatus2 = noColor;
                            lossStatus3 = noColor;
                            lossStatus4 = noColor;
                            reflectanceStatus1 = noColor;
                            reflectanceStatus2 = noColor;
                            reflectanceStatus3 = noColor;
                            reflectanceStatus4 = noColor;

                            // Columns 1 to 4 are tied to the texts "1310", "1490", "1550" and
                            // "1625", which are compared with the formatter's output. Example:
                            // with 1310 and 1550 used, columns 1 and 3 become "---" and columns 2
                            // and 4 stay NONE. A used wavelength that formats to any other text
                            // fills no column.
                            if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.firstWaveLength))
                            {
                                loss1 = this.defaultValue;
                                lossStatus1 = noColor;
                                reflectance1 = this.defaultValue;
                                reflectanceStatus1 = noColor;
                            }

                            if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.secondWaveLength))
                            {
                                loss2 = this.defaultValue;
                                lossStatus2 = noColor;
                                reflectance2 = this.defaultValue;
                                reflectanceStatus2 = noColor;
                            }

                            if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.thirdWaveLength))
                            {
                                loss3 = this.defaultValue;
                                lossStatus3 = noColor;
                                reflectance3 = this.defaultValue;
                                reflectanceStatus3 = noColor;
                            }

                            if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.fourthWaveLength))
                            {
                                loss4 = this.defaultValue;
                                lossStatus4 = noColor;
                                reflectance4 = this.defaultValue;
                                reflectanceStatus4 = noColor;
                            }

                            // A splitter name gets a space, "1:" and the ratio, or "?" when the
                            // ratio is 0. For example, ratio 8 gives name + " 1:8" and ratio 0
                            // gives name + " 1:?".
                            elementName = getElementName(subElement.Type);

                            if (subElement.Type == LinkElementType.Splitter)
                            {
                                string splitterValue = string.Empty;

                                if (subElement.SplitterRatio == 0)
                                {
                                    splitterValue = QUESTION;
                                }
                                else
                                {
                                    splitterValue = subElement.SplitterRatio.ToString();
                                }

                                elementName = elementName + this.space + splitterRatio + splitterValue;
                            }

                            // Sub rows get "+ " in front of the name before the change marker is
                            // added. A changed sub splice therefore reads "+ " + splice name +
                            // "*".
                            elementName = this.plus + this.space + elementName;
                            if (subElement.Changed)
                            {
                                elementName += this.asterisk;
                            }

                            // The row title "SUB", "NORMAL" or "GROUP" tells the template which
                            // kind of row this is.
                            this.Reporter.FieldValue(OLMElementTitleField, "SUB");
                            this.Reporter.FieldValue(OLMElementTypeField, elementName);
                            // The position is written without a unit, because the Position header
                            // already carries it.
                            this.Reporter.FieldValue(OLMElementPositionField, OLMReportVisitor.getFormattedDistanceWithoutUnit(subElement.Position)); 
                            // Diagnostics for a sub row come from the overload that gives the
                            // validator both the parent and the sub-element.
                            this.Reporter.FieldValue(OLMElementDiagnosticField, getDiagnostics(linkElement, subElement, olmMeasurement));
                            
                            // Only events whose formatted wavelength is in the used dictionary are
                            // considered, each with its own validator built for that wavelength.
                            // If two events format to the same column, the later one overwrites
                            // the earlier one's cells.
                            foreach (OlmPhysicalEvent olmPhysicalEvent in subElement.PhysicalEvents)
                            {
                                string waveLength = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(olmPhysicalEvent.Wavelength);
                                if (this.dictionaryOLMWaveLengthUsed.ContainsValue(Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(olmPhysicalEvent.Wavelength)))
                                {
                                    ThresholdsValidator eventThresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, olmPhysicalEvent.Wavelength, olmMeasurement);
                                    Ralsanex.Kernos.MeasureState state = Kernos.MeasureState.None;
                                    // Loss on a sub row is validated with both the parent and the
                                    // sub-element.
                                    state = eventThresholdsValidator.ValidateLoss(linkElement, subElement, olmPhysicalEvent.PhysicalEvent.Loss);
                                    string lossColor = noColor;
                                    string reflectanceColor = noColor;
                                    // The enum is compared by its name. Any state other than Pass
                                    // or Fail, including None, leaves the colour white.
                                    if (state.ToString() == "Pass")
                                    {
                                        lossColor = passColor;
                                    }
                                    else if (state.ToString() == "Fail")
                                    {
                                        lossColor = failColor;
                                    }

                                    Ralsanex.Kernos.MeasureState msrState = Kernos.MeasureState.None;
                                    if (waveLength == this.firstWaveLength)
                                    {
                                        loss1 = getFormattedLoss(olmPhysicalEvent);
                                        lossStatus1 = lossColor;
                                        reflectance1 = getFormattedReflectance(olmPhysicalEvent);
                                        // Reflectance is validated from its formatted text, not
                                        // from the raw value, so it must be formatted first. Its
                                        // colour follows the same name test as loss, and any state
                                        // other than Pass or Fail stays white.
                                        msrState = eventThresholdsValidator.ValidateReflectance(linkElement, subElement, reflectance1);                                       
                                        if (msrState.ToString() == "Pass")
                                        {
                                            reflectanceColor = passColor;
                                        }
                                        else if (msrState.ToString() == "Fail")
                                        {
                                            reflectanceColor = failColor;
                                        }
                                        else
                                        {
                                            reflectanceColor = noColor;
                                        }

                                        reflectanceStatus1 = reflectanceColor;
                                    }
                                    else if (waveLength == this.secondWaveLength)
                                    {
                                        loss2 = getFormattedLoss(olmPhysicalEvent);
                                        lossStatus2 = lossColor;
                                        reflectance2 = getFormattedReflectance(olmPhysicalEvent);
                                        msrState = eventThresholdsValidator.ValidateReflectance(linkElement, subElement, reflectance2);

                                        if (msrState.ToString() == "Pass")
                                        {
                                            reflectanceColor = passColor;
                                        }
                                        else if (msrState.ToString() == "Fail")
                                        {
                                            reflectanceColor = failColor;
                                        }
                                        else
                                        {
                                            reflectanceColor = noColor;
                                        }

                                        reflectanceStatus2 = reflectanceColor;
                                    }
                                    else if (waveLength == this.thirdWaveLength)
                                    {
                                        loss3 = getFormattedLoss(olmPhysicalEvent);
                                        lossStatus3 = lossColor;
                                        reflectance3 = getFormattedReflectance(olmPhysicalEvent);
                                        msrState = eventThresholdsValidator.ValidateReflectance(linkElement, subElement, reflectance3);

                                        if (msrState.ToString() == "Pass")
                                        {
                                            reflectanceColor = passColor;
                                        }
                                        else if (msrState.ToString() == "Fail")
                                        {
                                            reflectanceColor = failColor;
                                        }
                                        else
                                        {
                                            reflectanceColor = noColor;
                                        }

                                        reflectanceStatus3 = reflectanceColor;
                                    }
                                    else if (waveLength == this.fourthWaveLength)
                                    {
                                        loss4 = getFormattedLoss(olmPhysicalEvent);
                                        lossStatus4 = lossColor;
                                        reflectance4 = getFormattedReflectance(olmPhysicalEvent);                                      
                                        msrState = eventThresholdsValidator.ValidateReflectance(linkElement, subElement, reflectance4);

                                        if (msrState.ToString() == "Pass")
                                        {
                                            reflectanceColor = passColor;
                                        }
                                        else if (msrState.ToString() == "Fail")
                                        {
                                            reflectanceColor = failColor;
                                        }
                                        else
                                        {
                                            reflectanceColor = noColor;
                                        }

                                        reflectanceStatus4 = reflectanceColor;
                                    }
                                }
                            }

                            // All sixteen cell fields are written for every row in a fixed order,
                            // each value followed by its colour, so the template finds every one
                            // of them whether or not an event filled it.
                            this.Reporter.FieldValue(OLMElementLoss1Field, loss1);
                            this.Reporter.FieldValue(OLMElementLossStatus1Field, lossStatus1);
                            this.Reporter.FieldValue(OLMElementLoss2Field, loss2);
                            this.Reporter.FieldValue(OLMElementLossStatus2Field, lossStatus2);
                            this.Reporter.FieldValue(OLMElementLoss3Field, loss3);
                            this.Reporter.FieldValue(OLMElementLossStatus3Field, lossStatus3);
                            this.Reporter.FieldValue(OLMElementLoss4Field, loss4);
                            this.Reporter.FieldValue(OLMElementLossStatus4Field, lossStatus4);
                            this.Reporter.FieldValue(OLMElementReflectance1Field, reflectance1);
                            this.Reporter.FieldValue(OLMElementReflectanceStatus1Field, reflectanceStatus1);
                            this.Reporter.FieldValue(OLMElementReflectance2Field, reflectance2);
                            this.Reporter.FieldValue(OLMElementReflectanceStatus2Field, reflectanceStatus2);
                            this.Reporter.FieldValue(OLMElementReflectance3Field, reflectance3);
                            this.Reporter.FieldValue(OLMElementReflectanceStatus3Field, reflectanceStatus3);
                            this.Reporter.FieldValue(OLMElementReflectance4Field, reflectance4);
                            this.Reporter.FieldValue(OLMElementReflectanceStatus4Field, reflectanceStatus4);
                            this.Reporter.BlockClose(OLMTableElementField);
                        }
                    }
                    else
                    {
                        // A NORMAL row follows the same reset and "---" marking as a SUB row.
                        // Unlike a SUB row, it has no "+ " prefix and can get an element number.
                        this.Reporter.BlockOpen(OLMTableElementField);
                        this.Reporter.FieldValue(OLMElementNoHeaderDisplayField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic.ToString().ToUpper());
                        this.Reporter.FieldValue(OLMElementGraphicDisplayField, this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.IOtdrBellcoreOperation>().IsOtdrGraphAvailable.ToString().ToUpper());
                        loss1 = NONE;
                        loss2 = NONE;
                        loss3 = NONE;
                        loss4 = NONE;
                        reflectance1 = NONE;
                        reflectance2 = NONE;
                        reflectance3 = NONE;
                        reflectance4 = NONE;
                        elementName = string.Empty;
                        lossStatus1 = noColor;
                        lossStatus2 = noColor;
                        lossStatus3 = noColor;
                        lossStatus4 = noColor;
                        reflectanceStatus1 = noColor;
                        reflectanceStatus2 = noColor;
                        reflectanceStatus3 = noColor;
                        reflectanceStatus4 = noColor;

                        if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.firstWaveLength))
                        {
                            loss1 = this.defaultValue;
                            lossStatus1 = noColor;
                            reflectance1 = this.defaultValue;
                            reflectanceStatus1 = noColor;
                        }

                        if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.secondWaveLength))
                        {
                            loss2 = this.defaultValue;
                            lossStatus2 = noColor;
                            reflectance2 = this.defaultValue;
                            reflectanceStatus2 = noColor;
                        }

                        if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.thirdWaveLength))
                        {
                            loss3 = this.defaultValue;
                            lossStatus3 = noColor;
                            reflectance3 = this.defaultValue;
                            reflectanceStatus3 = noColor;
                        }

                        if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.fourthWaveLength))
                        {
                            loss4 = this.defaultValue;
                            lossStatus4 = noColor;
                            reflectance4 = this.defaultValue;
                            reflectanceStatus4 = noColor;
                        }

                        elementName = getElementName(linkElement.Type);

                        if (linkElement.Type == LinkElementType.Splitter)
                        {
                            string splitterValue = string.Empty;

                            if (linkElement.SplitterRatio == 0)
                            {
                                splitterValue = QUESTION;
                            }
                            else
                            {
                                splitterValue = linkElement.SplitterRatio.ToString();
                            }

                            elementName = elementName + this.space + splitterRatio + splitterValue;
                        }

                        // Changed adds "*" to the name. This is separate from the AddedByUser "*"
                        // that addAsterikUserAddedEvent_ChangedEvent adds to the element number.
                        if (linkElement.Changed)
                        {
                            elementName += this.asterisk;
                        }

                        this.Reporter.FieldValue(OLMElementTitleField, "NORMAL");
                        this.Reporter.FieldValue(OLMElementTypeField, elementName);

                        // Numbering runs only when the first pass found a span start. The returned
                        // counter is stored back into elementCounter, which
                        // addAsterikUserAddedEvent_ChangedEvent reads for the displayed number on
                        // the next row.
                        if (spanStartElement != null)
                        {
                            elementCounter = this.initializeReporterFieldElementNoColumn(linkElement, this.elementCounter);
                        }

                        this.Reporter.FieldValue(OLMElementPositionField, OLMReportVisitor.getFormattedDistanceWithoutUnit(linkElement.Position));
                        // Diagnostics for a main row come from the overload that takes only the
                        // link element.
                        this.Reporter.FieldValue(OLMElementDiagnosticField, getDiagnostics(linkElement, olmMeasurement));                       

                        foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
                        {
                            string waveLength = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(olmPhysicalEvent.Wavelength);
                            if (this.dictionaryOLMWaveLengthUsed.ContainsValue(Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(olmPhysicalEvent.Wavelength)))
                            {
                                ThresholdsValidator eventThresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, olmPhysicalEvent.Wavelength, olmMeasurement);
                                Ralsanex.Kernos.MeasureState state = Kernos.MeasureState.None;
                                // For main rows, loss and reflectance are validated with the link
                                // element alone, not with a sub-element.
                                state = eventThresholdsValidator.ValidateLoss(linkElement, olmPhysicalEvent.PhysicalEvent.Loss);
                                string lossColor = noColor;
                                string reflectanceColor = noColor;
                                if (state.ToString() == "Pass")
                                {
                                    lossColor = passColor;
                                }
                                else if (state.ToString() == "Fail")
                                {
                                    lossColor = failColor;
                                }

                                Ralsanex.Kernos.MeasureState msrState = Kernos.MeasureState.None;
                                if (waveLength == this.firstWaveLength)
                                {
                                    loss1 = getFormattedLoss(olmPhysicalEvent);
                                    lossStatus1 = lossColor;
                                    reflectance1 = getFormattedReflectance(olmPhysicalEvent);
                                    msrState = eventThresholdsValidator.ValidateReflectance(linkElement, reflectance1);
                                   
                                    if (msrState.ToString() == "Pass")
                                    {
                                        reflectanceColor = passColor;
                                    }
                                    else if (msrState.ToString() == "Fail")
                                    {
                                        reflectanceColor = failColor;
                                    }
                                    else
                                    {
                                        reflectanceColor = noColor;
                                    }

                                    reflectanceStatus1 = reflectanceColor;
                                }
                                else if (waveLength == this.secondWaveLength)
                                {
                                    loss2 = getFormattedLoss(olmPhysicalEvent);
                                    lossStatus2 = lossColor;
                                    reflectance2 = getFormattedReflectance(olmPhysicalEvent);
                                    msrState = eventThresholdsValidator.ValidateReflectance(linkElement, reflectance2);

                                    if (msrState.ToString() == "Pass")
                                    {
                                        reflectanceColor = passColor;
                                    }
                                    else if (msrState.ToString() == "Fail")
                                    {
                                        reflectanceColor = failColor;
                                    }
                                    else
                                    {
                                        reflectanceColor = noColor;
                                    }

                                    reflectanceStatus2 = reflectanceColor;
                                }
                                else if (waveLength == this.thirdWaveLength)
                                {
                                    loss3 = getFormattedLoss(olmPhysicalEvent);
                                    lossStatus3 = lossColor;
                                    reflectance3 = getFormattedReflectance(olmPhysicalEvent);
                                    msrState = eventThresholdsValidator.ValidateReflectance(linkElement, reflectance3);

                                    if (msrState.ToString() == "Pass")
                                    {
                                        reflectanceColor = passColor;
                                    }
                                    else if (msrState.ToString()== "Fail")
                                    {
                                        reflectanceColor = failColor;
                                    }
                                    else
                                    {
                                        reflectanceColor = noColor;
                                    }

                                    reflectanceStatus3 = reflectanceColor;
                                }
                                else if (waveLength == this.fourthWaveLength)
                                {
                                    loss4 = getFormattedLoss(olmPhysicalEvent);
                                    lossStatus4 = lossColor;
                                    reflectance4 = getFormattedReflectance(olmPhysicalEvent);                                 
                                    msrState = eventThresholdsValidator.ValidateReflectance(linkElement, reflectance4);

                                    if (msrState.ToString() == "Pass")
                                    {
                                        reflectanceColor = passColor;
                                    }
                                    else if (msrState.ToString() == "Fail")
                                    {
                                        reflectanceColor = failColor;
                                    }
                                    else
                                    {
                                        reflectanceColor = noColor;
                                    }

                                    reflectanceStatus4 = reflectanceColor;
                                }
                            }
                        }

                        this.Reporter.FieldValue(OLMElementLoss1Field, loss1);
                        this.Reporter.FieldValue(OLMElementLossStatus1Field, lossStatus1);
                        this.Reporter.FieldValue(OLMElementLoss2Field, loss2);
                        this.Reporter.FieldValue(OLMElementLossStatus2Field, lossStatus2);
                        this.Reporter.FieldValue(OLMElementLoss3Field, loss3);
                        this.Reporter.FieldValue(OLMElementLossStatus3Field, lossStatus3);
                        this.Reporter.FieldValue(OLMElementLoss4Field, loss4);
                        this.Reporter.FieldValue(OLMElementLossStatus4Field, lossStatus4);
                        this.Reporter.FieldValue(OLMElementReflectance1Field, reflectance1);
                        this.Reporter.FieldValue(OLMElementReflectanceStatus1Field, reflectanceStatus1);
                        this.Reporter.FieldValue(OLMElementReflectance2Field, reflectance2);
                        this.Reporter.FieldValue(OLMElementReflectanceStatus2Field, reflectanceStatus2);
                        this.Reporter.FieldValue(OLMElementReflectance3Field, reflectance3);
                        this.Reporter.FieldValue(OLMElementReflectanceStatus3Field, reflectanceStatus3);
                        this.Reporter.FieldValue(OLMElementReflectance4Field, reflectance4);
                        this.Reporter.FieldValue(OLMElementReflectanceStatus4Field, reflectanceStatus4);
                        this.Reporter.BlockClose(OLMTableElementField);
                    }
                }
                
                // The element list closes after all rows. It was opened only when LinkElements was
                // non-empty, and that check also guards this close.
                this.Reporter.BlockClose(OLMTableElementListField);
            }
        }

        /// <summary>
        /// Gets the formatted distance.
        /// </summary>
        /// <param name="value">value</param>
        private static string getFormattedDistance(double value)
        {
            // FormatDistance is called with true here, while getFormattedDistanceWithoutUnit
            // leaves that argument out. The element table uses the latter because its header holds
            // the unit.
            return Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatDistance(value, true);
        }

        /// <summary>
        /// Gets the formatted distance without unit.
        /// </summary>
        /// <param name="value">value</param>
        private static string getFormattedDistanceWithoutUnit(double value)
        {
            return Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatDistance(value);
        }

        /// <summary>
        /// Wraps the text.
        /// </summary>
        private static string WrapText(string text, int maxWordLen)
        {
            // Text of at most maxWordLen characters, and null or empty text, is returned
            // unchanged. Longer text is split on spaces, with empty pieces dropped, so runs of
            // spaces collapse. Each word is cut into chunks of at most maxWordLen characters, and
            // the chunks are joined by single spaces. Example with 50: a 60-character name without
            // spaces becomes its first 50 characters, a space, then its last 10.
            if (!string.IsNullOrEmpty(text) && text.Length > maxWordLen)
            {
                StringBuilder sb = new StringBuilder();
                string[] words = text.Split(" ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
                int currIdx;
                foreach (string word in words)
                {
                    for (currIdx = 0; (word.Length - currIdx) > 0; currIdx += maxWordLen)
                    {
                        if (sb.Length > 0)
                        {
                            sb.Append(" ");
                        }

                        // Math.Min takes the short final chunk. For a 60-character word and a
                        // limit of 50, currIdx 50 takes 10 characters, and the loop ends at 100.
                        sb.Append(word.Substring(currIdx, Math.Min(maxWordLen, word.Length - currIdx)));
                    }
                }

                return sb.ToString();
            }

            return text;
        }

        /// <summary>
        /// Return Main Link Element Diagnostic data
        /// </summary>
        /// <param name="linkElement">link element</param>
        /// <param name="olmMeasurement">olm measurement</param>
        private static string getDiagnostics(LinkElement linkElement, OlmMeasurement olmMeasurement)
        {
            // Builds one bullet line per distinct trimmed, non-empty report description, in report
            // order, with lines separated by CRLF. The Hashtable holds the descriptions already
            // written. Example: descriptions "A", " A " and "B" give "• A" + CRLF + "• B". No
            // descriptions give an empty string. The validator is built with a NaN wavelength.
            string strDiagnostic = string.Empty;
            Hashtable hashDiagnostics = new Hashtable();
            ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
            LinkReportCollection pfReports = thresholdsValidator.GetLinkReports(linkElement);
            foreach (LinkReport pfReport in pfReports)
            {
                if (!string.IsNullOrEmpty(pfReport.Description))
                {
                    if (string.IsNullOrEmpty(strDiagnostic))
                    {
                        strDiagnostic = "• " + pfReport.Description.Trim();
                        hashDiagnostics.Add(pfReport.Description.Trim(), pfReport.Description.Trim());
                    }
                    else
                    {
                        if (!hashDiagnostics.ContainsKey(pfReport.Description.Trim()))
                        {
                            strDiagnostic += "\r\n• " + pfReport.Description.Trim();
                            hashDiagnostics.Add(pfReport.Description.Trim(), pfReport.Description.Trim());
                        }
                    }
                }
            }

            return strDiagnostic;
        }

        /// <summary>
        /// Return Link Element Sub Element Diagnostic data
        /// </summary>
        /// <param name="linkElement">link element</param>
        /// <param name="subLinkElement">sub link element</param>
        /// <param name="olmMeasurement">olm measurement</param>
        private static string getDiagnostics(LinkElement linkElement, SubLinkElement subLinkElement, OlmMeasurement olmMeasurement)
        {
            // Works the same as the other overload. The difference is that the link reports are
            // requested for the parent together with this sub-element.
            string strDiagnostic = string.Empty;
            Hashtable hashDiagnostics = new Hashtable();
            ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
            LinkReportCollection pfReports = thresholdsValidator.GetLinkReports(linkElement, subLinkElement);
            foreach (LinkReport pfReport in pfReports)
            {
                if (!string.IsNullOrEmpty(pfReport.Description))
                {
                    if (string.IsNullOrEmpty(strDiagnostic))
                    {
                        strDiagnostic = "• " + pfReport.Description.Trim();
                        hashDiagnostics.Add(pfReport.Description.Trim(), pfReport.Description.Trim());
                    }
                    else
                    {
                        if (!hashDiagnostics.ContainsKey(pfReport.Description.Trim()))
                        {
                            strDiagnostic += "\r\n• " + pfReport.Description.Trim();
                            hashDiagnostics.Add(pfReport.Description.Trim(), pfReport.Description.Trim());
                        }
                    }
                }
            }

            return strDiagnostic;
        }

        /// <summary>
        /// Create group element
        /// </summary>
        /// <param name="olmMeasurement">olm measurement</param>
        /// <param name="linkElement">link element</param>
        /// <param name="subElementCounter">sub element counter to increment element no</param>
        private void createGroupElement(OlmMeasurement olmMeasurement, LinkElement linkElement, int subElementCounter)
        {
            // Writes the GROUP row that stands for a link element with sub-elements. Its cells
            // follow the same NONE and "---" rules as other rows, but its values come from the
            // parent link element's own physical events.
            string loss1 = NONE;
            string loss2 = NONE;
            string loss3 = NONE;
            string loss4 = NONE;
            string reflectance1 = NONE;
            string reflectance2 = NONE;
            string reflectance3 = NONE;
            string reflectance4 = NONE;
            string lossStatus1 = NONE;
            string lossStatus2 = NONE;
            string lossStatus3 = NONE;
            string lossStatus4 = NONE;
            string reflectanceStatus1 = NONE;
            string reflectanceStatus2 = NONE;
            string reflectanceStatus3 = NONE;
            string reflectanceStatus4 = NONE;
            this.Reporter.BlockOpen(OLMTableElementField);
            this.Reporter.FieldValue(OLMElementNoHeaderDisplayField, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.EnableOTDRGraphic.ToString().ToUpper());
            this.Reporter.FieldValue(OLMElementGraphicDisplayField, this.workContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.IOtdrBellcoreOperation>().IsOtdrGraphAvailable.ToString().ToUpper());

            loss1 = NONE;
            loss2 = NONE;
            loss3 = NONE;
            loss4 = NONE;
            reflectance1 = NONE;
            reflectance2 = NONE;
            reflectance3 = NONE;
            reflectance4 = NONE;
            lossStatus1 = noColor;
            lossStatus2 = noColor;
            lossStatus3 = noColor;
            lossStatus4 = noColor;
            reflectanceStatus1 = noColor;
            reflectanceStatus2 = noColor;
            reflectanceStatus3 = noColor;
            reflectanceStatus4 = noColor;

            if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.firstWaveLength))
            {
                loss1 = this.defaultValue;
                lossStatus1 = noColor;
                reflectance1 = this.defaultValue;
                reflectanceStatus1 = noColor;
            }

            if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.secondWaveLength))
            {
                loss2 = this.defaultValue;
                lossStatus2 = noColor;
                reflectance2 = this.defaultValue;
                reflectanceStatus2 = noColor;
            }

            if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.thirdWaveLength))
            {
                loss3 = this.defaultValue;
                lossStatus3 = noColor;
                reflectance3 = this.defaultValue;
                reflectanceStatus3 = noColor;
            }

            if (this.dictionaryOLMWaveLengthUsed.ContainsValue(this.fourthWaveLength))
            {
                loss4 = this.defaultValue;
                lossStatus4 = noColor;
                reflectance4 = this.defaultValue;
                reflectanceStatus4 = noColor;
            }

            // The group's type column shows the REPORT_GROUP resource text instead of an element
            // name, and it has no splitter suffix or change marker.
            this.Reporter.FieldValue(OLMElementTitleField, "GROUP");
            this.Reporter.FieldValue(OLMElementTypeField, this.OLMMerged);

            // When a span start exists, the group row takes the next element number. The updated
            // counter goes straight into elementCounter, because the caller does not store the
            // result of this method.
            if (spanStartElement != null)
            {
                subElementCounter = this.initializeReporterFieldElementNoColumn(linkElement, subElementCounter);
                this.elementCounter = subElementCounter;
            }

            // A group row has no position of its own and shows "---", and its diagnostics cell is
            // empty.
            this.Reporter.FieldValue(OLMElementPositionField, this.defaultValue);             
            this.Reporter.FieldValue(OLMElementDiagnosticField, string.Empty);

            foreach (OlmPhysicalEvent olmPhysicalEvent in linkElement.PhysicalEvents)
            {
                string waveLength = Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(olmPhysicalEvent.Wavelength);
                if (this.dictionaryOLMWaveLengthUsed.ContainsValue(Ralsanex.Otdr.OtdrFormatter.CurrentFormatter.FormatWavelength(olmPhysicalEvent.Wavelength)))
                {
                    ThresholdsValidator eventThresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, olmPhysicalEvent.Wavelength, olmMeasurement);
                    Ralsanex.Kernos.MeasureState state = Kernos.MeasureState.None;
                    // Group cells are validated with the parent link element alone, as on NORMAL
                    // rows.
                    state = eventThresholdsValidator.ValidateLoss(linkElement, olmPhysicalEvent.PhysicalEvent.Loss);
                    string lossColor = noColor;
                    string reflectanceColor = noColor;
                    if (state.ToString() == "Pass")
                    {
                        lossColor = passColor;
                    }
                    else if (state.ToString() == "Fail")
                    {
                        lossColor = failColor;
                    }

                    Ralsanex.Kernos.MeasureState msrState = Kernos.MeasureState.None;
                    if (waveLength == this.firstWaveLength)
                    {
                        loss1 = getFormattedLoss(olmPhysicalEvent);
                        lossStatus1 = lossColor;
                        reflectance1 = getFormattedReflectance(olmPhysicalEvent);
                        msrState = eventThresholdsValidator.ValidateReflectance(linkElement, reflectance1);
                       
                        if (msrState.ToString() == "Pass")
                        {
                            reflectanceColor = passColor;
                        }
                        else if (msrState.ToString() == "Fail")
                        {
                            reflectanceColor = failColor;
                        }
                        else
                        {
                            reflectanceColor = noColor;
                        }

                        reflectanceStatus1 = reflectanceColor;
                    }
                    else if (waveLength == this.secondWaveLength)
                    {
                        loss2 = getFormattedLoss(olmPhysicalEvent);
                        lossStatus2 = lossColor;
                        reflectance2 = getFormattedReflectance(olmPhysicalEvent);
                        msrState = eventThresholdsValidator.ValidateReflectance(linkElement, reflectance2);

                        if (msrState.ToString() == "Pass")
                        {
                            reflectanceColor = passColor;
                        }
                        else if (msrState.ToString() == "Fail")
                        {
                            reflectanceColor = failColor;
                        }
                        else
                        {
                            reflectanceColor = noColor;
                        }

                        reflectanceStatus2 = reflectanceColor;
                    }
                    else if (waveLength == this.thirdWaveLength)
                    {
                        loss3 = getFormattedLoss(olmPhysicalEvent);
                        lossStatus3 = lossColor;
                        reflectance3 = getFormattedReflectance(olmPhysicalEvent);
                        msrState = eventThresholdsValidator.ValidateReflectance(linkElement, reflectance3);

                        if (msrState.ToString() == "Pass")
                        {
                            reflectanceColor = passColor;
                        }
                        else if (msrState.ToString() == "Fail")
                        {
                            reflectanceColor = failColor;
                        }
                        else
                        {
                            reflectanceColor = noColor;
                        }

                        reflectanceStatus3 = reflectanceColor;
                    }
                    else if (waveLength == this.fourthWaveLength)
                    {
                        loss4 = getFormattedLoss(olmPhysicalEvent);
                        lossStatus4 = lossColor;
                        reflectance4 = getFormattedReflectance(olmPhysicalEvent);
                        msrState = eventThresholdsValidator.ValidateReflectance(linkElement, reflectance4);

                        if (msrState.ToString() == "Pass")
                        {
                            reflectanceColor = passColor;
                        }
                        else if (msrState.ToString() == "Fail")
                        {
                            reflectanceColor = failColor;
                        }
                        else
                        {
                            reflectanceColor = noColor;
                        }

                        reflectanceStatus4 = reflectanceColor;
                    }
                }
            }

            this.Reporter.FieldValue(OLMElementLoss1Field, loss1);
            this.Reporter.FieldValue(OLMElementLossStatus1Field, lossStatus1);
            this.Reporter.FieldValue(OLMElementLoss2Field, loss2);
            this.Reporter.FieldValue(OLMElementLossStatus2Field, lossStatus2);
            this.Reporter.FieldValue(OLMElementLoss3Field, loss3);
            this.Reporter.FieldValue(OLMElementLossStatus3Field, lossStatus3);
            this.Reporter.FieldValue(OLMElementLoss4Field, loss4);
            this.Reporter.FieldValue(OLMElementLossStatus4Field, lossStatus4);
            this.Reporter.FieldValue(OLMElementReflectance1Field, reflectance1);
            this.Reporter.FieldValue(OLMElementReflectanceStatus1Field, reflectanceStatus1);
            this.Reporter.FieldValue(OLMElementReflectance2Field, reflectance2);
            this.Reporter.FieldValue(OLMElementReflectanceStatus2Field, reflectanceStatus2);
            this.Reporter.FieldValue(OLMElementReflectance3Field, reflectance3);
            this.Reporter.FieldValue(OLMElementReflectanceStatus3Field, reflectanceStatus3);
            this.Reporter.FieldValue(OLMElementReflectance4Field, reflectance4);
            this.Reporter.FieldValue(OLMElementReflectanceStatus4Field, reflectanceStatus4);
            this.Reporter.BlockClose(OLMTableElementField);
        }
        #endregion

        #region String Utility Methods
        /// <summary>
        /// Gets the element name.
        /// </summary>
        /// <param name="linkElementType">link element type</param>
        private static string getElementName(LinkElementType linkElementType)
        {
            // Each known element type maps to its resource name. Unknown and any value not listed
            // both give the unknown text, so the name is never empty.
            string elementName = string.Empty;
            switch (linkElementType)
            {
                case LinkElementType.Connector: elementName = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_CONNECTOR;
                    break;
                case LinkElementType.Macrobend: elementName = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_MACROBEND;
                    break;
                case LinkElementType.OutOfRange: elementName = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_OUT_OF_RANGE;
                    break;
                case LinkElementType.Splice: elementName = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_SPLICE;
                    break;
                case LinkElementType.Splitter: elementName = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_SPLITTER;
                    break;
                case LinkElementType.Unknown: elementName = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_UNKNOWN;
                    break;
                default: elementName = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.SC_UNKNOWN;
                    break;
            }

            return elementName;
        }
        #endregion

        /// <summary>
        /// The initialize reporter field element no column.
        /// </summary>
        private int initializeReporterFieldElementNoColumn(LinkElement linkElement, int subElementCounter)
        {
            // Example with elements A, B, C, D, where A is the span start, C is the span end and
            // the counter starts at 1. A writes "1" and returns 2. B has a counter above 1, so it
            // writes "2" and returns 3. C writes "3" and resets the counter to 1. D, like any
            // element before A, writes nothing. An element that is both start and end writes "1"
            // and leaves the counter unchanged.
            if (this.spanStartElement == linkElement && this.spanEndElement == linkElement)
            {
                addAsterikUserAddedEvent_ChangedEvent(linkElement);
            }
            else if (this.spanStartElement == linkElement)
            {
                addAsterikUserAddedEvent_ChangedEvent(linkElement);
                this.spanStartElement = linkElement;
                subElementCounter++;
            }
            else if (this.spanEndElement == linkElement)
            {
                addAsterikUserAddedEvent_ChangedEvent(linkElement);
                this.spanEndElement = linkElement;
                subElementCounter = 1;
            }
            else if (subElementCounter > 1)
            {
                addAsterikUserAddedEvent_ChangedEvent(linkElement);
                subElementCounter++;
            }

            return subElementCounter;
        }

        /// <summary>
        /// The add asterik user added event_ changed event.
        /// </summary>
        private void addAsterikUserAddedEvent_ChangedEvent(LinkElement linkElement)
        {
            // The number shown is read from the elementCounter field, not the counter argument.
            // The callers pass that field's value, so the two agree. An element flagged
            // AddedByUser gets "*" after its number, for example "3*".
            string OLMElementNumber = string.Empty;
            OLMElementNumber = this.elementCounter.ToString();

            if (((int)linkElement.Status & (int)LinkElementStatus.AddedByUser) == (int)LinkElementStatus.AddedByUser)
            {
                OLMElementNumber = this.elementCounter.ToString() + "*";
            }

            this.Reporter.FieldValue(OLMElementNumberField, OLMElementNumber);
        }

        /// <summary>
        /// Initialize the span start element and span end element
        /// </summary>      
        private void initializeLinkSpanStartAndSpanEnd(LinkElement linkElement)
        {           
            // Status is a bit set. An element with LinkStart becomes the span start, and if it
            // also has LinkEnd it becomes the span end as well. The return skips the LinkEnd-only
            // branch. An element with only LinkEnd becomes the span end.
            if (((int)linkElement.Status & (int)LinkElementStatus.LinkStart) == (int)LinkElementStatus.LinkStart)
            {
                if (((int)linkElement.Status & (int)LinkElementStatus.LinkEnd) == (int)LinkElementStatus.LinkEnd || ((int)linkElement.Status & (int)LinkElementStatus.LinkEnd) == (int)LinkElementStatus.LinkEnd)
                {
                    this.spanEndElement = linkElement;                   
                }

                this.spanStartElement = linkElement;
                return;
            }
            else if (((int)linkElement.Status & (int)LinkElementStatus.LinkEnd) == (int)LinkElementStatus.LinkEnd)
            {
                this.spanEndElement = linkElement;
            }
        }

        /// <summary>
        /// Initialize the sub element span start element and span end element
        /// </summary>      
        private void initializeSubLinkSpanStartAndSpanEnd(LinkElement linkElement, SubLinkElement sub)
        {            
            // Same flag logic as initializeLinkSpanStartAndSpanEnd, but the flags are read from
            // the sub-element while the parent link element is recorded. A link element whose
            // sub-element marks the span start therefore gets its number on the GROUP row.
            if (((int)sub.Status & (int)LinkElementStatus.LinkStart) == (int)LinkElementStatus.LinkStart)
            {
                if (((int)sub.Status & (int)LinkElementStatus.LinkEnd) == (int)LinkElementStatus.LinkEnd || ((int)sub.Status & (int)LinkElementStatus.LinkEnd) == (int)LinkElementStatus.LinkEnd)
                {
                    this.spanEndElement = linkElement;
                }

                this.spanStartElement = linkElement;
                return;
            }
            else if (((int)sub.Status & (int)LinkElementStatus.LinkEnd) == (int)LinkElementStatus.LinkEnd)
            {
                this.spanEndElement = linkElement;
            }
        }
    }
}
