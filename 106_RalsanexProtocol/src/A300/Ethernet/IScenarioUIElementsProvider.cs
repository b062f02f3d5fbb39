/*
 * Base contract for scenario UI element providers: a list of available rate units, the current
 * unit and its index, the current port speed and interface type, a way to restore defaults, and
 * events for speed, unit and unit list changes.
 */
using System;
using System.Collections.ObjectModel;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Instrument.Interop;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// (SW-2364) The IScenarioUIElementsProvider interface defines the contract for the user interface providers for <see cref="A300.Ethernet.IEtherSamScenarioModelProvider"/> elements.
    /// </summary>
    public interface IScenarioUIElementsProvider : IDbModelProcessorDependenciesController<IProtocolModelProviderProvider>
    {
        /// <summary>
        /// Returns the unit names as a ReadOnlyCollection, so callers can read the list but not
        /// change it.
        /// </summary>
        ReadOnlyCollection<string> GetAvailableRateUnit();

        void RestoreDefaults();

        BandwidthRateUnit CurrentRateUnit { get; set; }
        int RateUnitIndex { get; set; }
        ESpeed CurrentSpeed { get; }

        EInterfaceType CurrentInterfaceType { get; }
        
        event EventHandler SpeedElementChanged;
        event EventHandler RateUnitElementChanged;
        event EventHandler RateUnitElementCollectionChanged;
    }
}
