/*
 * Builds a report table of cable-test configuration: wiring standard, threshold unit, propagation
 * delay threshold, skew delay threshold and length threshold, each as a label cell and a value
 * cell. The constructor gets the cable-test page model with instance number 1 and calls Update. It
 * then reads the length unit from the CableTest_LengthUnit setting and builds the table, so every
 * value is captured once, at construction. Row indexes come from the Row enumeration and the row
 * count from RowSize.Row_5, so those enumerations must stay in step with the rows filled here.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.CableTest.Presentation;

namespace Ralsanex.Protocol.TestCaseHandler.Report
{
    public class CableTestTestTypeReportSection : ReportSection
    {
        readonly CableTestPageModel m_cableTestPageModel;
        
        private const string COLON_SEPERATOR            = ":";
        private const string BLANK_SPACE_ONE            = "";
        private const string BLANKSPACE                 = "";

        /// <summary>
        /// Length unit read from the integer setting by cast; it only decides whether the
        /// length-threshold label carries the feet or the meter suffix.
        /// </summary>
        readonly SuiConversion.LengthUnit m_lengthUnit;
        public CableTestTestTypeReportSection(IPageModelProvider provider, ICommonServicesProvider servicesProvider) : base(provider, servicesProvider)
        {
            this.Title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Common.TestConfiguration");

            PageModelID id = new PageModelID(typeof(CableTestPageModel), 1);
            m_cableTestPageModel = (CableTestPageModel)PageModelProvider.GetPageModel(id);
            // Update comes before the table is built so each cell reads current model values.
            m_cableTestPageModel.Update();
            
            // The setting is cast to SuiSetting<int>, so it must be stored as an int for this cast
            // to succeed; its value is then cast to the LengthUnit enumeration.
            m_lengthUnit = (SuiConversion.LengthUnit)((SuiSetting<int>)Services.SettingManager.GetSuiSetting("CableTest_LengthUnit")).Value;


            AddReportSection();
        }

        private void AddReportSection()
        {
            ReportSection section = new ReportSection(Services);
            // Two columns: index 0 holds the label with a trailing colon, and index 1 holds the
            // value and its state.
            ReportTable table = new ReportTable(Services, (int)RowSize.Row_5, 2, false, false);
            table[(int)Row.Wiringstandard][0] = new ReportTableRowItem(m_cableTestPageModel.WiringStandard.Label + COLON_SEPERATOR);
            table[(int)Row.Wiringstandard][1] = new ReportTableRowItem(m_cableTestPageModel.WiringStandard.SelectedValue);
            table[(int)Row.Wiringstandard][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.WiringStandard.DisplayState);
            // Each row's state is fixed to editable, regardless of the display state given to the
            // value cell just above.
            table[(int)Row.Wiringstandard].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;

            table[(int)Row.Threshold][0] = new ReportTableRowItem(m_cableTestPageModel.LengthThresholdUnitTyped.Label + COLON_SEPERATOR);
            // The threshold unit value is cast to LengthUnit and turned into display text by the
            // string loader, rather than being shown as the raw value.
            table[(int)Row.Threshold][1] = new ReportTableRowItem(m_cableTestPageModel.StringLoader.
                                            GetLengthUnitItem(((SuiConversion.LengthUnit)m_cableTestPageModel.LengthThresholdUnitTyped.Value)));
            table[(int)Row.Threshold][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.LengthThresholdUnitTyped.DisplayState);
            table[(int)Row.Threshold].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;

            table[(int)Row.PropagationDelayThreShold][0] = new ReportTableRowItem(m_cableTestPageModel.PropDelayThreshold.Label + COLON_SEPERATOR);
            table[(int)Row.PropagationDelayThreShold][1] = new ReportTableRowItem(m_cableTestPageModel.PropDelayThreshold.Value);
            table[(int)Row.PropagationDelayThreShold][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.PropDelayThreshold.DisplayState);
            table[(int)Row.PropagationDelayThreShold].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;

            table[(int)Row.SkewDelayThreShold][0] = new ReportTableRowItem(m_cableTestPageModel.SkewDelayThreshold.Label + COLON_SEPERATOR);
            table[(int)Row.SkewDelayThreShold][1] = new ReportTableRowItem(m_cableTestPageModel.SkewDelayThreshold.Value);
            table[(int)Row.SkewDelayThreShold][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.SkewDelayThreshold.DisplayState);
            table[(int)Row.SkewDelayThreShold].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;

            string unit = m_cableTestPageModel.StringLoader.GetLengthUnitItem(m_lengthUnit);
            // Units are compared by their localized text. If the configured unit renders the same
            // as feet, the label gets the feet suffix; any other unit falls to the meter suffix.
            // The value cell is the same in both branches, and only the label differs.
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(SuiConversion.LengthUnit.ThresholdUnitFeet) == unit)
            {
                table[(int)Row.LengthThreshold][0] = new ReportTableRowItem(m_cableTestPageModel.LengthThreshold.Label + m_cableTestPageModel.StringLoader.GetStringFeetWithBracket() + COLON_SEPERATOR);
                table[(int)Row.LengthThreshold][1] = new ReportTableRowItem(m_cableTestPageModel.LengthThreshold.Value);
                table[(int)Row.LengthThreshold][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.LengthThreshold.DisplayState);
                table[(int)Row.LengthThreshold].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;
            }
            else
            {
                table[(int)Row.LengthThreshold][0] = new ReportTableRowItem(m_cableTestPageModel.LengthThreshold.Label + m_cableTestPageModel.StringLoader.GetStringMeterWithBracket() + COLON_SEPERATOR);
                table[(int)Row.LengthThreshold][1] = new ReportTableRowItem(m_cableTestPageModel.LengthThreshold.Value);
                table[(int)Row.LengthThreshold][1].State = (global::Ralsanex.Protocol.Instrument.Interop.EObjectState)(m_cableTestPageModel.LengthThreshold.DisplayState);
                table[(int)Row.LengthThreshold].State = Ralsanex.Protocol.Instrument.Interop.EObjectState.ObjectStateEditable;
            }
            section.AddComponent(table);
            AddComponent(section);
        }
    }
}
