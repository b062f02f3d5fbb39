namespace Ralsanex.Catalog.Olm
{
    using System;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Otdr.Globalization.Properties;

    /// <summary>
    /// Contains common constant settings of OLM.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// OTDR MM wavelength
        /// </summary>
        public const double OTDR_PARAMETERS_MM_WAVELENGTH = 0.85D * 0.000001D;

        /// <summary>
        /// OTDR SM wavelength
        /// </summary>
        public const double OTDR_PARAMETERS_SM_WAVELENGTH = 1.55D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1270 NM
        /// </summary>
        public const double PM_WAVELENGTH_1270_NM = 1.27D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1290 NM
        /// </summary>
        public const double PM_WAVELENGTH_1290_NM = 1.29D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1310 NM
        /// </summary>
        public const double PM_WAVELENGTH_1310_NM = 1.31D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1330 NM
        /// </summary>
        public const double PM_WAVELENGTH_1330_NM = 1.33D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1350 NM
        /// </summary>
        public const double PM_WAVELENGTH_1350_NM = 1.35D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1370 NM
        /// </summary>
        public const double PM_WAVELENGTH_1370_NM = 1.37D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1390 NM
        /// </summary>
        public const double PM_WAVELENGTH_1390_NM = 1.39D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1410 NM
        /// </summary>
        public const double PM_WAVELENGTH_1410_NM = 1.41D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1430 NM
        /// </summary>
        public const double PM_WAVELENGTH_1430_NM = 1.43D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1450 NM
        /// </summary>
        public const double PM_WAVELENGTH_1450_NM = 1.45D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1470 NM
        /// </summary>
        public const double PM_WAVELENGTH_1470_NM = 1.47D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1490 NM
        /// </summary>
        public const double PM_WAVELENGTH_1490_NM = 1.49D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1510 NM
        /// </summary>
        public const double PM_WAVELENGTH_1510_NM = 1.51D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1530 NM
        /// </summary>
        public const double PM_WAVELENGTH_1530_NM = 1.53D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1550 NM
        /// </summary>
        public const double PM_WAVELENGTH_1550_NM = 1.55D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1570 NM
        /// </summary>
        public const double PM_WAVELENGTH_1570_NM = 1.57D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1577 NM
        /// </summary>
        public const double PM_WAVELENGTH_1577_NM = 1.577D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1590 NM
        /// </summary>
        public const double PM_WAVELENGTH_1590_NM = 1.59D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1610 NM
        /// </summary>
        public const double PM_WAVELENGTH_1610_NM = 1.61D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1625 NM
        /// </summary>
        public const double PM_WAVELENGTH_1625_NM = 1.625D * 0.000001D;

        /// <summary>
        /// The PM wavelength 1650 NM
        /// </summary>
        public const double PM_WAVELENGTH_1650_NM = 1.65D * 0.000001D;

        /// <summary>
        /// The PM minimum power fail
        /// </summary>
        public const double PM_MINIMUM_POWER_FAIL = 0.0000000316227766016838D;

        /// <summary>
        /// The PM maximum power fail
        /// </summary>
        public const double PM_MAXIMUM_POWER_FAIL = 0.031622776601683793D;

        /// <summary>
        /// The PM detector type
        /// </summary>
        public const DetectorType PM_DETECTOR_TYPE = DetectorType.IntegratingSphere;

        /// <summary>
        /// The custom identifier count
        /// </summary>
        public const int CUSTOM_ID_COUNT = 5;

        /// <summary>
        /// The default custom identifier count
        /// </summary>
        public const int DEFAULT_CUSTOM_ID_COUNT = CUSTOM_ID_COUNT - 2;

        /// <summary>
        /// The maximum custom identifier name length
        /// </summary>
        public const int MAX_CUSTOM_ID_NAME_LENGTH = 15;

        /// <summary>
        /// The maximum custom identifier value length
        /// </summary>
        public const int MAX_CUSTOM_ID_VALUE_LENGTH = 40;

        /// <summary>
        /// The identification wavelengths format separator
        /// </summary>
        public const string IDENTIFICATION_WAVELENGTHS_FORMAT_SEPARATOR = "; ";

        /// <summary>
        /// The default increment start
        /// </summary>
        public const int DEFAULT_INCREMENT_START = 1;

        /// <summary>
        /// The default increment stop
        /// </summary>
        public const int DEFAULT_INCREMENT_STOP = 999;

        /// <summary>
        /// The default increment step
        /// </summary>
        public const int DEFAULT_INCREMENT_STEP = 1;

        /// <summary>
        /// The minimum increment value
        /// </summary>
        public const int MIN_INCREMENT = 0;

        /// <summary>
        /// The maximum increment value
        /// </summary>
        public const int MAX_INCREMENT = 9999;

        /// <summary>
        /// The minimum increment step value
        /// </summary>
        public const int MIN_INCREMENT_STEP = 1;

        /// <summary>
        /// The file name length
        /// </summary>
        public const int FILE_NAME_LENGTH = 210;

        /// <summary>
        /// The file reg exprn
        /// </summary>
        public const string FILE_REG_EXPRN = @"";

        /// <summary>
        /// The special characters
        /// </summary>
        public const string SPECIAL_CHARACTERS = @"^(a-z|A-Z|0-9)*[^|*?://""<>]*$";

        /// <summary>
        /// The regexp
        /// </summary>
        public const string REGEXP = @"^(a-z|A-Z|0-9)*[^|*?://""<>]*$";

        /// <summary>
        /// The OLM CFG extendion
        /// </summary>
        public const string OLM_CFG_EXTENDION = "iolmcfg";

        /// <summary>
        /// The special folder mydocuments
        /// </summary>
        public const Environment.SpecialFolder SPECIAL_FOLDER_MYDOCUMENTS = Environment.SpecialFolder.Personal;

        /// <summary>
        /// The special folder public
        /// </summary>
        public const Environment.SpecialFolder SPECIAL_FOLDER_PUBLIC = Environment.SpecialFolder.CommonDocuments;

        /// <summary>
        /// The OLM folder configuration
        /// </summary>
        public static string OLMFolderConfiguration =
            string.Format("{0}\\{1}", Resources.INVARIANT_IOLM, Resources.INVARIANT_CONFIGURATION);

        /// <summary>
        /// The OLM folder configuration on Windows 8
        /// </summary>
        public static string OLMFolderConfigurationWin8 =
            string.Format("{0}\\{1}", Resources.INVARIANT_TEST_CONFIGURATIONS, Resources.INVARIANT_IOLM);

        /// <summary>
        /// The identifier start string representation in xml file.
        /// </summary>
        public static readonly string PrefIdentifierDefault = Resources.NONE_ABB_10;

        /// <summary>
        /// The OLM test parameters folder
        /// </summary>
        public static string OLMTestParametersFolder =
            string.Format(@"{0}\{1}\", Resources.INVARIANT_RALSANEX, Resources.INVARIANT_IOLM);

        /// <summary>
        /// The OLM folder
        /// </summary>
        public static string OLM_FOLDER = Resources.INVARIANT_IOLM;

        /// <summary>
        /// The custom image folder
        /// </summary>
        public static string CUSTOM_IMAGE_FOLDER = "Custom Elements";


        public const string OPTION_NAME_ICERT = "ICERT";
        public const string OPTION_NAME_IOLM = "IOLM";
        public const string OPTION_NAME_IPRO = "IPRO";
        public const string OPTION_NAME_ILOOP = "ILOOP";
        public const string OPTION_NAME_OTDR = "OTDR";
        public const string OPTION_NAME_IADV = "IADV";
        public const string OPTION_NAME_QUAD = "QUAD";
        public const string OPTION_NAME_CWDM8 = "CWDM-8W";
        public const string OPTION_NAME_CWDM10 = "CWDM-10W";
        public const string OPTION_NAME_CWDM18 = "CWDM-18W";
        public const string OPTION_NAME_M1310 = "M-1310W";

        public const string VALIDATION_NOTE_DO_NOT_LOAD = "DO_NOT_LOAD";

        public const string ALMETRA_CS2439 = "A7AAB5C3-7008-48BC-B519-AD2228123239";
    }
}
