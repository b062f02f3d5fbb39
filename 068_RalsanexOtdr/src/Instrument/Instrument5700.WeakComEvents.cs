using System;

namespace Ralsanex.Otdr.Instrument
{
    public partial class Instrument5700
    {
        private partial class WeakComEvents
        {
            /// <summary>
            /// Holds the instrument weakly and points each module event handler at the sink's own
            /// method of the same name.
            /// </summary>
            public WeakComEvents(Instrument5700 instrument)
            {
                instrumentWeakRef = new WeakReference(instrument);
                errorEventHandler = Error;
                initDoneEventHandler = InitDone;
                acquisitionStartedEventHandler = AcquisitionStarted;
                acquisitionIsReadyEventHandler = AcquisitionIsReady;
                acquisitionCompletedEventHandler = AcquisitionCompleted;
                liveFiberDetectedEventHandler = LiveFiberDetected;
                disconnectedFromModuleEventHandler = DisconnectedFromModule;
                connectedToModuleEventHandler = ConnectedToModule;
                moduleChangedEventHandler = ModuleChanged;
                moduleNotPresentEventHandler = ModuleNotPresent;
                connectingToModuleEventHandler = ConnectingToModule;
                MultiAcquisitionStartedEventHandler = MultiAcquisitionStarted;
                MultiAcquisitionCompletedEventHandler = MultiAcquisitionCompleted;
                MultiAcquisitionStepCompletedEventHandler = MultiAcquisitionStepCompleted;
            }
        }
    }
}
