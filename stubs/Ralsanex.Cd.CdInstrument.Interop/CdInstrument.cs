// Stand-in for the COM interop of the CD 5800 instrument (CdInstrument, not served): the interfaces the
// optical file converter (190) and the generic signal processing (191) call. The instrument engine (its CD
// files, fits and zero dispersion search) is a COM server that is not installed here: creating
// InstrumentClass or InspectionClass fails as COM does for a class that is not registered.
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Cd.CdInstrument.Interop
{
    public enum EFiberType
    {
        FiberTypeNone = 0, FiberTypeMMG625 = 1, FiberTypeMMG50 = 2, FiberTypeMMG100 = 3, FiberTypeSMF = 4, FiberTypeSMFU = 5, FiberTypeMMG = 6
    }

    public enum EDataFit
    {
        DataFitUnknown = 0, DataFitPolynomial2, DataFitPolynomial3, DataFitPolynomial4, DataFitSellmeier, DataFitExtended
    }

    public enum ESourceType
    {
    }

    public interface IInstrument
    {
        void Initialize(string configuration);
        object Load(string fileName, bool preview);
        void Save(string fileName, bool preview);
        void NewInspection();
        object InspectionGet();
    }

    public interface IInspection
    {
        object AdditionalInfoGet();
        int DUTQuantity { get; }
        object DUTGet(int index);
        object DUTCreate();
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

    public interface IDUT
    {
        string Identification { get; set; }
        object ReferenceGet();
        object ModuleGet();
        object AcquisitionSettingsGet();
        int AcquisitionQuantity { get; }
        object AcquisitionGet(int index);
        object AcquisitionCreate();
    }

    public interface IReference
    {
        object ModuleGet();
        object SourceGet();
        object AcquisitionGet();
    }

    public interface IHardware
    {
        string Model { get; set; }
        string SerialNumber { get; set; }
        int Identifier { get; set; }
        string[] DSPVersions { get; set; }
        string[] FPGAVersions { get; set; }
    }

    public interface ISource : IHardware
    {
    }

    public interface IModule : IHardware
    {
        double AveragingTimeMin { get; }
        double AveragingTimeMax { get; }
        double AveragingTimeGranularity { get; }
        double AccelerationTime { get; }
        double MovingSpeed { get; }
        double StabilisationTime { get; }
        void WDMBandsGet(out int[] names, out double[] maximumWavelengths, out double[] minimumWavelengths, out double[] granularities);
        void MeasurementTimesLimitsSet(double minimum, double maximum, double granularity);
        void FilterMovingTimesSet(double acceleration, double speed, double stabilisation);
        void Save(string section, object registryFile);
        void Load(string section, object registryFile);
    }

    public interface IAcquisitionSettings
    {
        bool KnownFiberLength { get; set; }
    }

    public interface IAcquisitionSettings2 : IAcquisitionSettings
    {
        EFiberType FiberType { get; set; }
        EDataFit DataFit { get; set; }
        ESourceType SourceType { get; set; }
        double FiberLength { get; set; }
        double AveragingTime { get; set; }
        double Step { get; set; }
        double StartWavelength { get; set; }
        double EndWavelength { get; set; }
    }

    public interface IAcquisition
    {
        string Comment { get; set; }
        DateTime date { get; set; }
        void SamplesGet(out double[] wavelengths, out double[] measuredRgds, out double[] measuredRgdsSdev, out int[] states);
        void ComputedDatasGet(out double[] wavelengths, out double[] fittedRgds, out int[] states, out double[] fittedDispersions, out double[] dispersions);
        void FittedDataGet(double firstWavelength, double lastWavelength, int count, out double[] rgds, out double[] dispersions);
        double DispersionSlope(double wavelength);
        void ZerosGet(out double[] wavelengths, out double[] dispersionSlopes);
        void RGDCoefficientsGet(out int[] fitIndexes, out double[] fitCoefficients, out double[] correctionCoefficients);
    }

    public interface IAcquisition3 : IAcquisition
    {
        void SamplesAddForConverter(ref double[] wavelengths, ref double[] measuredRgds, ref double[] fittedRgds, ref int[] states);
    }

    /// <summary>The instrument's COM class; not registered here.</summary>
    public class InstrumentClass : IInstrument
    {
        public InstrumentClass() { throw NotRegistered(); }

        internal static COMException NotRegistered()
        {
            return new COMException("Class not registered: the CD instrument's COM server is not installed.", unchecked((int)0x80040154));
        }

        public void Initialize(string configuration) { throw NotRegistered(); }
        public object Load(string fileName, bool preview) { throw NotRegistered(); }
        public void Save(string fileName, bool preview) { throw NotRegistered(); }
        public void NewInspection() { throw NotRegistered(); }
        public object InspectionGet() { throw NotRegistered(); }
    }

    /// <summary>The instrument's inspection COM class; not registered here.</summary>
    public class InspectionClass : IInspection
    {
        public InspectionClass() { throw InstrumentClass.NotRegistered(); }

        public object AdditionalInfoGet() { throw InstrumentClass.NotRegistered(); }
        public int DUTQuantity { get { throw InstrumentClass.NotRegistered(); } }
        public object DUTGet(int index) { throw InstrumentClass.NotRegistered(); }
        public object DUTCreate() { throw InstrumentClass.NotRegistered(); }
    }
}
