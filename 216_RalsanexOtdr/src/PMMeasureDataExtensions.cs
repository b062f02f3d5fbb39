using System.Linq;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Extensions that label power-meter readings with their PON standard.
    /// </summary>
    public static class PMMeasureDataExtensions
    {
        /// <summary>
        /// Returns the name of the pon standard.
        /// </summary>
        /// <param name="measureData">the measuremente from witch we want to get the pon standard text</param>
        /// <returns>The name of the Pon standard</returns>
        /// <remarks>Uses the PonStandard extension to convert PonStandard enum to Text</remarks>
        public static string GetPonStandardText(this PMMeasureData measureData)
        {
            // Only PmMeasureData carries a PonStandard. Any other PMMeasureData yields an empty
            // string.
            PmMeasureData vonPwr = measureData as PmMeasureData;
            if (vonPwr != null)
            {
                return vonPwr.PonStandard.GetPonStandardText();
            }
            return string.Empty;
        }

        /// <summary>
        /// Converts the PonStandard enum into a sting.
        /// </summary>
        /// <param name="ponStandard">the pon standard to be converted to a text</param>
        /// <returns>The Pon Standard name based on the enum</returns>
        public static string GetPonStandardText(this PonStandard ponStandard)
        {
            string retValue = string.Empty;
            // Unknown maps to the generic "PON". None, and any value not listed, stays empty.
            switch (ponStandard)
            {
                case PonStandard.Unknown:
                    retValue = "PON";
                    break;
                case PonStandard.GPON:
                    retValue = "GPON";
                    break;
                case PonStandard.XGS_PON:
                    retValue = "XGS-PON";
                    break;
                case PonStandard.RF_VIDEO:
                    retValue = "RF VIDEO";
                    break;
            }

            return retValue;
        }

        /// <summary>
        /// Converts the measures into measures carrying a PonStandard value.
        /// </summary>
        /// <param name="measures">The measures to convert.</param>
        /// <returns>Creates a new PMMeasureCollection with the PonStandard value added.</returns>
        /// <remarks>The function does not perfor any copy of any member contrary to standard
        /// Clone function. This function is used to convert an imported power meter result to a 
        /// more suited view when dealing with Power value.
        /// </remarks>
        public static PMMeasureCollection AddPonStandard(this PMMeasureCollection measures)
        {
            // The returned collection holds the same PMMeasure objects as the input, not copies.
            PMMeasureCollection newColl = new PMMeasureCollection();
            foreach (PMMeasure measure in measures)
            {
                PMMeasureDataCollection newMeasureColl = new PMMeasureDataCollection();
                foreach (PMMeasureData data in measure.Measures)
                {
                    // Every field is copied except PonStandard, which starts as None, so its text
                    // is empty until it is set.
                    PmMeasureData vonPWR = new PmMeasureData()
                    {
                        CorrectionFactor = data.CorrectionFactor,
                        ExactWavelength = data.ExactWavelength,
                        MaxPower = data.MaxPower,
                        MeasurementMode = data.MeasurementMode,
                        MeasurementUnit = data.MeasurementUnit, 
                        MeasureState = data.MeasureState,
                        MinPower = data.MinPower,
                        PonStandard = PonStandard.None,
                        Power = data.Power,
                        ReferencePower = data.ReferencePower,
                        Wavelength = data.Wavelength
                    };
                    newMeasureColl.Add(vonPWR);
                }
                // This replaces Measures on the caller's own PMMeasure, so the input collection
                // also sees the converted data.
                measure.Measures = newMeasureColl;
                newColl.Add(measure);
            }

            return newColl;
        }
    }
}
