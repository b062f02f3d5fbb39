/*
 * Converts PMD measurement files to and from the OpticalData measure collection, using interop
 * result objects as the go-between. Reading loads a file into an Inspection, either with
 * ERFFBypassClass.DataIn or with ImportExportClass for the older format. FillFibers then turns
 * every acquisition of every DUT into one PmdB measure, and the Fill helpers copy job, cable,
 * threshold, unit and acquisition data into it. Writing runs the other way: measures are sorted by
 * Link, each change of Link opens a new DUT, and each PmdB becomes one acquisition before DataOut
 * saves the file. Inspection-level fields are shared by all measures, so on write the values of
 * the last measure processed are what remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Kernos.Optical.FileConverter
{
    /// <summary>
    /// Kinds of input the converter tells apart; unknown is the first member, so it is the enum's
    /// default value 0.
    /// </summary>
    public enum FileType
    {
        unknown, exfocd, pmd, pmdB, native
    }
}
namespace Ralsanex.Kernos.Optical.FileConverter
{
    using Pmd.PmdB;
    using Ralsanex.Pmd.PmdB.Results5500B.Interop;
    using System.Reflection;
    using Ralsanex.Pmd.PmdB.PmdFileImportExport.Interop;
    using System.Xml.Serialization;
    using Ralsanex.Kernos;
    using Result = Ralsanex.Pmd.PmdB.Results5500B.Interop;

    /// <summary>
    /// Builds PmdB measures from an Inspection that the interop layer has loaded from a file.
    /// </summary>
    internal static class PmdBReader
    {
        /// <summary>
        /// Walks DUTs and then their acquisitions, so the collection ends up ordered by DUT, with
        /// one PmdB added per acquisition.
        /// </summary>
        private static void FillFibers(MeasureCollection collection, Inspection inspection)
        {
            IAdditionalInformation additionalInfo = (IAdditionalInformation)inspection.AdditionalInformation;
            foreach (IDUT dut in inspection)
            {
                // A fresh Guid is made per DUT, so every measure from the same DUT can share it
                // and the writer can regroup them later.
                Guid link = Guid.NewGuid();
                foreach (Acquisition acq in dut)
                {
                    PmdB pmdB = new PmdB();

                    // Link is set only when the DUT holds two or more acquisitions; a single
                    // acquisition keeps whatever Link a new PmdB starts with.
                    if (dut.Count > 1)
                        pmdB.Link=link;

                    FillJobInformation(additionalInfo, pmdB);
                    FillOtherInformation(acq, dut, additionalInfo, pmdB);
                    FillThreshold(acq, pmdB);
                    FillUnitInfo(dut, pmdB);
                    FillAcquisition(acq, pmdB);

                    collection.Add(pmdB);
                }
            }
        }

        private static void FillOtherInformation(Acquisition acq, IDUT dut, IAdditionalInformation inspectionInfo, PmdB pmdB)
        {
            pmdB.CableInformation = new CableInformation();
            pmdB.CableInformation.Id = inspectionInfo.CableIdentification;
            pmdB.FiberInformation = new FiberInformation();
            pmdB.FiberInformation.Id = dut.Identification;
            pmdB.OperatorA = inspectionInfo.ReceiverOperator;
            pmdB.OperatorB = inspectionInfo.SourceOperator;
            pmdB.FiberInformation.LocationA = inspectionInfo.ReceiverLocation;
            pmdB.FiberInformation.LocationB = inspectionInfo.SourceLocation;
            pmdB.FiberInformation.Comment = dut.Comment;
            pmdB.Comment = acq.Comment;
            // The stored date is an OLE Automation double; it is converted and then tagged Local
            // without any shift in the clock value.
            DateTime value = DateTime.FromOADate(acq.Date);
            value = DateTime.SpecifyKind(value, DateTimeKind.Local);
            // Writes the non-public field directly through reflection; this depends on Measure
            // having an instance field named exactly dateTime, since GetField returns null
            // otherwise.
            var fieldInfo = typeof(Measure).GetField("dateTime", BindingFlags.Instance | BindingFlags.NonPublic);
            fieldInfo.SetValue(pmdB, value);
        }

        private static void FillUnitInfo(IDUT dut, PmdB pmdB)
        {
            // Unit A is filled from the DUT's module, while unit B gets only an empty
            // UnitInformation.
            IModuleInformation moduleInformation = (IModuleInformation)dut.ModuleInformation;
            UnitInformationPmdB unitInfo = new UnitInformationPmdB();
            pmdB.UnitA = unitInfo;
            pmdB.UnitA.SerialNumber = moduleInformation.SerialNumber;
            pmdB.UnitA.ModelName =moduleInformation.Model;
            unitInfo.VersionDsp = moduleInformation.DSPVersions;
            unitInfo.VersionFpga = moduleInformation.FPGAVersions;
            unitInfo.Identifier =moduleInformation.Identifier;
            unitInfo.Version = moduleInformation.Version;
            pmdB.UnitB = new UnitInformation();
        }
        private static void FillJobInformation(IAdditionalInformation inspectionInfo, PmdB pmdB)
        {
            pmdB.JobInformation = new JobInformation();
            pmdB.JobInformation.Comment = inspectionInfo.Comment;
            pmdB.JobInformation.CompanyName = inspectionInfo.Contractor;
            pmdB.JobInformation.CustomerName = inspectionInfo.Customer;
            pmdB.JobInformation.Id = inspectionInfo.JobIdentification;
        }
        /// <summary>
        /// Maps the interop acquisition onto PmdB, converting units to the scaled values the PmdB
        /// side uses.
        /// </summary>
        private static void FillAcquisition(Acquisition acq, PmdB pmdB)
        {
            Parameters parameters =(Parameters) acq.Parameters;
            // DUTType is compared with the enum's integer values; any number other than Telecom or
            // PolarizationMaintaining becomes Unknown.
            if(parameters.DUTType==(int)FiberCouplingType.Telecom)
                pmdB.FiberCouplingType=FiberCouplingType.Telecom;
            else if(parameters.DUTType==(int)FiberCouplingType.PolarizationMaintaining)
                pmdB.FiberCouplingType=FiberCouplingType.PolarizationMaintaining;
            else
                pmdB.FiberCouplingType=FiberCouplingType.Unknown;
            pmdB.Pmd.Value= acq.PMDDelay;

            // If either scaled read throws a SystemException, the second-order delay is set to NaN
            // and the second-order coefficient is left as it was.
            try
            {

                pmdB.PmdSecondOrder.Value= acq.SecondPMDDelay/1000;
                pmdB.SecondOrderCoefficient.Value = acq.SecondPMDCoefficient/1000000;
            }
            catch (System.SystemException)
            {
                pmdB.PmdSecondOrder.Value = double.NaN;
            }

            // conv1 is one picosecond in seconds (1e-12) and conv2 is one kilometre in metres
            // (1000).
            double conv1 = Ralsanex.Kernos.Convert.ToUnit(1.0, Unit.ps, Unit.s);
            double conv2 = Ralsanex.Kernos.Convert.ToUnit(1.0, Unit.km, Unit.m);

            // Telecom coefficients scale with the square root of length, PM ones linearly: for
            // Telecom the factor is 1e-12/sqrt(1000)*1e12 ≈ 0.0316, so 0.5 becomes about 0.0158;
            // for PM it is 1/1000, so 0.5 becomes 0.0005.
            if (pmdB.FiberCouplingType == FiberCouplingType.Telecom)
                pmdB.Coefficient.Value = acq.PMDCoefficient * (conv1 / Math.Sqrt(conv2)) * 1e12;
            else
                pmdB.Coefficient.Value = acq.PMDCoefficient * (conv1 / conv2) * 1e12;
            pmdB.AnalogicScale1 = acq.AnalogicScale1;
            pmdB.AnalogicScale2 = acq.AnalogicScale2;
            double a=0,b=0,c=0,d=0;
            // GetElectricalData fills its four ref arguments: slope and intercept for channel 1,
            // then for channel 2.
            acq.GetElectricalData(ref a,ref b,ref c,ref d);
            pmdB.ElectricalSlope1=a;
            pmdB.ElectricalY01=b;
            pmdB.ElectricalSlope2=c;
            pmdB.ElectricalY02=d;
            pmdB.Enable = acq.Enable;
            ((IPmdGaussianCompliance)pmdB).GaussianCompliaceFactor=acq.GaussianComplianceFactor;
            pmdB.HeNeFreq = acq.HeNeFreqUse;
            pmdB.UseForStatistics = acq.Enable;

            // The same locals are reused here: a is the band centre, b the lower limit and c the
            // upper limit, read in nanometres and multiplied by 1e-9 to get metres.
            acq.GetWavelengthBandInfo(ref a,ref b,ref c);
            pmdB.LimitMinBand = b*1e-9;
            pmdB.LimitMaxBand = c*1e-9;

            // Frequency falls as wavelength rises, so the start frequency comes from the maximum
            // wavelength and the stop frequency from the minimum.
            pmdB.FrequencyStart = Ralsanex.Kernos.Convert.ToUnit(pmdB.LimitMaxBand, Unit.m, Unit.GHz);
            pmdB.FrequencyStop = Ralsanex.Kernos.Convert.ToUnit(pmdB.LimitMinBand, Unit.m, Unit.GHz);

            pmdB.CenterBand = a*1e-9;
            pmdB.MotorSpeed = acq.MotorSpeed;
            pmdB.NbMeasCount = acq.NbAveragingCount;
            pmdB.PeakMagnetude = acq.PeakMagnetude;
            pmdB.PllDen=acq.PLLDen;
            pmdB.PllNum=acq.PLLNum;
            pmdB.PowerLevel = acq.PowerLevel;
            IPmdGraphic graph = (IPmdGraphic)pmdB;
            double x=0, st=0;
            // DataGet returns the sample array and fills x with the starting point and st with the
            // step between samples.
            graph.Points = acq.DataGet(ref x,ref st);
            pmdB.SampleQuantity = graph.Points.Length;
            graph.StartingPoint = x;
            graph.Step=st;
            // DUTLength is multiplied by 1000 here, and the writer divides by 1000, so a stored
            // 2.5 becomes 2500 in FiberLength.
            pmdB.FiberLength.Value = parameters.DUTLength*1000;
            pmdB.WavelengthBands = (WavelengthBands)parameters.WavelengthBand;

        }

        /// <summary>
        /// In the interop parameters, -1 means a threshold is off; here it becomes a value of 0
        /// with the matching Enabled flag set to false.
        /// </summary>
        private static void FillThreshold(Acquisition acq, PmdB pmdB)
	    {
            Parameters parameters =(Parameters) acq.Parameters;
            pmdB.Thresholds = new PmdBThresholds();
            pmdB.Thresholds.Pmd = parameters.PmdThreshold;
            pmdB.Thresholds.PmdEnabled = true;
            if(pmdB.Thresholds.Pmd==-1)
            {
                pmdB.Thresholds.PmdEnabled=false;
                pmdB.Thresholds.Pmd=0;
            }
            ((PmdBThresholds)pmdB.Thresholds).PmdThresholdName = parameters.PmdThresholdName;
            ((PmdBThresholds)pmdB.Thresholds).PmdThresholdTitle = parameters.PmdThresholdTitle;
            pmdB.Thresholds.PmdCoefficient=parameters.CoeffThreshold;
            pmdB.Thresholds.PmdCoefficientEnabled=true;
            if(pmdB.Thresholds.PmdCoefficient==-1)
            {
                pmdB.Thresholds.PmdCoefficientEnabled=false;
                pmdB.Thresholds.PmdCoefficient=0;
            }
            ((PmdBThresholds)pmdB.Thresholds).CoefficientThresholdName=parameters.CoeffThresholdName;
            ((PmdBThresholds)pmdB.Thresholds).CoefficientThresholdTitle = parameters.CoeffThresholdTitle;
            // The threshold set's overall name is taken from the PMD threshold name; the writer
            // later copies Name back into PmdThresholdName.
            pmdB.Thresholds.Name=parameters.PmdThresholdName;

	    }

        /// <summary>
        /// Reads the native PMD5500B format: DataIn fills a new InspectionClass in place under the
        /// type tag shown, and then the fibers are extracted.
        /// </summary>
        private static void FillValueB(MeasureCollection collection, String fileName)
        {
            ERFFBypassClass reader = new ERFFBypassClass();
            Inspection Inspection = new InspectionClass();


            Preview preview = new PreviewClass();
            reader.DataIn(fileName,"PMD5500BInspection",Inspection,false);
            FillFibers(collection, Inspection);
        }

        /// <summary>
        /// Reads the older PMD format by having the import/export interop convert the file straight
        /// into an Inspection.
        /// </summary>
        private static void FillValue(MeasureCollection collection, String fileName)
        {

            ImportExportClass parser = new ImportExportClass();
            IConvertTo convert = parser;

            Inspection Inspection= convert.FromPmdFileToPmdBObject(fileName);
            FillFibers(collection, Inspection);

        }

        /// <summary>
        /// Each call makes its own OpticalData whose Measures hold one PmdB per acquisition found
        /// in the file.
        /// </summary>
        public static OpticalData ReadPmdB(String fileName)
        {
            OpticalData opticalData = new OpticalData();
            FillValueB(opticalData.Measures, fileName);
            return opticalData;
        }

        public static OpticalData ReadPmd(String fileName)
        {
            OpticalData opticalData = new OpticalData();
            FillValue(opticalData.Measures, fileName);
            return opticalData;
        }

    }

    /// <summary>
    /// Turns PmdB measures back into an interop Inspection and saves it in the PMD5500B format.
    /// </summary>
    public class PmdBWriter
    {

        /// <summary>
        /// Puts null measures first, then orders the rest by the Guid comparison of their Link.
        /// </summary>
        private class ListMeasure : IComparer<Measure>
        {
            public Int32 Compare(Measure x, Measure y)
            {
                if (x == null)
                {
                    if (y == null)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (y == null)
                    {
                        return 1;
                    }
                    else
                    {
                        // Orders measures by Link only, so measures sharing a Link end up adjacent
                        // and can be grouped into one DUT; the order within a group is kept
                        // by the stable sort in SortGuid.
                        return x.Link.CompareTo(y.Link);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the collection into a new list before sorting, so the caller's collection keeps
        /// its order.
        /// </summary>
        private static List<Measure> SortGuid(MeasureCollection collection)
        {
            List<Measure> mc = new List<Measure>();

            foreach (Measure measure in collection)
            {
                mc.Add(measure);
            }
            ListMeasure comparer = new ListMeasure();
            mc = mc.OrderBy(m => m, comparer).ToList();
            return mc;
        }
        /// <summary>
        /// Only PmdB measures are written, and any other Measure type is skipped. Each measure adds
        /// one acquisition to the current DUT, and a new DUT starts whenever Link differs from the
        /// previous value.
        /// </summary>
        public static void FillValue(MeasureCollection collection, Ralsanex.Pmd.PmdB.Results5500B.Interop.Inspection inspection)
        {

            IAdditionalInformation additionalInfo = (IAdditionalInformation)inspection.AdditionalInformation;
            Guid guid = Guid.Empty;
            List<Measure> list = SortGuid(collection);
            Result.DUT dut = null;
            foreach (Measure measure in list)
            {
                if (measure is PmdB)
                {
                    PmdB pmdB = (PmdB)measure;
                    // While guid is still Empty, every measure opens a new DUT. So measures whose
                    // Link is Guid.Empty each get a DUT of their own: two such measures in a row
                    // make two DUTs.
                    if (guid == Guid.Empty)
                    {
                        dut = new Result.DUTClass();
                        inspection.Add(dut);
                        guid = pmdB.Link;
                    }
                    else
                    {
                        if (guid != pmdB.Link)
                        {
                            guid = pmdB.Link;
                            dut = new Result.DUTClass();
                            inspection.Add(dut);
                        }
                    }
                    // The acquisition is added to the DUT before it is filled, so it belongs to
                    // the DUT even if a later fill step throws.
                    Result.Acquisition acq = new Result.AcquisitionClass();
                    dut.Add(acq);


                    // Inspection-level fields such as operators, locations and job details are
                    // overwritten by every measure, so the last PmdB in sorted order decides them.
                    FillOtherInformation(acq, dut, additionalInfo, pmdB);
                    FillUnitInfo(dut, pmdB);
                    FillJobInformation(additionalInfo, pmdB);
                    FillAcquisition(acq, pmdB);
                    FillThreshold(acq, pmdB);

                }
            }


        }
        private static void FillOtherInformation(Acquisition acq, IDUT dut, IAdditionalInformation inspectionInfo, PmdB pmdB)
        {
            inspectionInfo.CableIdentification = pmdB.CableInformation.Id;
            dut.Identification = pmdB.FiberInformation.Id;
            inspectionInfo.ReceiverOperator = pmdB.OperatorA;
            inspectionInfo.SourceOperator = pmdB.OperatorB;
            inspectionInfo.ReceiverLocation = pmdB.FiberInformation.LocationA;
            inspectionInfo.SourceLocation = pmdB.FiberInformation.LocationB;
            dut.Comment = pmdB.FiberInformation.Comment;
            acq.Comment = pmdB.Comment;
            // ToOADate ignores DateTime.Kind, which matches the reader's handling because it only
            // tags the value as Local and never shifts it.
            acq.Date = pmdB.DateTime.ToOADate();
        }

        private static void FillUnitInfo(IDUT dut, PmdB pmdB)
        {
            // The reverse of the reader's FillUnitInfo: unit A is the DUT's module; unit B is not written.
            IModuleInformation moduleInformation = (IModuleInformation)dut.ModuleInformation;
            moduleInformation.SerialNumber = pmdB.UnitA.SerialNumber;
            moduleInformation.Model = pmdB.UnitA.ModelName;
            // If UnitA is a plain UnitInformation, only serial number and model are written and
            // the module's version fields keep their earlier values.
            UnitInformationPmdB unitInfo = pmdB.UnitA as UnitInformationPmdB;
            if (unitInfo != null)
            {
                moduleInformation.DSPVersions = unitInfo.VersionDsp;
                moduleInformation.FPGAVersions = unitInfo.VersionFpga;
                moduleInformation.Identifier = unitInfo.Identifier;
                moduleInformation.Version = unitInfo.Version;
            }
        }

        private static void FillJobInformation(IAdditionalInformation inspectionInfo, PmdB pmdB)
        {
            inspectionInfo.Comment = pmdB.JobInformation.Comment;
            inspectionInfo.Contractor = pmdB.JobInformation.CompanyName;
            inspectionInfo.Customer = pmdB.JobInformation.CustomerName;
            inspectionInfo.JobIdentification = pmdB.JobInformation.Id;
        }

        private static void FillAcquisition(Acquisition acq, PmdB pmdB)
        {
            acq.PMDDelay = pmdB.Pmd.Value;
            acq.AnalogicScale1 = pmdB.AnalogicScale1;
            acq.AnalogicScale2 = pmdB.AnalogicScale2;
            acq.SetElectricalData(pmdB.ElectricalSlope1, pmdB.ElectricalY01, pmdB.ElectricalSlope2, pmdB.ElectricalY02);

            acq.GaussianComplianceFactor = ((IPmdGaussianCompliance)pmdB).GaussianCompliaceFactor;
            // MotorSpeed is passed to both SetHeNeParam and SetVcselParam.
            acq.SetHeNeParam(pmdB.HeNeFreq, pmdB.MotorSpeed);

            // Converts the stored metres back to nanometres, so 1.55e-6 m becomes 1550.
            acq.SetWavelengthBandInfo(pmdB.CenterBand/1e-09,pmdB.LimitMinBand/1e-09,pmdB.LimitMaxBand/1e-09);

            acq.NbAveragingCount=pmdB.NbMeasCount;
            acq.PeakMagnetude=pmdB.PeakMagnetude;
            acq.SetVcselParam(pmdB.PllNum,pmdB.PllDen,pmdB.MotorSpeed);
            acq.PowerLevel=pmdB.PowerLevel;
            IPmdGraphic graph= (IPmdGraphic)pmdB;
            double[] values=graph.Points;
            // The point array goes by ref together with the starting point and step that DataGet
            // returned on read.
            acq.DataSet(graph.StartingPoint,graph.Step,ref values);

            Result.Parameters parameters =(Result.Parameters)acq.Parameters;

            parameters.DUTLength=pmdB.FiberLength.Value/1000;
            acq.Enable=pmdB.UseForStatistics;
            parameters.WavelengthBand=(Int32)pmdB.WavelengthBands;
            // Unknown is saved as Telecom, so reading the file again yields Telecom. An enum value
            // not listed here leaves DUTType unchanged.
            switch (pmdB.FiberCouplingType)
            {
                case FiberCouplingType.Telecom:
                    parameters.DUTType = (Int32)FiberCouplingType.Telecom;
                    break;
                case FiberCouplingType.PolarizationMaintaining:
                    parameters.DUTType = (Int32)FiberCouplingType.PolarizationMaintaining;
                    break;
                case FiberCouplingType.Unknown:
                    parameters.DUTType = (Int32)FiberCouplingType.Telecom;
                    break;
            }
        }

        /// <summary>
        /// Reverses the reader's threshold mapping: a disabled threshold is written as the -1
        /// sentinel, whatever value it held.
        /// </summary>
        private static void FillThreshold(Acquisition acq, PmdB pmdB)
        {

            Result.Parameters parameters =(Result.Parameters) acq.Parameters;
                parameters.PmdThreshold = pmdB.Thresholds.Pmd;
                if (!pmdB.Thresholds.PmdEnabled)
                {
                    parameters.PmdThreshold = -1;
                }
                parameters.PmdThresholdName = ((PmdBThresholds)pmdB.Thresholds).PmdThresholdName;
                parameters.PmdThresholdTitle = ((PmdBThresholds)pmdB.Thresholds).PmdThresholdTitle;
                parameters.CoeffThreshold = pmdB.Thresholds.PmdCoefficient;
                if (!pmdB.Thresholds.PmdCoefficientEnabled)
                {
                    parameters.CoeffThreshold = -1;
                }
                parameters.CoeffThresholdName = ((PmdBThresholds)pmdB.Thresholds).CoefficientThresholdName;
                parameters.CoeffThresholdTitle = ((PmdBThresholds)pmdB.Thresholds).CoefficientThresholdTitle;
                // Overwrites the name set a few steps earlier, so the PMD threshold name written
                // to the file comes from Thresholds.Name.
                parameters.PmdThresholdName = pmdB.Thresholds.Name;
        }

        /// <summary>
        /// Builds the whole Inspection in memory from the measures first, then hands it with a new
        /// preview to DataOut under the same type tag the reader uses.
        /// </summary>
        public static void Write(String fileName, OpticalData opticalData)
        {
            ERFFBypassClass reader = new ERFFBypassClass();
            Inspection Inspection = new InspectionClass();


            Preview preview = new PreviewClass();
            FillValue(opticalData.Measures, Inspection);
            reader.DataOut(fileName, "PMD5500BInspection", preview, Inspection, false);
        }
    }
}
