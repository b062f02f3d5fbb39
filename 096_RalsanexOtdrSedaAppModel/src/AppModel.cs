/*
 * Holds the application's shared state in static members: the setup, cable information, fiber
 * naming, file management, the current and redo fibers, and the connected instrument. Most of
 * these are created the first time they are read. The Setup getter loads the saved setup file from
 * the application data folder, or falls back to the built-in defaults. The Fill methods first call
 * CreateInformation so the Measure's information objects exist, then copy operator, job, fiber and
 * cable details into it from the setup preferences or from the redo fiber's CD and PMD
 * acquisitions. Path helpers delegate to Plateform, and SaveAs adds the application file extension
 * before handing the file to the FileManager.
 */
using System;
using System.IO;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;
using System.Windows.Forms;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Seda.AppModel.Properties;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public static class AppModel
    {
        static CableInformation cableInformation;
        static Setup setup;
        static FileManager cableManager;
        static FiberNameManager fiberNameManager;
        static Fiber currentFiber;
        static ApplicationState applicationState;
        /// <summary>
        /// Holds either an InstrumentSeda or an InstrumentSimulator, chosen by StartInstrument, and
        /// stays null until one of those overloads runs.
        /// </summary>
        static InstrumentBase instrumentSeda = null;
        static SetupInformations setupInformations = null;

        static double currentLength;
        static string exportPath;
        static Fiber redoFiber;
        static bool keepRawData;
        static RegistryInformations registryInformations = null;
        static FormatProvider formatProvider = null;

        public static RegistryInformations RegistryInformations
        {
            get
            {
                if (registryInformations == null)
                {
                    registryInformations = new RegistryInformations();
                }
                return registryInformations;
            }
        }

        public static System.IFormatProvider FormatProvider
        {
            get
            {
                if (formatProvider == null)
                {
                    formatProvider = new FormatProvider();
                }
                return formatProvider;
            }
        }

        public static InstrumentBase Instrument
        {
            get { return instrumentSeda; }

        }

        public static SetupInformations SetupInfo
        {
            get 
            {
                if (setupInformations == null)
                {
                    setupInformations = new SetupInformations();
                }
                return setupInformations;
            }
        }

        /// <summary>
        /// Disposes the instrument but keeps the reference, so Instrument still returns the
        /// disposed object until a StartInstrument call replaces it.
        /// </summary>
        public static void DisposeInstrument()
        {
            if (instrumentSeda != null)
            {
                instrumentSeda.Dispose();
            }
        }

        /// <summary>
        /// Shorthand for the two-argument overload with noHosted set to true.
        /// </summary>
        public static void StartInstrument(string address)
        {
            StartInstrument(address, true);
        }

        /// <summary>
        /// An empty address selects the simulator; any other value, including null because null
        /// differs from string.Empty, creates an InstrumentSeda, which is then started with the
        /// same address. The previous instrument reference is simply overwritten, and disposing it
        /// is left to DisposeInstrument.
        /// </summary>
        public static void StartInstrument(string address, bool noHosted)
        {
            if (address != string.Empty)
            {
                instrumentSeda = new InstrumentSeda();
            }
            else
            {
                instrumentSeda = new InstrumentSimulator();
            }
            instrumentSeda.StartInstrument(address, noHosted);
        }

        /// <summary>
        /// Same selection as the two-argument overload, but it also passes instrumentFactoryUrl to
        /// the instrument's start call.
        /// </summary>
        public static void StartInstrument(string address, bool noHosted, string instrumentFactoryUrl)
        {
            if (address != string.Empty)
            {
                instrumentSeda = new InstrumentSeda();
            }
            else
            {
                instrumentSeda = new InstrumentSimulator();
            }
            instrumentSeda.StartInstrument(address, noHosted, instrumentFactoryUrl);
        }

        public static string ExportPath
        {
            get { return exportPath; }
            set { exportPath = value; }
        }

        /// <summary>
        /// Clears the current fiber, and the next CurrentFiber read creates a fresh empty Fiber.
        /// </summary>
        public static void ResetFiber()
        {
            currentFiber = null;
        }

        /// <summary>
        /// Never returns null: a new Fiber is created on the first read and after either reset.
        /// </summary>
        public static Fiber CurrentFiber
        {
            get
            {
                if (currentFiber == null)
                {
                    currentFiber = new Fiber();
                }
                return currentFiber;
            }
        }

        public static double CurrentLength
        {
            get { return currentLength; }
            set { currentLength = value; }
        }

        /// <summary>
        /// Plain storage that FillAcquisitionWithFiber reads, so it has to be set before that call.
        /// </summary>
        public static Fiber RedoFiber
        {
            get { return redoFiber; }
            set { redoFiber = value; }
        }

        public static bool KeepRawData
        {
            get { return keepRawData; }
            set { keepRawData = value; }
        }

        /// <summary>
        /// Same effect as ResetFiber.
        /// </summary>
        public static void ResetCurrentFiber()
        {
            currentFiber = null;
        }


        public static ApplicationState ApplicationState
        {
            get
            {
                if (applicationState == null)
                {
                    applicationState = new ApplicationState();
                }
                return applicationState;
            }

        }

        /// <summary>
        /// On first read the manager gets its defaults, then a prefix from the FiberName preference
        /// and a suffix from the Number preference. Reading Setup here may itself load the setup
        /// file. Later changes to the preferences do not reach a manager that already exists.
        /// </summary>
        public static FiberNameManager FiberNameManager
        {
            get
            {
                if (fiberNameManager == null)
                {

                    fiberNameManager = new FiberNameManager();
                    fiberNameManager.DefaultValue();
                    fiberNameManager.Prefix = Setup.SetupPreferences.FiberName;
                    // int.Parse fails with a SystemException subtype for null, non-numeric or
                    // out-of-range text, and any such failure starts numbering at 1; for example,
                    // Number "12" gives suffix 12, while "12a" gives 1.
                    try
                    {
                        fiberNameManager.Suffix = int.Parse(Setup.SetupPreferences.Number);
                    }
                    catch (SystemException)
                    {
                        fiberNameManager.Suffix = 1L;
                    }
                }

                return fiberNameManager;
            }
        }

        public static FileManager FileManager
        {
            get
            {
                if (cableManager == null)
                {
                    cableManager = new FileManager();
                }
                return cableManager;
            }
        }

        public static CableInformation CableInformation
        {
            get
            {
                if (cableInformation == null)
                {
                    cableInformation = new CableInformation();
                }
                return cableInformation;
            }
            set
            {
                cableInformation = value;
            }
        }

        /// <summary>
        /// The first read creates the setup and loads Setup.seda from the application data path
        /// when that file exists. A missing file, or any exception while reading it, falls back to
        /// Default, which loads the built-in setup resource. Assigning null makes the next read
        /// load again.
        /// </summary>
        public static Setup Setup
        {
            get
            {
                if (setup == null)
                {
                    setup = new Setup();
                      
                    // The file name is appended directly to GetApplicationDataPath, so this is a
                    // valid file path only when that path ends with a separator.
                    if (File.Exists(AppModel.GetApplicationDataPath() + "Setup.seda"))
                    {
                        try
                        {
                            setup.ReadCurrent();
                        }
                        catch (Exception)
                        {
                            setup.Default();
                        }
                    }
                    else
                    {
                        setup.Default();
                    }

                }
                return setup;
            }
            set
            {
                setup = value;
            }
        }

        /// <summary>
        /// Copies four preferences into the shared cable information, mapping the Prefix preference
        /// to cableID, then raises the changed event so listeners refresh. The last line uses the
        /// field directly; it is already set because the CableInformation getter ran on the first
        /// line.
        /// </summary>
        public static void FillCableInformationWithSetup()
        {
            CableInformation.cableID = Setup.SetupPreferences.Prefix;
            CableInformation.company = Setup.SetupPreferences.Company;
            CableInformation.customer = Setup.SetupPreferences.Customer;
            CableInformation.operatorA = Setup.SetupPreferences.OperatorA;
            cableInformation.OnCableInformationChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Creates each of the four information objects only when it is missing, so existing values
        /// on the Measure are kept; both Fill methods call this first so their assignments never
        /// land on a null object.
        /// </summary>
        public static void CreateInformation(Measure measure)
        {
            if (measure.CableInformation == null)
            {
                measure.CableInformation = new Kernos.Optical.CableInformation();
            }

            if (measure.JobInformation == null)
            {
                measure.JobInformation = new JobInformation();
            }

            if (measure.FiberInformation == null)
            {
                measure.FiberInformation = new FiberInformation();
            }

            if (measure.UnitA == null)
            {
                measure.UnitA = new UnitInformation();
            }
        }

        /// <summary>
        /// Requires RedoFiber to be set. Copies from the CD acquisition and then from the PMD
        /// acquisition, so when both exist the PMD values overwrite the CD ones. When neither
        /// exists, the Measure only gains empty information objects.
        /// </summary>
        public static void FillAcquisitionWithFiber(Measure measure)
        {
            
            CreateInformation(measure);
            if (RedoFiber.AcquisitionCd != null)
            {
                measure.OperatorA = RedoFiber.AcquisitionCd.OperatorA;
                measure.JobInformation.CustomerName = RedoFiber.AcquisitionCd.JobInformation.CustomerName;
                measure.JobInformation.CompanyName = RedoFiber.AcquisitionCd.JobInformation.CompanyName;
                measure.JobInformation.Id = RedoFiber.AcquisitionCd.JobInformation.Id;
                measure.FiberInformation.LocationA = RedoFiber.AcquisitionCd.FiberInformation.LocationA;
                measure.FiberInformation.LocationB = RedoFiber.AcquisitionCd.FiberInformation.LocationB;
                measure.CableInformation.Id = RedoFiber.AcquisitionCd.CableInformation.Id;
                measure.Comment = RedoFiber.AcquisitionCd.Comment;
                measure.FiberInformation.Id = RedoFiber.AcquisitionCd.FiberInformation.Id;
            }

            // redoFiber is the same field the RedoFiber property returns.
            if (redoFiber.AcquisitionPmd != null)
            {
                measure.OperatorA = RedoFiber.AcquisitionPmd.OperatorA;
                measure.JobInformation.CustomerName = RedoFiber.AcquisitionPmd.JobInformation.CustomerName;
                measure.JobInformation.CompanyName = RedoFiber.AcquisitionPmd.JobInformation.CompanyName;
                measure.JobInformation.Id = RedoFiber.AcquisitionPmd.JobInformation.Id;
                measure.FiberInformation.LocationA = RedoFiber.AcquisitionPmd.FiberInformation.LocationA;
                measure.FiberInformation.LocationB = RedoFiber.AcquisitionPmd.FiberInformation.LocationB;
                measure.CableInformation.Id = RedoFiber.AcquisitionPmd.CableInformation.Id;
                measure.Comment = RedoFiber.AcquisitionPmd.Comment;                
                measure.FiberInformation.Id = RedoFiber.AcquisitionPmd.FiberInformation.Id;
            }
        }

        /// <summary>
        /// Overwrites operator, customer, company, job id, both locations and cable id with the
        /// setup preferences, and leaves comment and fiber id as they are. The lowercase setup
        /// field used from the job id onward is non-null because reading the Setup property on the
        /// first assignment created it.
        /// </summary>
        public static void FillAcquisitionWithSetup(Measure measure)
        {
            CreateInformation(measure);

            measure.OperatorA = Setup.SetupPreferences.OperatorA;
            measure.JobInformation.CustomerName = Setup.SetupPreferences.Customer;
            measure.JobInformation.CompanyName = Setup.SetupPreferences.Company;
            measure.JobInformation.Id = setup.SetupPreferences.JobId;
            measure.FiberInformation.LocationA = setup.SetupPreferences.LocationA;
            measure.FiberInformation.LocationB = setup.SetupPreferences.LocationB;
            measure.CableInformation.Id = setup.SetupPreferences.CableId;
        }
        

        /// <summary>
        /// Import and export both use the platform's default data path.
        /// </summary>
        public static string GetImportConfigurationPath()
        {
            return Plateform.GetDefaultDataPath();
        }

        public static string GetExportConfigurationPath()
        {
            return Plateform.GetDefaultDataPath();
        }


        /// <summary>
        /// The user's Personal folder, with a trailing backslash.
        /// </summary>
        public static string GetRootFolderPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
        }

        /// <summary>
        /// Returns the data path
        /// </summary>
        public static string GetDataPath()
        {
            return Plateform.GetDataPath();

        }

        /// <summary>
        /// Sets the data path
        /// </summary>
        public static void SetDataPath(string path)
        {
            Plateform.SetDataPath(path);
        }

        public static string GetApplicationDataPath()
        {
            return Plateform.GetApplicationDataPath();
        }

        public static string GetFileAppExtension()
        {
            return Resources.ApplicationModelFileExtension;
        }

        public static string GetFileAppExportExtension()
        {
            return Resources.ApplicationModelExportExtension;
        }

        /// <summary>
        /// Converts the instrument's minimum and maximum wavelength range to nanometres and stores
        /// them, rounded, as the outer CD/PMD limits, so the instrument must already be started.
        /// Math.Round rounds halves to even: 1310.5 becomes 1310 and 1311.5 becomes 1312.
        /// </summary>
        public static void CreateDone()
        {
            SetupInfo.CdPmdLimitMinMin = (int)Math.Round(SetupInfo.ConvertToNm(Instrument.GetMinWavelengthRange));
            SetupInfo.CdPmdLimitMaxMax = (int)Math.Round(SetupInfo.ConvertToNm(Instrument.GetMaxWavelengthRange));
        }

        /// <summary>
        /// Compares the file's extension with the application extension, ignoring case. A matching
        /// name is saved as it is; any other name gets the application extension appended, so a
        /// name with a different extension keeps it and gains the application one after it.
        /// </summary>
        public static void SaveAs(Fiber fiber, string fileName)
        {
            string extension = Path.GetExtension(fileName);
            string destination = string.Empty;
            if (!extension.Equals(AppModel.GetFileAppExtension(), StringComparison.OrdinalIgnoreCase))
            {
                destination = fileName + AppModel.GetFileAppExtension();
            }
            else
            {
                destination = fileName;
            }
            FileManager.SaveAs(fiber, destination);
        }
    }
}
