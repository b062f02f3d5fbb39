using System;
using System.ComponentModel;

namespace Ralsanex.Catalog.Otdr.Services
{
    /// <summary>
    /// In-process view of the OTDR link as used by the monitoring side.
    /// </summary>
    [CLSCompliant(false)]
    public interface ILinkOtdr
    {
        /// <summary>
        /// Changes are announced by property name through PropertyChanged.
        /// </summary>
        void NotifyPropertyChanged(String propertyName);
        event EventHandler<PropertyChangedEventArgs> PropertyChanged;
        void SetForeground();
        /// <summary>
        /// True while real-time acquisition is running.
        /// </summary>
        Boolean OtdrRealTimeRunning { get; }

        /// <summary>
        /// Is used by OTDR to inform the user the test is ready.
        /// </summary>
        Boolean OtdrReady { get; }

        /// <summary>
        /// Launch the otdr prgm.
        /// </summary>
        void LaunchOtdr();

        /// <summary>
        /// Is used by OLM to inform OTDR that an updated can be made to 
        /// take into account a modification of OLM.
        /// </summary>
        /// <param name="olmRunning">True is OLM is started, false if not.</param>
        void SetOlmRunning(Boolean olmRunning);

        /// <summary>
        /// Is used by OLM to inform OTDR that an updated 
        /// of OTDR can be performed to display a tuning status that
        /// indicates that OLM is available.
        /// </summary>
        /// <param name="olmAvailable">True is OLM.</param>
        void SetOlmAvailable(Boolean olmAvailable);
    }
}
