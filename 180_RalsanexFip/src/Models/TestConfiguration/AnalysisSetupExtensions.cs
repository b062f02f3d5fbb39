/*
 * Extension helpers for setups and zones. They map a zone's first letter to a localized full or
 * short zone name, format inner and outer diameters as whole micrometres, and serialize one setup
 * to bytes by wrapping it in a TestConfigExportInfo and passing it to ConfigurationFormatter.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Ralsanex.Fip.Resources.Properties.Base;
using Ralsanex.Fip.Serialization;

namespace Ralsanex.Fip.Models.TestConfiguration
{
    public static class AnalysisSetupExtensions
    {
        public static string GetZoneName(this Zone zone)
        {
            // Only the first character is checked, case-sensitively, and an unknown letter maps to
            // core. An empty Name throws ArgumentOutOfRangeException from Substring.
            switch (zone.Name.Substring(0, 1))
            {
                case "A":
                    return Resources.Properties.Base.Resources.zoneNameCore;
                case "B":
                    return Resources.Properties.Base.Resources.zoneNameCladding;
                case "C":
                    return Resources.Properties.Base.Resources.zoneNameAdhesive;
                case "D":
                    return Resources.Properties.Base.Resources.zoneNameContact;
                default:
                    return Resources.Properties.Base.Resources.zoneNameCore;
            }
        }

        /// <summary>
        /// Uses the same letter mapping as GetZoneName but returns the abbreviated resource
        /// strings.
        /// </summary>
        public static string GetAbreviatedZoneName(this Zone zone)
        {
            switch (zone.Name.Substring(0, 1))
            {
                case "A":
                    return Resources.Properties.Base.Resources.zoneNameCoreAbrev;
                case "B":
                    return Resources.Properties.Base.Resources.zoneNameCladdingAbrev;
                case "C":
                    return Resources.Properties.Base.Resources.zoneNameAdhesiveAbrev;
                case "D":
                    return Resources.Properties.Base.Resources.zoneNameContactAbrev;
                default:
                    return Resources.Properties.Base.Resources.zoneNameCoreAbrev;
            }
        }


        public static string GetZoneSize(this Zone zone)
        {           
            // The inner diameter fills the first format slot and the outer diameter the second;
            // for example, an outer diameter of 0.000125 m is shown as 125.
            return string.Format(Resources.Properties.Base.Resources.ZoneSizeText,
                                ConvertToMicroMeter(zone.InternalDiameter),
                                ConvertToMicroMeter(zone.ExternalDiameter));
        }

        public static string ConvertToMicroMeter(this double size)
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even value,
            // so 62.5 gives 62. The invariant culture keeps the digits free of locale formatting.
            return System.Convert.ToInt32(Ralsanex.Kernos.Convert.ToUnit(size, Kernos.Unit.m, Kernos.Unit.um)).ToString(CultureInfo.InvariantCulture);
        }

        ///<summary>
        /// Return a suite of bytes containing the full Setup information
        /// </summary>
        public static byte[] GetBytes(this AnalysisSetup setup)
        {
            // A null setup yields null, not an empty array.
            if (setup == null)
                return null;

            // The single setup is wrapped in a one-item list, so the bytes take the layout of the
            // export container.
            TestConfigExportInfo exportInfo = new TestConfigExportInfo(new List<AnalysisSetup> { setup });
            using (var stream = new MemoryStream())
            {
                ConfigurationFormatter formatter = new ConfigurationFormatter();
                formatter.Serialize(stream, exportInfo);
                // ToArray copies the buffer, so the returned array stays valid after the stream is
                // disposed.
                return stream.ToArray();
            }
        }
    }
}
