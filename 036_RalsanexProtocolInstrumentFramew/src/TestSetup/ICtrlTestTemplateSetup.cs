/*
 * Declares a browser over a test template setup, identified by a database object ID, whose
 * candidate test can be fetched, applied or cancelled.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup
{
	public interface ICtrlTestTemplateSetup : IBrowser
	{
		Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ID
		{ get; }

        ICtrlTestTemplateSetup GetCandidateTest();

        T GetCandidateTestTyped<T>();

        void ApplyCandidateTest(ICtrlTestTemplateSetup testTemplateToApply);

        void CancelCandidateTest(ICtrlTestTemplateSetup testTemplateToCancel);
	}
}
