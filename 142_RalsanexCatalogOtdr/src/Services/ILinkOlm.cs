using System;
using System.ComponentModel;

namespace Ralsanex.Catalog.Otdr.Services
{
    /// <summary>
    /// In-process view of the monitoring link. Payloads are typed as Object here, while IComLinkOlm
    /// carries byte arrays.
    /// </summary>
    [CLSCompliant(false)]
    public interface ILinkOlm
    {
        /// <summary>
        /// Takes the synchronization context on which notifications are expected to be raised.
        /// </summary>
        void Init(Object syncContext);

        void NotifyPropertyChanged(String propertyName);

        /// <summary>
        /// Brings the peer window to the front.
        /// </summary>
        void SetForeground();

        Boolean Closing { get; }

        Object CurrentOtdrTrace { get; }

        /// <summary>
        /// Compare this version before re-reading CurrentOtdrTrace to avoid needless transfers.
        /// </summary>
        Int32 CurrentOtdrTraceVersion { get; }

        Object OtdrModuleManifest { get; }
        
        Object OtdrSettingsValidator { get; }
        
        Object OtdrCurrentConfiguration { get; set; }

        Object OtdrLastFirstConnectorCheck { get; }
        
        Object OtdrLastAutoSettings { get; }
        
        /// <summary>
        /// Acquisition, connector check and auto-settings are started here; their results are read
        /// later through the matching Otdr properties.
        /// </summary>
        void StartOtdrAcquisition();
        
        void StartOtdrFirstConnectorCheck();
        
        void StartOtdrAutoSettings();
        
        void StopOtdrAcquisition();
        
        Object OtdrAcquisitionTrace { get; }
        
        UInt16[] OtdrAcquisitionRawSamples { get; }

        event EventHandler<PropertyChangedEventArgs> PropertyChanged;


        Object OtdrLastTuningModule { get;}

        /// <summary>
        /// Indicates whether the OTDR Live Monitoring window is started or not.
        /// </summary>
        Boolean OlmRunning { get; }

        /// <summary>
        /// Gets if OLM is available for OTDR.
        /// </summary>
        Boolean OlmAvailable { get; }

        /// <summary>
        /// Current monitoring configuration, in typed form.
        /// </summary>
        LinkOlmConfiguration OlmConfiguration { get; }

        /// <summary>
        /// Provides the position of the last element selected by the end user from the UI of OLM.
        /// </summary>
        /// <param name="position">New requested position for events or for fiber section.</param>
        /// <param name="fiberSection">Value True if a fiber section is selected, False if none (maybe undefined or an event).</param>
        /// <param name="indexSamePosition">If position is an event, this value is the index for the event in case of a list of events.</param>
        void OlmSelectedElement(out Double position, out Boolean fiberSection, out Int32 indexSamePosition);
    }
}
