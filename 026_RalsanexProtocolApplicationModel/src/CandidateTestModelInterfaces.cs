using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Candidate test control: apply, cancel or reset the candidate test. Publishing comes from
    /// ICandidateTestModelsPublisher.
    /// </summary>
    public interface ICandidateTestModel : ICandidateTestModelsPublisher
    {
        /// <summary>
        /// Apply a candidate test to the test engine.
        /// </summary>
        void ApplyCandidateTest();

        /// <summary>
        /// Cancel a candidate test.
        /// </summary>
        void CancelCandidateTest();

        /// <summary>
        /// Resets the candidate test context to the factory default.
        /// The contents of the candidate test context will then be expected to be applied so that they can be pushed out
        /// to independent (and therefore unrelated) models.
        /// </summary>
        void ResetTestToFactoryDefault();
    }

    /// <summary>
    /// Moves values between the independent candidate models and the main test models, with one
    /// method for each direction.
    /// </summary>
    public interface ICandidateTestModelsPublisher
    {
        /// <summary>
        /// Pushes the candidate test models independent test value settings (which are disconnected from the main test) over to the actual
        /// test model values themselves.
        /// </summary>
        void PublishCandidateModels();

        /// <summary>
        /// Pushes the (independently maintained) test value settings in the candidate test models (which are disconnected from the main test)
        /// to the main test model values themselves.
        /// </summary>
        void UnpublishCandidateModels();
    }

    public interface ICandidateTestProvider
    {
        /// <summary>
        /// Retreieves the candidate test template setup.
        /// </summary>
        ICtrlTestTemplateSetup GetCandidateTestTemplate();
    }
}
