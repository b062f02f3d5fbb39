/*
 * Extension methods that translate this package's enums into the same-named enums of the
 * Com.Dorlerex.Models namespaces. Each method maps member to member with a switch and sends any
 * value outside its cases to a fixed fallback, so a model value is always returned.
 * MeasurementHelper applies several of them while copying readings, thresholds and references. The
 * fallbacks differ between methods, so a maintainer adding enum members must add a matching case
 * here, or the new member silently takes the fallback.
 */
using Ralsanex.Optical.PX1OpmConverter.PX1.Attributes;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Helpers
{
    public static class PX1EnumsHelper
    {
        /// <summary>
        /// Maps a status to the verdict member with the same name, starting from None.
        /// </summary>
        public static Com.Dorlerex.Models.Core.Verdict FromOpmResultStatus(this ResultStatus status)
        {
            Com.Dorlerex.Models.Core.Verdict result = Com.Dorlerex.Models.Core.Verdict.None;

            switch (status)
            {
                case ResultStatus.None:
                    result = Com.Dorlerex.Models.Core.Verdict.None;
                    break;
                case ResultStatus.Pass:
                    result = Com.Dorlerex.Models.Core.Verdict.Pass;
                    break;
                case ResultStatus.Fail:
                    result = Com.Dorlerex.Models.Core.Verdict.Fail;
                    break;
                case ResultStatus.Undetermined:
                    result = Com.Dorlerex.Models.Core.Verdict.Undetermined;
                    break;
                case ResultStatus.Unknown:
                    result = Com.Dorlerex.Models.Core.Verdict.Unknown;
                    break;
                // Leaving result untouched here is what makes NotApplicable, NotDefined and any
                // undefined status report None; for example, ResultStatus 5 gives Verdict.None.
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only Active maps to Active; Inactive and any undefined value give Inactive.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.ResultState FromOpmResultState(this ResultState state)
        {
            switch (state)
            {
                case ResultState.Active:
                    return Com.Dorlerex.Models.Opm.ResultState.Active;                    

                case ResultState.Inactive:
                default:
                    return Com.Dorlerex.Models.Opm.ResultState.Inactive;
            }
        }

        /// <summary>
        /// An undefined value maps to Loss rather than to Power, the first member.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.OpmMeasurementType FromOpmMeasurementType(this OpmMeasurementType type)
        {
            switch (type)
            {
                case OpmMeasurementType.Power:
                    return Com.Dorlerex.Models.Opm.OpmMeasurementType.Power;

                case OpmMeasurementType.Loss:
                    return Com.Dorlerex.Models.Opm.OpmMeasurementType.Loss;

                case OpmMeasurementType.Relative:
                    return Com.Dorlerex.Models.Opm.OpmMeasurementType.Relative;

                default:
                    return Com.Dorlerex.Models.Opm.OpmMeasurementType.Loss;
            }
        }

        /// <summary>
        /// Named units map one to one. An undefined value gives dB, whereas ReadingUnitConverter
        /// falls back to dBm for unknown text.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.ReadingUnit FromReadingUnit(this ReadingUnit unit)
        {
            switch (unit)
            {
                case ReadingUnit.dBm:
                    return Com.Dorlerex.Models.Opm.ReadingUnit.dBm;

                case ReadingUnit.dB:
                    return Com.Dorlerex.Models.Opm.ReadingUnit.dB;

                case ReadingUnit.W:
                    return Com.Dorlerex.Models.Opm.ReadingUnit.W;

                case ReadingUnit.WperW:
                    return Com.Dorlerex.Models.Opm.ReadingUnit.WperW;

                default:
                    return Com.Dorlerex.Models.Opm.ReadingUnit.dB;
            }
        }

        /// <summary>
        /// dBm maps to dBm; W and any undefined value give W.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.PowerBaseUnit FromPowerBaseUnit(this PowerBaseUnit unit)
        {
            switch (unit)
            {
                case PowerBaseUnit.dBm:
                    return Com.Dorlerex.Models.Opm.PowerBaseUnit.dBm;

                case PowerBaseUnit.W:
                default:
                    return Com.Dorlerex.Models.Opm.PowerBaseUnit.W;
            }
        }

        /// <summary>
        /// Maps member for member; an undefined value gives Unknown.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.ReferenceOrigin FromReferenceOrigin(this ReferenceOrigin origin)
        {
            switch (origin)
            {
                case ReferenceOrigin.Unknown:
                    return Com.Dorlerex.Models.Opm.ReferenceOrigin.Unknown;

                case ReferenceOrigin.Measured:
                    return Com.Dorlerex.Models.Opm.ReferenceOrigin.Measured;

                case ReferenceOrigin.Manual:
                    return Com.Dorlerex.Models.Opm.ReferenceOrigin.Manual;

                case ReferenceOrigin.Remote:
                    return Com.Dorlerex.Models.Opm.ReferenceOrigin.Remote;

                default:
                    return Com.Dorlerex.Models.Opm.ReferenceOrigin.Unknown;
            }
        }

        /// <summary>
        /// Maps member for member; an undefined value gives Undetermined.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.ReferenceCordType FromReferenceCordType(this ReferenceCordType type)
        {
            switch (type)
            {
                case ReferenceCordType.Undetermined:
                    return Com.Dorlerex.Models.Opm.ReferenceCordType.Undetermined;

                case ReferenceCordType.Standard:
                    return Com.Dorlerex.Models.Opm.ReferenceCordType.Standard;

                case ReferenceCordType.ReferenceGrade:
                    return Com.Dorlerex.Models.Opm.ReferenceCordType.ReferenceGrade;

                default:
                    return Com.Dorlerex.Models.Opm.ReferenceCordType.Undetermined;
            }
        }

        /// <summary>
        /// Plural member names map to the model's singular ones, TwoCords to TwoCord and ThreeCords
        /// to ThreeCord; an undefined value gives Unknown.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.ReferenceMethod FromReferenceMethod(this ReferenceMethod method)
        {
            switch (method)
            {
                case ReferenceMethod.Unknown:
                    return Com.Dorlerex.Models.Opm.ReferenceMethod.Unknown;

                case ReferenceMethod.OneCord:
                    return Com.Dorlerex.Models.Opm.ReferenceMethod.OneCord;

                case ReferenceMethod.TwoCords:
                    return Com.Dorlerex.Models.Opm.ReferenceMethod.TwoCord;

                case ReferenceMethod.ThreeCords:
                    return Com.Dorlerex.Models.Opm.ReferenceMethod.ThreeCord;
                
                case ReferenceMethod.AdapterCord:
                    return Com.Dorlerex.Models.Opm.ReferenceMethod.AdapterCord;

                default:
                    return Com.Dorlerex.Models.Opm.ReferenceMethod.Unknown;
            }
        }

        /// <summary>
        /// Maps member for member; an undefined value gives Valid rather than Invalid.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.ReadingValidity FromReadingValidity(this ReadingValidity validity)
        {
            switch (validity)
            {
                case ReadingValidity.Valid:
                    return Com.Dorlerex.Models.Opm.ReadingValidity.Valid;

                case ReadingValidity.Overrange:
                    return Com.Dorlerex.Models.Opm.ReadingValidity.Overrange;

                case ReadingValidity.Underrange:
                    return Com.Dorlerex.Models.Opm.ReadingValidity.Underrange;

                case ReadingValidity.Invalid:
                    return Com.Dorlerex.Models.Opm.ReadingValidity.Invalid;

                default:
                    return Com.Dorlerex.Models.Opm.ReadingValidity.Valid;
            }
        }
    }
}
