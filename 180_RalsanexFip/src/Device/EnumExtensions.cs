/*
 * Splits a combined MalfunctionCode flag value into the critical errors and the warnings it
 * carries, as two separate arrays. Each method tests a group mask first, then tests each known
 * flag one by one and appends the matching code. The order of the output follows the order of the
 * checks, not the bit values. The two methods share no state, so they can be called on the same
 * value in any order.
 */
using System.Collections.Generic;

namespace Ralsanex.Fip.Device
{
    public static class EnumExtensions
    {
        public static CriticalErrorCode[] ToCriticalErrorCodes(this MalfunctionCode malfunction)
        {
            var result = new List<CriticalErrorCode>();
            // The per-flag tests below run only when at least one bit of CriticalErrorMask is set.
            // Otherwise the method returns an empty array, never null.
            if ((malfunction & MalfunctionCode.CriticalErrorMask) != 0)
            {
                // Each test is independent, so a value with several bits set yields several codes.
                // For example, CannotFindMotorZero plus MoveTimeout gives [CannotFindMotorZero,
                // MoveTimeout].
                if ((malfunction & MalfunctionCode.CannotFindMotorZero) != 0)
                {
                    result.Add(CriticalErrorCode.CannotFindMotorZero);
                }

                if ((malfunction & MalfunctionCode.EepromCorrupted) != 0)
                {
                    result.Add(CriticalErrorCode.EepromCorrupted);
                }

                if ((malfunction & MalfunctionCode.CmosMalfunction) != 0)
                {
                    result.Add(CriticalErrorCode.CmosMalfunction);
                }

                if ((malfunction & MalfunctionCode.TemperatureTooHigh) != 0)
                {
                    result.Add(CriticalErrorCode.TemperatureTooHigh);
                }

                if ((malfunction & MalfunctionCode.ProtectionViolation) != 0)
                {
                    result.Add(CriticalErrorCode.ProtectionViolation);
                }

                if ((malfunction & MalfunctionCode.UnsupportedError) != 0)
                {
                    result.Add(CriticalErrorCode.UnsupportedError);
                }

                if ((malfunction & MalfunctionCode.MoveError) != 0)
                {
                    result.Add(CriticalErrorCode.MoveError);
                }

                if ((malfunction & MalfunctionCode.MoveTimeout) != 0)
                {
                    result.Add(CriticalErrorCode.MoveTimeout);
                }

                if ((malfunction & MalfunctionCode.ProtectionProblem) != 0)
                {
                    result.Add(CriticalErrorCode.ProtectionProblem);
                }
            }

            // A new array is built on each call and holds only the codes matched above.
            return result.ToArray();
        }

        public static WarningCode[] ToWarningCodes(this MalfunctionCode malfunction)
        {
            var result = new List<WarningCode>();
            // This mirrors the critical check: without any WarningMask bit, no warning flag is
            // examined and the result is empty.
            if ((malfunction & MalfunctionCode.WarningMask) != 0)
            {
                if ((malfunction & MalfunctionCode.GetInfoError) != 0)
                {
                    result.Add(WarningCode.GetInfoError);
                }

                if ((malfunction & MalfunctionCode.SetMagnificationError) != 0)
                {
                    result.Add(WarningCode.SetMagnificationError);
                }
                if ((malfunction & MalfunctionCode.UvcMalfunction) != 0)
                {
                    result.Add(WarningCode.UvcMalfunction);
                }

                if ((malfunction & MalfunctionCode.EventsVideoProblem) != 0)
                {
                    result.Add(WarningCode.EventsVideoProblem);
                }

                if ((malfunction & MalfunctionCode.WarmUpTimeout) != 0)
                {
                    result.Add(WarningCode.WarmUpTimeout);
                }

                if ((malfunction & MalfunctionCode.WarmUpProblem) != 0)
                {
                    result.Add(WarningCode.WarmUpProblem);
                }

                if ((malfunction & MalfunctionCode.TemperatureTooLow) != 0)
                {
                    result.Add(WarningCode.TemperatureTooLow);
                }

                if ((malfunction & MalfunctionCode.LowBatteryWarning) != 0)
                {
                    result.Add(WarningCode.LowBatteryWarning);
                }

                if ((malfunction & MalfunctionCode.DualModeWarning) != 0)
                {
                    result.Add(WarningCode.DualModeWarning);
                }

                // The BatteryError flag is reported as WarningCode.BatteryWarning, so callers see
                // it among warnings rather than critical errors.
                if ((malfunction & MalfunctionCode.BatteryError) != 0)
                {
                    result.Add(WarningCode.BatteryWarning);
                }

                // PmicNotUpdated maps to the differently named PmicNotUpdatedWarning member.
                if ((malfunction & MalfunctionCode.PmicNotUpdated) != 0)
                {
                    result.Add(WarningCode.PmicNotUpdatedWarning);
                }
            }

            return result.ToArray();
        }
    }
}
