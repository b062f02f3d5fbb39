/*
 * Extends the scenario UI elements contract with two separate rate unit selections, one for
 * back-to-back and one for throughput, each with its available unit list, current unit, index and
 * change events.
 */
using System;
using System.Collections.ObjectModel;

using Ralsanex.Protocol.Instrument.Interop;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IRFC2544ScenarioUIElementsProvider : IScenarioUIElementsProvider
    {
        ReadOnlyCollection<string> GetBackToBackAvailableRateUnit();
        RfcUnits CurrentBackToBackRateUnit { get; set; }
        int BackToBackRateUnitIndex { get; set; }
        /// <summary>
        /// The event name spells Backto with a lowercase t, unlike the getter and properties;
        /// subscribers must use this exact spelling.
        /// </summary>
        event EventHandler BacktoBackRateUnitElementChanged;
        event EventHandler BacktoBackRateUnitElementCollectionChanged;

        ReadOnlyCollection<string> GetThroughputAvailableRateUnit();
        BandwidthRateUnit CurrentThroughputRateUnit { get; set; }
        int ThroughputRateUnitIndex { get; set; }
        event EventHandler ThroughputRateUnitElementChanged;
        event EventHandler ThroughputRateUnitElementCollectionChanged;
    }
}
