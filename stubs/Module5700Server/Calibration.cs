// Stand-in for the CD/PMD (5700) module controller (see ModuleController.cs): its calibration EEPROM as the
// controller hands it out: the transmitter section's pulsors, each with its laser (nominal wavelength), the laser's
// pulses and each pulse's receiver gain modes. Each object is handed out once, for its holder to release: every
// read gives a new one over the calibration's data (Lasers).
using System;
using System.Collections;
using System.Collections.Generic;
using Ralsanex.Otdr.Module5700.Interop;
using Ralsanex.Otdr.Module7000D.Interop;

namespace Module5700Server
{
    /// <summary>A laser of the calibration: its nominal wavelength, pulses and receiver gain modes.</summary>
    internal sealed class LaserCalibration
    {
        public double NominalWavelength;
        public double[] Pulses;
        public EGainMode[] GainModes;
    }

    public class Calibration : ServerObject, IEepromCalibration, IEepromCalibration100
    {
        private readonly List<LaserCalibration> lasers;

        internal Calibration(List<LaserCalibration> lasers)
        {
            this.lasers = lasers;
        }

        public IEepromTxSection TxSection
        {
            get { return new TxSection(lasers); }
        }
    }

    public class TxSection : ServerObject, IEepromTxSection
    {
        private readonly List<LaserCalibration> lasers;

        internal TxSection(List<LaserCalibration> lasers)
        {
            this.lasers = lasers;
        }

        public IEepromPulsorCollection PulsorList
        {
            get { return new PulsorCollection(lasers); }
        }
    }

    /// <summary>The calibration is read only here: the collection's changes are refused.</summary>
    public class PulsorCollection : ServerObject, IEepromPulsorCollection
    {
        private readonly List<LaserCalibration> lasers;

        internal PulsorCollection(List<LaserCalibration> lasers)
        {
            this.lasers = lasers;
        }

        public int Count
        {
            get { return lasers.Count; }
        }

        public EepromPulsor this[int Index]
        {
            get { return new Pulsor(lasers[Index]); }
        }

        public void Add(EepromPulsor NewItem)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int Index)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public IEnumerator GetEnumerator()
        {
            for (int index = 0; index < lasers.Count; ++index)
            {
                yield return new Pulsor(lasers[index]);
            }
        }
    }

    public class Pulsor : ServerObject, EepromPulsor
    {
        private readonly LaserCalibration laser;

        internal Pulsor(LaserCalibration laser)
        {
            this.laser = laser;
        }

        public object Laser
        {
            get { return new Laser(laser); }
        }
    }

    public class Laser : ServerObject, IEepromLaser100
    {
        private readonly LaserCalibration laser;

        internal Laser(LaserCalibration laser)
        {
            this.laser = laser;
        }

        public double NominalWavelength
        {
            get { return laser.NominalWavelength; }
        }

        public IEepromPulseCollection Pulses
        {
            get { return new PulseCollection(laser); }
        }
    }

    public class PulseCollection : ServerObject, IEepromPulseCollection
    {
        private readonly LaserCalibration laser;

        internal PulseCollection(LaserCalibration laser)
        {
            this.laser = laser;
        }

        public int Count
        {
            get { return laser.Pulses.Length; }
        }

        public EepromPulse this[int Index]
        {
            get { return new Pulse(laser.Pulses[Index], laser.GainModes); }
        }

        public void Add(EepromPulse NewItem)
        {
            throw new NotSupportedException();
        }

        public IEnumerator GetEnumerator()
        {
            for (int index = 0; index < laser.Pulses.Length; ++index)
            {
                yield return new Pulse(laser.Pulses[index], laser.GainModes);
            }
        }

        public void RemoveAt(int Index)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }
    }

    public class Pulse : ServerObject, EepromPulse, IEepromPulse100
    {
        private readonly double width;
        private readonly EGainMode[] gainModes;

        internal Pulse(double width, EGainMode[] gainModes)
        {
            this.width = width;
            this.gainModes = gainModes;
        }

        public double Width
        {
            get { return width; }
        }

        public IEepromRxGainModeCollection RxGainModeList
        {
            get { return new RxGainModeCollection(gainModes); }
        }
    }

    public class RxGainModeCollection : ServerObject, IEepromRxGainModeCollection
    {
        private readonly EGainMode[] gainModes;

        internal RxGainModeCollection(EGainMode[] gainModes)
        {
            this.gainModes = gainModes;
        }

        public int Count
        {
            get { return gainModes.Length; }
        }

        public object this[int Index]
        {
            get { return new RxGainMode(gainModes[Index]); }
        }
    }

    public class RxGainMode : ServerObject, IEepromRxGainMode3
    {
        private readonly EGainMode gainMode;

        internal RxGainMode(EGainMode gainMode)
        {
            this.gainMode = gainMode;
        }

        public EGainMode GainMode
        {
            get { return gainMode; }
        }
    }
}
