/*
 * Provides localized labels for connector, fiber, polishing and analysis-mode values, both as
 * fixed arrays and as per-enum lookups. Every label comes from the Properties.Resources string
 * properties, which look up the culture cached on the first call to Locale. The arrays are filled
 * once, when this type is first used. Each GetDescription call fetches its label anew.
 */
namespace Ralsanex.Report.Module.Fip
{
    using Ralsanex.Fip.Models;
    using System.Reflection;
    using Ralsanex.Report.Module.Fip.Properties;

    /// <summary>
    /// The name matches Properties.Resources, so inside this class the bare name Resources binds to
    /// this class itself, which is why every label is reached through the full namespace.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Hold only the labels listed in the static constructor; ConnectorTypes has one entry, the
        /// single-fiber label, while GetDescription also maps MultipleFiber and FiberStub.
        /// </summary>
        public static readonly string[] ConnectorTypes;
        public static readonly string[] FiberTypes;
        public static readonly string[] PolishingTypes;
        public static readonly string[] AnalysisSensitivityModes;
        
        /// <summary>
        /// Runs once before the type is first accessed, so the arrays keep the strings fetched at
        /// that moment and later lookups do not change them.
        /// </summary>
        static Resources()
        {
            ConnectorTypes = new string[] { 
                                            Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_CONNECTORTYPE_SF 
                                        };

            FiberTypes = new string[] {
                                        Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_FIBERTYPE_SM,
                                        Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_FIBERTYPE_MM,
                                      };

            PolishingTypes = new string[] { 
                                            Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_POLISHINGTYPE_APC, 
                                            Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_POLISHINGTYPE_PC,
                                            Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_POLISHINGTYPE_UPC
                                          };

            AnalysisSensitivityModes = new string[] {
                                                      Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_ANALYSIS_MODE_MANUFACTURING, 
                                                      Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_ANALYSIS_MODE_OUTSIDE_PLANT
                                                   };
        }

        /// <summary>
        /// Maps each listed enum value to its label; any other value, such as an undefined cast
        /// number, returns the empty string.
        /// </summary>
        public static string GetDescription(ConnectorType connectorType)
        {
            string imagePath = string.Empty;
            switch (connectorType)
            {
                case ConnectorType.SingleFiber:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_CONNECTORTYPE_SF;
                    break;
                case ConnectorType.MultipleFiber:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_CONNECTORTYPE_MF;
                    break;
                case ConnectorType.FiberStub:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_CONNECTORTYPE_SFP;
                    break;
            }
            return imagePath;
        }

        /// <summary>
        /// Only SingleMode and MultipleMode have labels; other values give an empty string.
        /// </summary>
        public static string GetDescription(FiberType fiberType)
        {
            string imagePath = string.Empty;
            switch (fiberType)
            {
                case FiberType.SingleMode:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_FIBERTYPE_SM;
                    break;
                case FiberType.MultipleMode:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_FIBERTYPE_MM;
                    break;
            }
            return imagePath;
        }

        /// <summary>
        /// Each of the three polishing values maps to its label; anything else returns empty.
        /// </summary>
        public static string GetDescription(PolishingType polishingType)
        {
            string imagePath = string.Empty;
            switch (polishingType)
            {
                case PolishingType.AnglePhysicalContact:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_POLISHINGTYPE_APC;
                    break;
                case PolishingType.PhysicalContact:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_POLISHINGTYPE_PC;
                    break;
                case PolishingType.UltraPhysicalContact:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_POLISHINGTYPE_UPC;
                    break;
            }
            return imagePath;
        }

        /// <summary>
        /// The two modes map to the same labels as AnalysisSensitivityModes; any other value
        /// returns an empty string.
        /// </summary>
        public static string GetDescription(AnalysisSensitivityMode analysisSensitivityMode)
        {
            string imagePath = string.Empty;

            switch (analysisSensitivityMode)
            {
                case AnalysisSensitivityMode.Manufacturing:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_ANALYSIS_MODE_MANUFACTURING;
                    break;
                case AnalysisSensitivityMode.OutsidePlant:
                    imagePath = Ralsanex.Report.Module.Fip.Properties.Resources.PARAM_ANALYSIS_MODE_OUTSIDE_PLANT;
                    break;
            }
            return imagePath;
        }
    }
}
