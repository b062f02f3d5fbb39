/*
 * Reads and writes inspection files through the COM instrument library, translating its
 * inspection, DUT, reference and acquisition objects to and from OpticalData and CDAcquisition.
 * Load starts an instrument, loads the file and hands the inspection to Convert(IInspection),
 * which walks each DUT and builds a CDAcquisition per acquisition through the private Convert.
 * Save runs the other way: it starts a new inspection, and Convert(OpticalData, IInspection)
 * groups acquisitions by Link into DUTs before the file is written. COM objects are released with
 * Marshal.FinalReleaseComObject once read, so none may be touched after release.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using Ralsanex.Cd.CdInstrument.Interop;
using Ralsanex.CD.CD5800;

#endregion

namespace Ralsanex.Kernos.Optical.FileConverter
{
    /// <summary>
    ///   Converts CdInstrumentInspection file to OpticalData
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented",
        Justification = "Reviewed. Suppression is OK here.")]
    public partial class FileLoader
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref = "FileLoader" /> class.
        /// </summary>
        public FileLoader()
        {
        }

        /// <summary>
        ///   Loads the specified file name.
        /// </summary>
        /// <param name = "fileName">Name of the file.</param>
        /// <returns>CdInstrumentInspection data entity</returns>
        public OpticalData Load(string fileName)
        {
            // A new instrument object is created for each call, and the finally block releases it
            // even when loading or conversion throws.
            IInstrument cdInstrument = new InstrumentClass();
            try
            {
                // The instrument is initialized with an empty string before any file call; Save
                // follows the same order.
                cdInstrument.Initialize(String.Empty);
                // The returned object must implement IInspection, otherwise the cast throws
                // InvalidCastException and only the finally block runs.
                var inspection = (IInspection) cdInstrument.Load(fileName, false);

                // Convert releases the inspection itself, so this method only has to release the
                // instrument.
                return Convert(inspection);
            }
            finally
            {
                // FinalReleaseComObject drops every runtime-callable-wrapper reference at once, so
                // the instrument cannot be reused after this point.
                Marshal.FinalReleaseComObject(cdInstrument);
            }
        }

        /// <summary>
        ///   Saves the specified cd inspection.
        /// </summary>
        /// <param name = "cdInspection">The cd inspection.</param>
        /// <param name = "fileName">Name of the file.</param>
        public void Save(OpticalData cdInspection, string fileName)
        {
            IInstrument cdInstrument = new InstrumentClass();
            try
            {
                cdInstrument.Initialize(String.Empty);
                // NewInspection must run before InspectionGet so that the object filled below
                // belongs to a fresh, empty inspection.
                cdInstrument.NewInspection();

                var inspection = (IInspection) cdInstrument.InspectionGet();
                // Convert fills the inspection in place by creating DUTs and acquisitions on it.
                Convert(cdInspection, inspection);
                // The file is written only after Convert has filled the inspection obtained from
                // InspectionGet.
                cdInstrument.Save(fileName, false);
            }
            finally
            {
                Marshal.FinalReleaseComObject(cdInstrument);
            }
        }

        /// <summary>
        /// Fills the reference of a DUT from a reference acquisition: UnitB goes to the reference
        /// source, UnitA to its module, and the samples and date to its acquisition. It is called
        /// with the ReferenceAcquisition of the first acquisition in a DUT group.
        /// </summary>
        public void AddReference(CDAcquisition acqMeasure, IDUT newDut)
        {
            var reference = (IReference) newDut.ReferenceGet();

            ISource source = (ISource) reference.SourceGet();
            Convert(acqMeasure.UnitB, source); /*Copy Source*/

            IModule module;
            module = (IModule) reference.ModuleGet();
            Convert(acqMeasure.UnitA, module); /*Copy Module*/

            /*Acquisition*/
            IAcquisition reference2 = (IAcquisition) reference.AcquisitionGet();
            // The cast to IAcquisition3 is needed because the sample-writing call and the date
            // property used by the private Convert live on that interface.
            Convert(acqMeasure, (IAcquisition3) reference2); /*Copy Acquisition*/
        }

        /// <summary>
        ///   Converts the specified src.
        /// </summary>
        /// <param name = "src">The src.</param>
        /// <param name = "dest">The dest.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Conversiion requires different assignments.")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
            Justification = "Casting is the only way to do valid conversion here.")]
        public void Convert(OpticalData src, IInspection dest)
        {
            /*CdInstrument is not fool proof on the fact that no reference can be the first D.U.T or if the cfg file is corrupted.*/
            /*Therefore a smart group of measures needs to be done to avoid this situation*/
            //Create groups of measures so that each link are together and each acqMeasure sourceType='no reference' is the first acqMeasure after the averaging acqMeasure

            var measureGroups = new Dictionary<Guid, CDAcquisitionCollection>();

            // Groups are built so that acquisitions sharing a non-empty Link end up in one DUT.
            // Example: links [Empty, L1, L1, Empty] give three groups: a fresh key with the first
            // acquisition, L1 with the second and third in their original order, and another fresh
            // key with the fourth.
            CDMeasureCollection listOfCdAcquisition = src.CDMeasures;
            foreach (CDAcquisition acq in listOfCdAcquisition)
            {
                Guid linkId = acq.Link;
                // An empty link means a stand-alone acquisition, so it gets its own group under a
                // newly generated key.
                if (linkId.Equals(Guid.Empty))
                {
                    var listOfAcqMeasures = new CDAcquisitionCollection();
                    listOfAcqMeasures.Add(acq);
                    measureGroups.Add(Guid.NewGuid(), listOfAcqMeasures);
                }
                else if (!measureGroups.ContainsKey(acq.Link))
                {
                    var listOfAcq = new CDAcquisitionCollection();
                    // The full list is scanned only on the first acquisition seen with this link;
                    // later members of the same link are skipped because ContainsKey is then true.
                    foreach (CDAcquisition item in listOfCdAcquisition)
                    {
                        Guid link = item.Link;
                        if (link.Equals(acq.Link))
                        {
                            listOfAcq.Add(item);
                        }
                    }

                    measureGroups.Add(acq.Link, listOfAcq);
                }
            }

            // The inspection has a single AdditionalInformation object, so it is written once,
            // from the first group leader that carries cable, job and fiber information together.
            bool additionalInfoDone = false;

            /*Begining of conversion*/
            foreach (var measureGroup in measureGroups)
            {
                if (!measureGroup.Key.Equals(Guid.Empty))
                {
                    if (measureGroup.Value.Count > 0)
                    {
                        // Each group becomes one DUT of the inspection.
                        IDUT createdDut = (IDUT) dest.DUTCreate();

                        // Stays true until the first acquisition of the group has been handled, so
                        // the DUT-level setup below runs once per DUT.
                        bool firstMeasureDone = true;
                        foreach (CDAcquisition acqMeasure in measureGroup.Value)
                        {
                            /*First in the collection is the Ref, no matter the acqMeasure.IsReference flag */
                            if (firstMeasureDone)
                            {
                                // A group leader without a reference acquisition leaves the DUT
                                // reference untouched.
                                if (acqMeasure.ReferenceAcquisition != null)
                                {
                                    AddReference(acqMeasure.ReferenceAcquisition, createdDut);
                                }

                                var cableInformation = acqMeasure.CableInformation;
                                var jobInformation = acqMeasure.JobInformation;
                                var fiberInformation = acqMeasure.FiberInformation;
                                // All three objects are read below, so the block is skipped unless
                                // each is non-null.
                                if (!additionalInfoDone && cableInformation != null && jobInformation != null && fiberInformation != null)
                                {
                                    var additionalInfo = (IAdditionalInformation) dest.AdditionalInfoGet();
                                    additionalInfo.CableIdentification = cableInformation.Id;
                                    additionalInfo.Comment = jobInformation.Comment;
                                    additionalInfo.Contractor = jobInformation.CompanyName;
                                    additionalInfo.Customer = jobInformation.CustomerName;
                                    additionalInfo.JobIdentification = jobInformation.Id;
                                    // The A side maps to the receiver and the B side to the
                                    // source, mirroring the import where ReceiverLocation fills
                                    // LocationA and SourceLocation fills LocationB.
                                    additionalInfo.ReceiverLocation = fiberInformation.LocationA;
                                    additionalInfo.ReceiverOperator = acqMeasure.OperatorA;
                                    additionalInfo.SourceLocation = fiberInformation.LocationB;
                                    additionalInfo.SourceOperator = acqMeasure.OperatorB;
                                    additionalInfoDone = true;
                                }

                                // The DUT identification is set for every group whose leader has
                                // fiber information, even after the shared additional information
                                // has been written.
                                if (fiberInformation != null)
                                {
                                    createdDut.Identification = fiberInformation.Id;
                                }

                                /*Acquisition settings*/
                                var acqSettings = (IAcquisitionSettings2) createdDut.AcquisitionSettingsGet();

                                // Inverse of the import mapping; any FiberType value not listed
                                // falls to the default and is written as FiberTypeMMG625.
                                switch (acqMeasure.FiberType)
                                {
                                    case FiberType.SmfNew:
                                        acqSettings.FiberType = EFiberType.FiberTypeSMF; /*4*/
                                        break;
                                    case FiberType.SmfUnknown:
                                        acqSettings.FiberType = EFiberType.FiberTypeSMFU; /*5*/
                                        break;
                                    case FiberType.MmfGeneral:
                                        acqSettings.FiberType = EFiberType.FiberTypeMMG; /*6*/
                                        break;
                                    case FiberType.Unknown:
                                        acqSettings.FiberType = EFiberType.FiberTypeNone; /*0*/
                                        break;
                                    case FiberType.Mmg62point5:
                                        acqSettings.FiberType = EFiberType.FiberTypeMMG625; /*1*/
                                        break;
                                    case FiberType.G651Multimode50um:
                                        acqSettings.FiberType = EFiberType.FiberTypeMMG50; /*2*/
                                        break;
                                    case FiberType.MmG100:
                                        acqSettings.FiberType = EFiberType.FiberTypeMMG100; /*3*/
                                        break;
                                    default:
                                        acqSettings.FiberType = EFiberType.FiberTypeMMG625; /*1*/
                                        break;
                                }

                                // Inverse of the import fit mapping; an unlisted fit type writes
                                // the zero value of EDataFit.
                                switch (acqMeasure.Fit.Type)
                                {
                                    case CDEquationFit.Quadratic:
                                        acqSettings.DataFit = EDataFit.DataFitPolynomial2;
                                        break;
                                    case CDEquationFit.Cubic:
                                        acqSettings.DataFit = EDataFit.DataFitPolynomial3;
                                        break;
                                    case CDEquationFit.Polynomial4:
                                        acqSettings.DataFit = EDataFit.DataFitPolynomial4;
                                        break;
                                    case CDEquationFit.ThreeTermSellmeier:
                                        acqSettings.DataFit = EDataFit.DataFitSellmeier;
                                        break;
                                    case CDEquationFit.FiveTermSellmeier:
                                        acqSettings.DataFit = EDataFit.DataFitExtended;
                                        break;
                                    case CDEquationFit.None:
                                        acqSettings.DataFit = EDataFit.DataFitUnknown;
                                        break;
                                    default:
                                        acqSettings.DataFit = default(EDataFit);
                                        break;
                                }

                                // The integer source type is cast straight back to ESourceType,
                                // the reverse of the Convert.ToInt32 used on import.
                                acqSettings.SourceType = (ESourceType) acqMeasure.SourceType;
                                acqSettings.KnownFiberLength = acqMeasure.KnownFiberLength;
                                acqSettings.FiberLength = acqMeasure.FiberLength.Value;
                                // Averaging time is written in seconds, e.g. a TimeSpan of 1
                                // minute 30 seconds becomes 90.
                                acqSettings.AveragingTime = acqMeasure.AveragingTime.TotalSeconds;
                                acqSettings.Step = acqMeasure.Step;
                                // The raw acquisition range is written, not the analysis range
                                // that import rounds to whole nanometres.
                                acqSettings.StartWavelength = acqMeasure.AcquisitionRangeFirstWavelength;
                                acqSettings.EndWavelength = acqMeasure.AcquisitionRangeLastWavelength;
                                var mod = (IModule) createdDut.ModuleGet();

                                // The DUT module is filled from the group leader's UnitA only;
                                // UnitA of later acquisitions in the group is not used.
                                Convert(acqMeasure.UnitA, mod);
                                firstMeasureDone = false;
                            }

                            /*Setup*/
                            var acqS = (IAcquisition3) createdDut.AcquisitionCreate();
                            Convert(acqMeasure, acqS); /*Copy Acquisition*/
                        }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Conversiion requires different assignments.")]
        private void Convert(CDAcquisition src, IAcquisition3 dest)
        {
            // The four arrays are parallel and sized from RgdDatas, one slot per wavelength
            // sample.
            var wavelengths = new double[src.RgdDatas.Count];
            var measuredRgds = new double[src.RgdDatas.Count];
            var fittedRgds = new double[src.RgdDatas.Count];
            var states = new int[src.RgdDatas.Count];
            for (int i = 0; i < src.RgdDatas.Count; i++)
            {
                RgdData data = src.RgdDatas[i];
                wavelengths[i] = data.Wavelength;
                measuredRgds[i] = data.RelativeGroupDelay.StandardDeviation; // Standard Deviation is used for measured rgd

                states[i] = (int) data.State;
                // RealRgd is read at the same index as RgdDatas, so it must hold at least as many
                // entries or the indexer fails.
                RgdData fittedData = src.RealRgd[i];

                fittedRgds[i] = fittedData.RelativeGroupDelay.Value;
            }

            // The arrays are passed by ref as the COM method signature requires.
            dest.SamplesAddForConverter(ref wavelengths, ref measuredRgds, ref fittedRgds, ref states);
            // The measure's date is copied as is; import set it with DateTimeKind.Local.
            dest.date = src.DateTime;
        }

        /// <summary>
        ///   Converts the specified inspection file.
        /// </summary>
        /// <param name = "inspection">The inspection file.</param>
        /// <returns>Optical measurement data</returns>
        public OpticalData Convert(IInspection inspection)
        {
            // Builds one CDAcquisition per DUT acquisition and adds them to Measures; reference
            // acquisitions are attached to them, not added to the list.
            var opticalData = new OpticalData();

            // Declared outside the DUT loop, so a DUT whose ReferenceGet returns null gets the
            // reference acquisition of the last earlier DUT that had one, or null if none did.
            CDAcquisition refAcqMeasure = null;

            // Read once and passed to every acquisition conversion; it is released after all DUTs
            // only when non-null.
            var cdAdditionalInfo = (IAdditionalInformation) inspection.AdditionalInfoGet();

            /*FOR EACH DUT*/
            for (int nDutPos = 0; nDutPos < inspection.DUTQuantity; nDutPos++)
            {
                var dut = (IDUT) inspection.DUTGet(nDutPos);

                var reference = (IReference) dut.ReferenceGet();
                // The source comes only from the reference, so acquisitions of a DUT without a
                // reference carry no UnitB.
                IHardware source = null;


                /*We create a master reference acquisition*/
                if (reference != null)
                {
                    var module = (IHardware) reference.ModuleGet();
                    source = (IHardware) reference.SourceGet();
                    var acq = (IAcquisition) reference.AcquisitionGet();
                    // The reference acquisition is converted with the reference's own module and
                    // source, not the DUT module.
                    var acqMeasure = Convert(acq, cdAdditionalInfo, dut, module, source);
                    acqMeasure.Reference = true;
                    acqMeasure.ReferenceAcquisition = null;
                    // Marked as reference with no reference of its own, then kept only as the
                    // ReferenceAcquisition of this DUT's acquisitions.
                    refAcqMeasure = acqMeasure;

                    // Module and reference are released at once, while the source stays alive
                    // because each acquisition conversion below reads it; it is released after the
                    // acquisition loop.
                    Marshal.FinalReleaseComObject(module);
                    Marshal.FinalReleaseComObject(reference);
                }

                // The DUT module is passed to every acquisition of this DUT.
                var mod = (IHardware) dut.ModuleGet();

                /*We create master link*/
                Guid link;
                // DUTs with two or more acquisitions give them a shared new link; a single
                // acquisition gets Guid.Empty. The export groups by this value, rebuilding one DUT
                // per link and a separate DUT per empty link.
                if (dut.AcquisitionQuantity > 1)
                {
                    link = Guid.NewGuid();
                }
                else
                {
                    link = Guid.Empty;
                }

                /*FOR EACH ACQUISITION OF THE DUT*/
                for (int nAcqPos = 0; nAcqPos < dut.AcquisitionQuantity; nAcqPos++)
                {
                    /*FOR EACH ACQ, WE CONVERT TO EACH ACQMEASURE*/
                    var acq = (IAcquisition) dut.AcquisitionGet(nAcqPos);
                    // Every acquisition of the DUT shares the same module, source, additional
                    // information and settings, then gets the current reference and link.
                    var newAcq = Convert(acq, cdAdditionalInfo, dut, mod, source);
                    newAcq.ReferenceAcquisition = refAcqMeasure;
                    newAcq.Link = link;
                    opticalData.Measures.Add(newAcq);


                    // Each acquisition is released as soon as it has been converted.
                    Marshal.FinalReleaseComObject(acq);
                }

                // Source is null when the DUT had no reference.
                if (source != null)
                {
                    Marshal.FinalReleaseComObject(source);
                }

                if (mod != null)
                {
                    Marshal.FinalReleaseComObject(mod);
                }

                Marshal.FinalReleaseComObject(dut);
            }

            if (cdAdditionalInfo != null)
            {
                Marshal.FinalReleaseComObject(cdAdditionalInfo);
            }

            // The inspection passed in is released here, so callers must not use it after Convert
            // returns.
            Marshal.FinalReleaseComObject(inspection);

            return opticalData;
        }

        /// <summary>
        /// Copies the fit coefficients of the acquisition into newAcq.Fit, so Fit.Type must already
        /// be set. Only cubic fits with five coefficients and quadratic fits with three are
        /// reordered; all other cases are stored as returned.
        /// </summary>
        private void GetEquation(IAcquisition acq, CDAcquisition newAcq)
        {
            int[] fitIdxs;
            double[] fitCoeffs;
            double[] correctionCoeffs;
            // Only the fit coefficient array is stored on newAcq.
            acq.RGDCoefficientsGet(out fitIdxs, out fitCoeffs, out correctionCoeffs);

            //!\\ reverse order of coeffs due to fitIds := { T0, T1, T2, T3} vs List:={ T3, T2, T1, T0}
            if (newAcq.Fit.Type == CDEquationFit.Cubic && fitCoeffs.Length == 5)
            {
                // Traced: [c0, c1, c2, c3, c4] becomes [c4, c2, c0, c1, c3]; the values are copied
                // out first because the array is rewritten in place.
                double first = fitCoeffs[0];
                double second = fitCoeffs[1];
                double third = fitCoeffs[2];
                double fourth = fitCoeffs[3];
                double five = fitCoeffs[4];

                fitCoeffs[0] = five;
                fitCoeffs[1] = third;
                fitCoeffs[2] = first;
                fitCoeffs[3] = second;
                fitCoeffs[4] = fourth;
            }

            if (newAcq.Fit.Type == CDEquationFit.Quadratic && fitCoeffs.Length == 3)
            {
                // Traced: [c0, c1, c2] becomes [c2, c0, c1].
                double first = fitCoeffs[0];
                double second = fitCoeffs[1];
                double third = fitCoeffs[2];
                fitCoeffs[0] = third;
                fitCoeffs[1] = first;
                fitCoeffs[2] = second;
            }

            // The same array, possibly reordered in place, becomes the fit's coefficient list.
            newAcq.Fit.Coefficients = fitCoeffs;
        }

        /// <summary>
        /// Builds a CDAcquisition from one instrument acquisition plus the DUT settings, shared job
        /// information and optional module and source hardware. The acquisition, module and source
        /// remain owned by the caller; only the settings object fetched here is released here.
        /// </summary>
        private CDAcquisition Convert(IAcquisition acq, IAdditionalInformation additionalInfo, IDUT dut,
            IHardware module, IHardware source)
        {
            // Settings belong to the DUT, so all acquisitions of one DUT read the same values.
            var acqSettings = (IAcquisitionSettings2) dut.AcquisitionSettingsGet();
            var newAcq = new CDAcquisition();
            newAcq.KnownFiberLength = acqSettings.KnownFiberLength;
            acqSettings.KnownFiberLength = false; /*set always false knownfiberlength because the value is derived from the acqsertings.fibervalue in AcqMeasure constructor*/
            /*source settings*/
            newAcq.SourceType = System.Convert.ToInt32(acqSettings.SourceType);


            /*acquisition comment*/
            newAcq.Comment = acq.Comment;

            /*last measuring date*/
            DateTime newAcqDate = acq.date;
            // SpecifyKind only tags the value as local time; the clock value itself is unchanged.
            newAcqDate = DateTime.SpecifyKind(newAcqDate, DateTimeKind.Local);
            // The date is written through the non-public instance field dateTime declared on
            // Measure, looked up by reflection; if no such field exists GetField returns null and
            // SetValue throws.
            FieldInfo newAcqDateField = typeof (Measure).GetField("dateTime", BindingFlags.Instance | BindingFlags.NonPublic);
            newAcqDateField.SetValue(newAcq, newAcqDate);

            /*acq settings*/
            newAcq.AveragingTime = TimeSpan.FromSeconds(acqSettings.AveragingTime);
            // The value is set on the FiberLength object the new acquisition already holds.
            newAcq.FiberLength.Value = acqSettings.FiberLength;

            // Any fiber type not listed, including FiberTypeNone, maps to FiberType.Unknown.
            switch (acqSettings.FiberType)
            {
                case EFiberType.FiberTypeMMG625:
                    newAcq.FiberType = FiberType.Mmg62point5;
                    break;
                case EFiberType.FiberTypeMMG50:
                    newAcq.FiberType = FiberType.G651Multimode50um;
                    break;
                case EFiberType.FiberTypeMMG100:
                    newAcq.FiberType = FiberType.MmG100;
                    break;
                case EFiberType.FiberTypeSMF:
                    newAcq.FiberType = FiberType.SmfNew;
                    break;
                case EFiberType.FiberTypeSMFU:
                    newAcq.FiberType = FiberType.SmfUnknown;
                    break;
                case EFiberType.FiberTypeMMG:
                    newAcq.FiberType = FiberType.MmfGeneral;
                    break;
                default:
                    newAcq.FiberType = FiberType.Unknown;
                    break;
            }

            // Fit must exist before its type is set here and before GetEquation reads it.
            newAcq.Fit = new CDFit();


            // An unlisted data fit gets the zero value of CDEquationFit.
            switch (acqSettings.DataFit)
            {
                case EDataFit.DataFitPolynomial2:
                    newAcq.Fit.Type = CDEquationFit.Quadratic;
                    break;
                case EDataFit.DataFitPolynomial3:
                    newAcq.Fit.Type = CDEquationFit.Cubic;
                    break;
                case EDataFit.DataFitPolynomial4:
                    newAcq.Fit.Type = CDEquationFit.Polynomial4;
                    break;
                case EDataFit.DataFitSellmeier:
                    newAcq.Fit.Type = CDEquationFit.ThreeTermSellmeier;
                    break;
                case EDataFit.DataFitExtended:
                    newAcq.Fit.Type = CDEquationFit.FiveTermSellmeier;
                    break;
                case EDataFit.DataFitUnknown:
                    newAcq.Fit.Type = CDEquationFit.None;
                    break;
                default:
                    newAcq.Fit.Type = default(CDEquationFit);
                    break;
            }

            /*Acquisition Limits in the Instrument API are expressed in m, not nm for some reason*/

            long roundedWl = (long) Math.Round(acqSettings.StartWavelength * 1000000000);
            // The analysis range is snapped to whole nanometres: a start of 1.5300000000004e-6 m
            // gives 1530.0000000004, rounds to 1530 and is stored as 1.53e-6 m.
            newAcq.AnalysisRangeFirstWavelength = roundedWl;
            newAcq.AnalysisRangeFirstWavelength *= 0.000000001;

            roundedWl = (long) Math.Round(acqSettings.EndWavelength * 1000000000);
            newAcq.AnalysisRangeLastWavelength = roundedWl;
            newAcq.AnalysisRangeLastWavelength *= 0.000000001;


            // The acquisition range keeps the unrounded values; export writes these back.
            newAcq.AcquisitionRangeFirstWavelength = acqSettings.StartWavelength;
            newAcq.AcquisitionRangeLastWavelength = acqSettings.EndWavelength;
            newAcq.Step = acqSettings.Step;


            double[] wlToConsider;
            double[] measuredRgds, rgdDispersions, measuredRgdsSdev;
            double[] fittedRgds, fittedRgdsDispersion;
            int[] states;
            double maxDispersion = 0.0;
            // Its wavelength and state outputs are overwritten by the next call; only measured
            // values and their deviations are kept from it.
            acq.SamplesGet(out wlToConsider, out measuredRgds, out measuredRgdsSdev, out states);
            /*Get values at chosen wavelength value*/
            acq.ComputedDatasGet(out wlToConsider, out fittedRgds, out states, out fittedRgdsDispersion, out rgdDispersions);

            // The loop length comes from the computed wavelengths, so every other array read by
            // index must be at least that long.
            for (int nPos = 0; nPos < wlToConsider.Length; nPos++)
            {
                var rgd = new RgdData();
                var rgdReal = new RgdData();
                rgd.Wavelength = wlToConsider[nPos];
                rgdReal.Wavelength = wlToConsider[nPos];

                // RealRgd holds the measured deviation as its value; RgdDatas holds the fitted
                // value with the measured value as its standard deviation, which export reads back
                // from these two lists.
                rgdReal.RelativeGroupDelay.Value = measuredRgdsSdev[nPos];
                rgd.RelativeGroupDelay.Value = fittedRgds[nPos];
                rgd.RelativeGroupDelay.StandardDeviation = measuredRgds[nPos];

                // A state code outside 0 to 5 leaves the sample's state at its default.
                switch (states[nPos])
                {
                    case 1:
                        rgd.State = RgdState.Bad;
                        break;
                    case 0:
                        rgd.State = RgdState.Good;
                        break;
                    case 2:
                        rgd.State = RgdState.Dispersion;
                        break;
                    case 4:
                        rgd.State = RgdState.Polarization;
                        break;
                    case 5:
                        rgd.State = RgdState.PmdFib;
                        break;
                    case 3:
                        rgd.State = RgdState.Splice;
                        break;
                }

                rgd.FittedRelativeGroupDelay.Value = fittedRgdsDispersion[nPos];
                rgd.Dispersion.Value = rgdDispersions[nPos];
                // The running maximum starts at 0.0, so if every dispersion is negative, e.g. -2
                // and -5, the maximum stays 0.
                if (maxDispersion < rgdDispersions[nPos])
                {
                    maxDispersion = rgdDispersions[nPos];
                }

                newAcq.RgdDatas.Add(rgd);
                newAcq.RealRgd.Add(rgdReal);
            }

            newAcq.MaximumDispersion.Value = maxDispersion;

            /*Dispersion 1550 and dispersion slope at 1550*/
            double[] fittedDataRgd, fittedDataDisp;
            // Two fitted points between 1550 nm and 1551 nm are requested; only the first
            // dispersion value, at 1550 nm, is used.
            acq.FittedDataGet(1550e-9, 1551e-9, 2, out fittedDataRgd, out fittedDataDisp);

            // With no fitted dispersion returned, Dispersion keeps its initial value.
            if (fittedDataDisp != null && fittedDataDisp.Length > 0)
            {
                newAcq.Dispersion.Value = fittedDataDisp[0];
            }
            newAcq.DispersionSlope.Value = acq.DispersionSlope(1550e-9);

            /*Zeros*/
            /* ( out Zeros[] ) Search Zero Crossings*/
            double[] zeroWls, zeroDispSlopes;
            acq.ZerosGet(out zeroWls, out zeroDispSlopes);
            // The first zero crossing becomes the main lambda zero with its slope computed by
            // DispersionSlope; all crossings are then listed with the slopes ZerosGet returned,
            // read at the same index.
            if (zeroWls != null && zeroWls.Length > 0)
            {
                newAcq.LambdaZero.Value = zeroWls[0];
                newAcq.DispersionSlopeAtLambdaZero.Value = acq.DispersionSlope(newAcq.LambdaZero.Value);
                for (int i = 0; i < zeroWls.Length; i++)
                {
                    var lambda = new LambdaZero();
                    lambda.LamdbaZero = zeroWls[i];
                    lambda.DispersionSlopeAtLambdaZero = zeroDispSlopes[i];
                    newAcq.ListOfLambdaZero.Add(lambda);
                }
            }

            // Job, cable and fiber information are copied to each acquisition, while the fiber
            // identification comes from the DUT.
            if (additionalInfo != null)
            {
                newAcq.CableInformation = new CableInformation();
                newAcq.CableInformation.Id = additionalInfo.CableIdentification;

                newAcq.JobInformation = new JobInformation();
                newAcq.JobInformation.Comment = additionalInfo.Comment;
                newAcq.JobInformation.CompanyName = additionalInfo.Contractor;
                newAcq.JobInformation.CustomerName = additionalInfo.Customer;
                newAcq.JobInformation.Id = additionalInfo.JobIdentification;

                newAcq.FiberInformation = new FiberInformation();
                newAcq.FiberInformation.LocationA = additionalInfo.ReceiverLocation;
                newAcq.FiberInformation.Id = dut.Identification;
                newAcq.OperatorA = additionalInfo.ReceiverOperator;
                newAcq.FiberInformation.LocationB = additionalInfo.SourceLocation;
                newAcq.OperatorB = additionalInfo.SourceOperator;
                // The fiber type text is the enum name just chosen, e.g. SmfNew.
                newAcq.FiberInformation.Type = newAcq.FiberType.ToString();
            }

            // Module information is built only when a module is passed; the cast to IModule gives
            // access to WDM bands and timing limits.
            if (module != null)
            {
                var moduleTmp = new Module5800Information();

                moduleTmp.ModelName = module.Model;
                moduleTmp.SerialNumber = module.SerialNumber;
                moduleTmp.Id = module.Identifier;
                moduleTmp.DspVersions = module.DSPVersions;
                moduleTmp.FpgaVersions = module.FPGAVersions;

                int[] wdmBandName;
                double[] wdmBandWlMax;
                double[] wdmBandWlMin;
                double[] wdmBandGranularity;
                var mod = (IModule) module;
                mod.WDMBandsGet(out wdmBandName, out wdmBandWlMax, out wdmBandWlMin, out wdmBandGranularity);
                // The band arrays are read in parallel with the name array, so they must be at
                // least as long.
                if (wdmBandName != null)
                {
                    for (int i = 0; i < wdmBandName.Length; i++)
                    {
                        var wdmBand = new Module5800Information.WdmBand();
                        wdmBand.Name = wdmBandName[i];
                        wdmBand.MinimumWavelength = wdmBandWlMax[i];
                        wdmBand.MaximumWavelength = wdmBandWlMin[i];
                        wdmBand.Granularity = wdmBandGranularity[i];
                        moduleTmp.WdmBands.Add(wdmBand);
                    }
                }
                // Reading the minimum averaging time can throw COMException; the catch saves the
                // module state to a temporary registry file, zeroes measurement time limits and
                // filter moving times, and loads the saved state back before the read below is
                // repeated.
                try
                {
                    moduleTmp.MinimumAveragingTime = TimeSpan.FromSeconds(mod.AveragingTimeMin);
                }
                catch (COMException) // specific exception
                {
                    // workaround for old CD 5800 instrument
                    using (var registryFile = new SerializationInfoRegistryFile("copyModule"))
                    {
                        mod.Save("copy", registryFile.RegistryFile);
                        mod.MeasurementTimesLimitsSet(0.0, 0.0, 0.0);
                        mod.FilterMovingTimesSet(0.0, 0.0, 0.0);
                        mod.Load("copy", registryFile.RegistryFile);
                    }
                }

                // This read runs on both paths and overwrites the value set in the try block; a
                // COMException here propagates to the caller.
                moduleTmp.MinimumAveragingTime = TimeSpan.FromSeconds(mod.AveragingTimeMin);
                moduleTmp.MaximumAveragingTime = TimeSpan.FromSeconds(mod.AveragingTimeMax);
                moduleTmp.AveragingTimeGranularity = TimeSpan.FromSeconds(mod.AveragingTimeGranularity);
                moduleTmp.FilterAccelerationTime = TimeSpan.FromSeconds(mod.AccelerationTime);
                moduleTmp.FilterMovingSpeed = mod.MovingSpeed;
                moduleTmp.FilterStabilizationTime = TimeSpan.FromSeconds(mod.StabilisationTime);
                newAcq.UnitA = moduleTmp;
            }

            if (source != null)
            {
                var sourceTmp = new Source5800Information();
                sourceTmp.ModelName = source.Model;
                sourceTmp.SerialNumber = source.SerialNumber;
                sourceTmp.Id = source.Identifier;
                sourceTmp.DspVersions = source.DSPVersions;
                sourceTmp.FpgaVersions = source.FPGAVersions;
                newAcq.UnitB = sourceTmp;
            }

            // Puts back the known-fiber-length flag that was cleared on the shared settings at the
            // start.
            acqSettings.KnownFiberLength = newAcq.KnownFiberLength;

            // Runs last because it needs Fit.Type, set above.
            GetEquation(acq, newAcq);

            Marshal.FinalReleaseComObject(acqSettings);
            return newAcq;
        }
    }
}
