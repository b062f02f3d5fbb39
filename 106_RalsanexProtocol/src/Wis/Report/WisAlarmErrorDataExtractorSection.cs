/*
 * Fills the WIS report's test summary with values taken from the WIS page model. The constructor
 * fetches page model instance 1 from the provider, keeps it in a field, and at once writes the
 * received C2 path signal label. The two virtual methods read the same model: one writes twelve
 * alarm-seconds nodes, and the other writes a chain of five error-type/count groups built by
 * cloning a template group. Those two methods write nothing unless something calls them or an
 * override.
 */
using Ralsanex.Protocol.Wis.Presentation;

namespace Ralsanex.Protocol.Wis.Report
{
    #region Using Directives

    using System;
    using System.Xml.Serialization;
    using Ralsanex.Protocol.Design.DataExtractor;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;

    #endregion Using Directives

    /// <summary>
    /// A report section whose constructor writes only the rxC2Label node; alarm and error output
    /// are left to the overridable methods.
    /// </summary>
    public class WisAlarmErrorDataExtractorSection : DataExtractorSection
    {
        #region Private Member(s)

        /// <summary>
        /// Set once in the constructor and read by all three methods, so every value in this
        /// section comes from the same model instance.
        /// </summary>
        private readonly WisPageModel m_wisPageModel;

        #endregion Private Member(s)

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="WisAlarmErrorDataExtractorSection"/> class.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="servicesProvider">The services provider.</param>
        public WisAlarmErrorDataExtractorSection ( IPageModelProvider provider, ICommonServicesProvider servicesProvider )
            : base ( provider, servicesProvider )
        {
            m_wisPageModel =
                ( WisPageModel ) PageModelProvider.GetPageModel ( new PageModelID ( typeof ( WisPageModel ), 1 ) );

            AddDataExtractorSectionWis();
        }  // WisAlarmErrorDataExtractorSection()

        #endregion Constructor(s)

        #region Protected Member(s)

        /// <summary>
        /// Writes one node per alarm, twelve in all. Each reads the alarm's Seconds value, passes
        /// it through GetValidNumericValue, and stores the resulting string. Every call passes true
        /// as the third argument, unlike the error method's later entries.
        /// </summary>
        protected virtual void AddDataExtractorSectionWisAlarm()
        {
            // A single string variable is reused for every alarm. Each node is set right after its
            // own value is converted, so no alarm sees another's value.
            String count = GetValidNumericValue( m_wisPageModel.Sef.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "sefAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.Lof.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "lofAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.AisL.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "aislAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.RdiL.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "rdilAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.AisP.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "aispAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.RdiP.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "rdipAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.LcdP.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "lcdpAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.LopP.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "loppAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.PlmP.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "plmpAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.UneqP.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "uneqpAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.ErdiP.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "erdipAlarmSeconds", count, true );

            count = GetValidNumericValue ( m_wisPageModel.LinkWis.Seconds );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wislinkAlarmSeconds", count, true );
        }  // AddDataExtractorSectionWisAlarm()

        /// <summary>
        /// Writes five error entries in this order: B1, B2, B3, ReiL, ReiP. The first pair uses the
        /// three-argument SetTestSummaryNode. Each later pair follows a CloneGroup call and passes
        /// (false, true) instead. That makes five pairs but only four clones, because nothing is
        /// cloned after ReiP.
        /// </summary>
        protected virtual void AddDataExtractorSectionWisError()
        {
            // The localized B1 type name goes to GetValidValueFromMDF together with the
            // wisErrorType key, and the returned string is what gets stored.
            String error = TestSummaryHelper.GetInstance ().GetValidValueFromMDF <String>
                ( "wisErrorType", GetString ( LanguageWis.ID, "Wis.Errors.WisErrorTypeB1" ));
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorType", error, true );

            String count = GetValidNumericValue ( m_wisPageModel.B1.Count );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorCount", count, true );

            // Clones the wisErrorType group before the B2 values are written. The writes that
            // follow pass (false, true) rather than true, so reordering these calls would change
            // which group receives the values.
            TestSummaryHelper.GetInstance().CloneGroup ( "wisErrorType", false, true );

            error = TestSummaryHelper.GetInstance ().GetValidValueFromMDF <String>
                ( "wisErrorType", GetString ( LanguageWis.ID, "Wis.Errors.WisErrorTypeB2" ) );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorType", error, false, true );

            count = GetValidNumericValue ( m_wisPageModel.B2.Count );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorCount", count, false, true );

            TestSummaryHelper.GetInstance().CloneGroup ( "wisErrorType", false, true );

            error = TestSummaryHelper.GetInstance ().GetValidValueFromMDF <String>
                ( "wisErrorType", GetString ( LanguageWis.ID, "Wis.Errors.WisErrorTypeB3" ) );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorType", error, false, true );

            count = GetValidNumericValue ( m_wisPageModel.B3.Count );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorCount", count, false, true );

            // The same clone-then-write step repeats for ReiL and then ReiP. The clone before ReiL
            // is the fourth and last one.
            TestSummaryHelper.GetInstance().CloneGroup ( "wisErrorType", false, true );

            error = TestSummaryHelper.GetInstance ().GetValidValueFromMDF <String>
                ( "wisErrorType", GetString ( LanguageWis.ID, "Wis.Errors.WisErrorTypeReiL" ) );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorType", error, false, true );

            count = GetValidNumericValue ( m_wisPageModel.ReiL.Count );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorCount", count, false, true );

            TestSummaryHelper.GetInstance().CloneGroup ( "wisErrorType", false, true );

            error = TestSummaryHelper.GetInstance ().GetValidValueFromMDF <String>
                ( "wisErrorType", GetString ( LanguageWis.ID, "Wis.Errors.WisErrorTypeReiP" ) );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorType", error, false, true );

            count = GetValidNumericValue ( m_wisPageModel.ReiP.Count );
            TestSummaryHelper.GetInstance ().SetTestSummaryNode ( "wisErrorCount", count, false, true );
        }  // AddDataExtractorSectionWisError()

        /// <summary>
        /// Writes the rxC2Label node from the received path signal label. Because it is not
        /// virtual, the constructor's call always runs this exact code.
        /// </summary>
        protected void AddDataExtractorSectionWis ()
        {
            // Throws InvalidCastException if ReceivedPathSignalLabel does not implement
            // IValueModelElement<EPathSignalLabel>.
            EPathSignalLabel signalLabel =
                ( ( IValueModelElement<EPathSignalLabel> ) m_wisPageModel.ReceivedPathSignalLabel ).Value;

            // signalLabel.ToString() gives the enum member's name, or its number if the value is
            // undefined. The model's StringLoader maps that name to a display label before it is
            // stored.
            String c2Label = TestSummaryHelper.GetInstance ().GetValidValueFromMDF <String> 
                ( "rxC2Label", m_wisPageModel.StringLoader.GetPathSignalLabel ( signalLabel.ToString() ) );
            TestSummaryHelper.GetInstance().SetTestSummaryNode ( "rxC2Label", c2Label, true );
        }  //AddDataExtractorSectionWis()

        #endregion Protected Member(s)
    }  // WisAlarmErrorDataExtractorSection
}  // Ralsanex.Protocol.Wis.Report
