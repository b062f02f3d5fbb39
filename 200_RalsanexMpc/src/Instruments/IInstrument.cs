/*
 * Describes a connected power meter: its identity, hardware info, signal strength, state, latest
 * measure, settings and the measures stored on it. Wavelength, power offset and shutdown time are
 * changed through async methods. MeasureMode, PowerUnit and TestConfiguration are plain settable
 * properties. Changes are announced through the events listed at the end.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Instruments.Optical;

namespace Ralsanex.Mpc.Instruments
{
    public interface IInstrument : IDisposable
    {
        string ID { get; }
        string DisplayID { get; }
        int DeviceID { get; }
        string Name { get; }
        IInstrumentInfo Info { get; }

        /// <summary>
        /// Rssi carries a reading only when HasRssi is true.
        /// </summary>
        bool HasRssi { get; }

        int Rssi { get; }

        InstrumentState State { get; }
        IMeasure Measure { get; }
        KernosPMMeasureMode MeasureMode { get; set; }
        KernosUnit PowerUnit { get; set; }
        ITestCfg TestConfiguration { get; set; }
        IList<int> SupportedWavelengths { get; }
        /// <summary>
        /// The offset value is in dBm; SetPowerOffsetdBm changes it and PowerOffsetChanged reports
        /// the change.
        /// </summary>
        double PowerOffsetdBm { get; }
        int ShutdownMinutes { get; }
        InstrumentType Type { get; }

        Task StartComm();
        Task<RevisionInfo> GetRevisionInfo();
        Task SetShutdownMinutes(int shutdownMinutes);
        Task SetWavelength(int wavelength);
        Task SetPowerOffsetdBm(double offset);
        /// <summary>
        /// TakeReference returns void, unlike the other commands, so callers have no task to await
        /// for it.
        /// </summary>
        void TakeReference();
        Task<IEnumerable<IMeasure>> GetStoredMeasures();
        Task<int> GetStoredMeasureCount();
        Task DeleteStoredMeasures();

        event EventHandler StateChanged;

        /// <summary>
        /// Only this event carries its data in its arguments; subscribers to the other events read
        /// the matching property again.
        /// </summary>
        event EventHandler<MeasureDataEventArgs> MeasureDataChanged;

        event EventHandler ThresholdChanged;

        event EventHandler SupportedWavelengthsChanged;

        event EventHandler RssiChanged;

        event EventHandler ShutdownMinutesChanged;

        event EventHandler PowerOffsetChanged;
    }
}
