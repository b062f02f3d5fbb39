/*
 * Tells MeasureDataChanged subscribers whether the wavelength changed; a new instance defaults
 * this to true.
 */
using System;

namespace Ralsanex.Mpc.Instruments
{
    /// <summary>
    /// IInstrument.MeasureData event argument
    /// </summary>
    public class MeasureDataEventArgs : EventArgs
    {
        public MeasureDataEventArgs() => WavelengthChanged = true;
        public bool WavelengthChanged { get; set; }
    }
}
