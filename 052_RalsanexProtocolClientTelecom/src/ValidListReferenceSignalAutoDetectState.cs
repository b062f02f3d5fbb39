/*
 * Maps each SignalAutoDetectState value to its localized display text. The detection-state list
 * presenter uses it to turn a state into text.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.DsnPdh.Properties;
    using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

    public class ValidListReferenceSignalAutoDetectState : ValidListReference<SignalAutoDetectState>
    {
            /// <summary>
            /// Adds ten entries, one for each state: Aborted, Failed, Success, InProgress, NotDone
            /// and the specific failure causes. A state without an entry here would have no display
            /// text.
            /// </summary>
            public ValidListReferenceSignalAutoDetectState ()
        {
            this.Add(SignalAutoDetectState.Aborted, LanguageResources.AutoDetectStateAborted);
            this.Add(SignalAutoDetectState.Failed, LanguageResources.AutoDetectStateFailed);
            this.Add(SignalAutoDetectState.FailedDs1Ais, LanguageResources.AutoDetectStateFailedDs1Ais);
            this.Add(SignalAutoDetectState.FailedDs3Ais, LanguageResources.AutoDetectStateFailedDs3Ais);
            this.Add(SignalAutoDetectState.FailedDs3Oof, LanguageResources.AutoDetectStateFailedDs3OOF);
            this.Add(SignalAutoDetectState.FailedLos, LanguageResources.AutoDetectStateFailedLOS);
            this.Add(SignalAutoDetectState.FailedUpperLayer, LanguageResources.AutoDetectStateFailedUpperLayer);
            this.Add(SignalAutoDetectState.InProgress, LanguageResources.AutoDetectStateInProgress);
            this.Add(SignalAutoDetectState.NotDone, LanguageResources.AutoDetectStateNotDone);
            this.Add(SignalAutoDetectState.Success, LanguageResources.AutoDetectStateSuccess);
        }
    }
}
