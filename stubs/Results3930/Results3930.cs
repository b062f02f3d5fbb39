// Stand-in for the COM interop of the OLTS results library (Results3930, not served): the cable, fiber test and
// result interfaces the UMM factory's Results3930 converters (254) read. The library is a COM server that is not
// installed here: creating CableClass fails as COM does for a class that is not registered.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Results3930
{
    public enum EDirection { EDirectionLocalToRemote = 0, EDirectionRemoteToLocal = 1 }

    public enum EPMUnitOfMeasure { PmUomDb = 0, PmUomDbr = 1, PmUomDbm = 2, PmUomWatt = 3 }

    public enum EFiberLinkTestType { EFiberTestTypeTier1 = 0, EFiberTestTypeFiberPmv = 1, EFiberTestTypeDpm = 2, EFiberTestTypeOt2 = 3, EFiberTestTypeOt3 = 4 }

    public interface ICable
    {
        void Load(string section, RegistryFileFormat.RegistryFileClass registryFile);
    }

    public interface ICable2 : ICable, IEnumerable
    {
        object CableInformation { get; }
        object FiberInformation { get; }
        object JobInformation { get; }
        object Threshold { get; }
    }

    public interface ICableInformation
    {
        string CableId { get; }
        string CableMfg { get; }
        string CableType { get; }
        string Comment { get; }
        string LocationA { get; }
        string LocationB { get; }
        string CustomTitle1 { get; }
        string CustomTitle2 { get; }
        string CustomField1 { get; }
        string CustomField2 { get; }
    }

    public interface IFiberInformation
    {
        int Type { get; }
    }

    public interface IJobInformation
    {
        string OperatorA { get; }
        string OperatorB { get; }
        DateTime TestDate { get; }
        string JobId { get; }
        string Contractor { get; }
        string Customer { get; }
        string Reason { get; }
        string CustomTitle3 { get; }
        string CustomTitle4 { get; }
        string CustomField3 { get; }
        string CustomField4 { get; }
        string UnitA { get; }
        string UnitB { get; }
        string SerialNumberA { get; }
        string SerialNumberB { get; }
    }

    public interface IThreshold3
    {
    }

    public interface IFiberTest5
    {
        int Type { get; }
        int ResultCount { get; }
        DateTime Date { get; }
        string FiberId { get; }
        string Comment { get; }
        string LocalSerialNumber { get; }
        string LocalUnitName { get; }
        string RemoteSerialNumber { get; }
        string RemoteUnitName { get; }
        bool IsFTTx { get; }
        bool HasLength { get; }
        int UnitOfMeasure { get; }
        void GetChromaticalDispertion(out double dispersion, out double slope, out double length, out Array wavelengths, out Array values);
    }

    public interface IResult8
    {
        EDirection get_Direction(int key);
        bool get_IsCoToPremise(int key);
        bool get_IsPremiseToCo(int key);
        double get_DisplayWavelength(int key);
        double get_CorrectionFactor(int key);
        bool get_CorrectionFactorActive(int key);
        int get_PowerdBmResolution(int key);
        int get_PowerWattResolution(int key);
        double get_Power(int key);
        double get_Reference(int key);
        int get_RequestedMeasurement(int key);
        double get_MinPowerValue(int key);
        double get_MaxPowerValue(int key);
        double get_MinLossValue(int key);
        double get_MaxLossValue(int key);
        double get_IlEmitted(int key);
        double get_IlReceivedPower(int key);
        double get_IlOffset(int key);
        double get_OrlEmittedPower(int key);
        double get_OrlParasiticPower(int key);
        double get_OrlReflectPower(int key);
        double get_OrlReference(int key);
        double get_OrlOffset(int key);
        double get_ThresholdPower(int key);
        bool get_ThresholdPowerActive(int key);
        double get_ThresholdLoss(int key);
        bool get_ThresholdLossActive(int key);
        double get_ThresholdAttenuation(int key);
        bool get_ThresholdAttenuationActive(int key);
        double get_ThresholdReferencedPower(int key);
        bool get_ThresholdReferencedPowerActive(int key);
        double get_ThresholdOrl(int key);
        bool get_ThresholdOrlActive(int key);
    }

    /// <summary>The library's cable COM class; not registered here.</summary>
    public class CableClass : ICable
    {
        public CableClass() { throw NotRegistered("Results3930"); }

        internal static COMException NotRegistered(string library)
        {
            return new COMException("Class not registered: the " + library + " COM server is not installed.", unchecked((int)0x80040154));
        }

        public void Load(string section, RegistryFileFormat.RegistryFileClass registryFile) { throw NotRegistered("Results3930"); }
    }
}

namespace OltsConvertersLib
{
    // Stand-in for the OLTS file readers' COM interop (OltsConvertersLib, not served): the readers fill a
    // Results3930 cable from a file; they are not registered here.
    public interface IReader
    {
        string FileName { get; set; }
        void Read(out global::Results3930.ICable cable);
    }

    public interface IReader3930 : IReader { }

    public interface IReaderHhdt : IReader { }

    public abstract class ReaderClass : IReader
    {
        protected ReaderClass() { throw global::Results3930.CableClass.NotRegistered("OltsConvertersLib"); }

        public string FileName { get; set; }

        public void Read(out global::Results3930.ICable cable) { throw global::Results3930.CableClass.NotRegistered("OltsConvertersLib"); }
    }

    public class Reader3930Class : ReaderClass, IReader3930 { }

    public class Reader3920Class : ReaderClass { }

    public class ReaderHhdtClass : ReaderClass, IReaderHhdt { }

    public class ReaderPowerMeterFtbClass : ReaderClass { }
}

namespace RegistryFileFormat
{
    // Stand-in for the registry file COM class (RegistryFileFormat, not served) that a Results3930 cable loads
    // from; not registered here.
    public class RegistryFileClass
    {
        public RegistryFileClass() { throw global::Results3930.CableClass.NotRegistered("RegistryFileFormat"); }
    }
}
