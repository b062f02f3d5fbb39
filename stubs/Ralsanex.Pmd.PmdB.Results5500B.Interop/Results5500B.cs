// Stand-in for the PMD-B results COM library (Results5500B, not served): the inspection, its DUTs and
// acquisitions as the PMD-B converter (190), its signal processing (191) and the import/export interop (133)
// use them. The objects hold their values in memory; an acquisition computes its PMD coefficients from its
// delays and the DUT length of its parameters. ERFFBypass writes an inspection to a file under a section
// name and reads it back (the stand-in's own binary form, not the instrument's file format).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralsanex.Pmd.PmdB.Results5500B.Interop
{
    public interface Inspection : IEnumerable
    {
        DUT this[int index] { get; }
        int Count { get; }
        object AdditionalInformation { get; }
        void Add(DUT dut);
    }

    public interface IDUT : IEnumerable
    {
        Acquisition this[int index] { get; }
        int Count { get; }
        string Identification { get; set; }
        string Comment { get; set; }
        object ModuleInformation { get; }
        void Add(Acquisition acquisition);
    }

    public interface DUT : IDUT
    {
    }

    public interface Acquisition
    {
        object Parameters { get; }
        string Comment { get; set; }
        /// <summary>OLE Automation date.</summary>
        double Date { get; set; }
        bool Enable { get; set; }
        double PMDDelay { get; set; }
        double SecondPMDDelay { get; set; }
        /// <summary>PMDDelay over the square root of the DUT length (DUT type 1, a long fiber) or over the length.</summary>
        double PMDCoefficient { get; }
        /// <summary>SecondPMDDelay over the DUT length.</summary>
        double SecondPMDCoefficient { get; }
        int AnalogicScale1 { get; set; }
        int AnalogicScale2 { get; set; }
        double GaussianComplianceFactor { get; set; }
        int HeNeFreqUse { get; }
        int MotorSpeed { get; }
        int PLLNum { get; }
        int PLLDen { get; }
        int NbAveragingCount { get; set; }
        double PeakMagnetude { get; set; }
        double PowerLevel { get; set; }
        void GetElectricalData(ref double slope1, ref double y01, ref double slope2, ref double y02);
        void SetElectricalData(double slope1, double y01, double slope2, double y02);
        void SetHeNeParam(int heNeFreq, int motorSpeed);
        void SetVcselParam(int pllNum, int pllDen, int motorSpeed);
        void GetWavelengthBandInfo(ref double center, ref double minimum, ref double maximum);
        void SetWavelengthBandInfo(double center, double minimum, double maximum);
        double[] DataGet(ref double start, ref double step);
        void DataSet(double start, double step, ref double[] values);
    }

    public interface Parameters
    {
        int DUTType { get; set; }
        /// <summary>Kilometers.</summary>
        double DUTLength { get; set; }
        int WavelengthBand { get; set; }
        double PmdThreshold { get; set; }
        string PmdThresholdName { get; set; }
        string PmdThresholdTitle { get; set; }
        double CoeffThreshold { get; set; }
        string CoeffThresholdName { get; set; }
        string CoeffThresholdTitle { get; set; }
    }

    public interface IAdditionalInformation
    {
        string CableIdentification { get; set; }
        string Comment { get; set; }
        string Contractor { get; set; }
        string Customer { get; set; }
        string JobIdentification { get; set; }
        string ReceiverLocation { get; set; }
        string ReceiverOperator { get; set; }
        string SourceLocation { get; set; }
        string SourceOperator { get; set; }
    }

    public interface IModuleInformation
    {
        string SerialNumber { get; set; }
        string Model { get; set; }
        string[] DSPVersions { get; set; }
        string[] FPGAVersions { get; set; }
        int Identifier { get; set; }
        int Version { get; set; }
    }

    public interface Preview
    {
    }

    [Serializable]
    public class InspectionClass : Inspection
    {
        internal List<DUT> Duts = new List<DUT>();
        internal AdditionalInformationClass Information = new AdditionalInformationClass();

        public DUT this[int index] { get { return Duts[index]; } }
        public int Count { get { return Duts.Count; } }
        public object AdditionalInformation { get { return Information; } }
        public void Add(DUT dut) { Duts.Add(dut); }
        public IEnumerator GetEnumerator() { return Duts.GetEnumerator(); }
    }

    [Serializable]
    public class DUTClass : DUT
    {
        private readonly List<Acquisition> acquisitions = new List<Acquisition>();
        private readonly ModuleInformationClass module = new ModuleInformationClass();

        public Acquisition this[int index] { get { return acquisitions[index]; } }
        public int Count { get { return acquisitions.Count; } }
        public string Identification { get; set; }
        public string Comment { get; set; }
        public object ModuleInformation { get { return module; } }
        public void Add(Acquisition acquisition) { acquisitions.Add(acquisition); }
        public IEnumerator GetEnumerator() { return acquisitions.GetEnumerator(); }
    }

    [Serializable]
    public class AcquisitionClass : Acquisition
    {
        private readonly ParametersClass parameters = new ParametersClass();
        private double slope1, y01, slope2, y02, bandCenter, bandMinimum, bandMaximum, dataStart, dataStep;
        private double[] data = new double[0];

        public object Parameters { get { return parameters; } }
        public string Comment { get; set; }
        public double Date { get; set; }
        public bool Enable { get; set; }
        public double PMDDelay { get; set; }
        public double SecondPMDDelay { get; set; }

        public double PMDCoefficient
        {
            get { return parameters.DUTType == 1 ? PMDDelay / Math.Sqrt(parameters.DUTLength) : PMDDelay / parameters.DUTLength; }
        }

        public double SecondPMDCoefficient
        {
            get { return SecondPMDDelay / parameters.DUTLength; }
        }

        public int AnalogicScale1 { get; set; }
        public int AnalogicScale2 { get; set; }
        public double GaussianComplianceFactor { get; set; }
        public int HeNeFreqUse { get; private set; }
        public int MotorSpeed { get; private set; }
        public int PLLNum { get; private set; }
        public int PLLDen { get; private set; }
        public int NbAveragingCount { get; set; }
        public double PeakMagnetude { get; set; }
        public double PowerLevel { get; set; }

        public void GetElectricalData(ref double slope1, ref double y01, ref double slope2, ref double y02)
        {
            slope1 = this.slope1; y01 = this.y01; slope2 = this.slope2; y02 = this.y02;
        }

        public void SetElectricalData(double slope1, double y01, double slope2, double y02)
        {
            this.slope1 = slope1; this.y01 = y01; this.slope2 = slope2; this.y02 = y02;
        }

        public void SetHeNeParam(int heNeFreq, int motorSpeed) { HeNeFreqUse = heNeFreq; MotorSpeed = motorSpeed; }

        public void SetVcselParam(int pllNum, int pllDen, int motorSpeed) { PLLNum = pllNum; PLLDen = pllDen; MotorSpeed = motorSpeed; }

        public void GetWavelengthBandInfo(ref double center, ref double minimum, ref double maximum)
        {
            center = bandCenter; minimum = bandMinimum; maximum = bandMaximum;
        }

        public void SetWavelengthBandInfo(double center, double minimum, double maximum)
        {
            bandCenter = center; bandMinimum = minimum; bandMaximum = maximum;
        }

        public double[] DataGet(ref double start, ref double step)
        {
            start = dataStart; step = dataStep;
            return (double[])data.Clone();
        }

        public void DataSet(double start, double step, ref double[] values)
        {
            dataStart = start; dataStep = step; data = (double[])values.Clone();
        }
    }

    [Serializable]
    public class ParametersClass : Parameters
    {
        public int DUTType { get; set; }
        public double DUTLength { get; set; }
        public int WavelengthBand { get; set; }
        public double PmdThreshold { get; set; }
        public string PmdThresholdName { get; set; }
        public string PmdThresholdTitle { get; set; }
        public double CoeffThreshold { get; set; }
        public string CoeffThresholdName { get; set; }
        public string CoeffThresholdTitle { get; set; }
    }

    [Serializable]
    public class AdditionalInformationClass : IAdditionalInformation
    {
        public string CableIdentification { get; set; }
        public string Comment { get; set; }
        public string Contractor { get; set; }
        public string Customer { get; set; }
        public string JobIdentification { get; set; }
        public string ReceiverLocation { get; set; }
        public string ReceiverOperator { get; set; }
        public string SourceLocation { get; set; }
        public string SourceOperator { get; set; }
    }

    [Serializable]
    public class ModuleInformationClass : IModuleInformation
    {
        public string SerialNumber { get; set; }
        public string Model { get; set; }
        public string[] DSPVersions { get; set; }
        public string[] FPGAVersions { get; set; }
        public int Identifier { get; set; }
        public int Version { get; set; }
    }

    [Serializable]
    public class PreviewClass : Preview
    {
    }

    /// <summary>
    /// Writes an inspection to a file under a section name and reads it back into an inspection.
    /// </summary>
    public class ERFFBypassClass
    {
        public void DataOut(string fileName, string section, Preview preview, Inspection inspection, bool compressed)
        {
            using (var stream = File.Create(fileName))
            {
                new BinaryWriter(stream).Write(section);
                new BinaryFormatter().Serialize(stream, inspection);
            }
        }

        public void DataIn(string fileName, string section, Inspection inspection, bool compressed)
        {
            using (var stream = File.OpenRead(fileName))
            {
                string stored;
                try
                {
                    stored = new BinaryReader(stream).ReadString();
                }
                catch (EndOfStreamException e)
                {
                    throw new InvalidDataException("Not an inspection file: " + fileName, e);
                }
                if (stored != section)
                {
                    throw new InvalidDataException("No section " + section + " in " + fileName);
                }
                var read = (InspectionClass)new BinaryFormatter().Deserialize(stream);
                var target = (InspectionClass)inspection;
                target.Duts.AddRange(read.Duts);
                target.Information = read.Information;
            }
        }
    }
}
