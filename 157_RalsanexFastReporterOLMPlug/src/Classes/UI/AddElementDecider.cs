using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Umm;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    /// <summary>
    ///     Decide on techniques how to add new element
    /// </summary>
    internal static class AddElementDecider
    {
        /// <summary>
        ///     Get element position to add element
        ///     For BiDir with BA need to revert
        /// </summary>
        /// <param name="measurement">measurement</param>
        /// <param name="actualPosition">current cursor position</param>
        /// <param name="targetMultiMeasurement">combined measurement </param>
        /// <returns>real position</returns>
        internal static double GetElementPositionToAdd(IMeasure measurement, double actualPosition, ITargtetMultiMeasurement targetMultiMeasurement)
        {
            // The cursor value arrives in the application's display distance unit; it is converted
            // first to meters, the unit of LinkLength, which the mirroring below subtracts it from,
            // and of the element positions the result is stored in.
            var positionInKilometres = Convert.ToUnit(actualPosition, ServiceRepository.ApplicationSetting.DistanceUnit, Kernos.Unit.m);
            bool baLinkElementReverted = false, allLinkElementReverted = false;
            // With no combined measurement both flags stay false, so no mirroring happens.
            if (targetMultiMeasurement != null)
            {
                baLinkElementReverted = targetMultiMeasurement.BALinkElementReverted;
                allLinkElementReverted = targetMultiMeasurement.AllLinkElementReverted;
            }
            // Anything that is not an OlmMeasurement keeps the converted position unchanged.
            var olmMeasurement = measurement as OlmMeasurement;
            if (olmMeasurement != null)
            {
                // && binds tighter than ||, so this reads (reverse direction and BA elements
                // reverted) or all elements reverted. With all elements reverted the direction is
                // ignored.
                if ((olmMeasurement.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.BToA) && baLinkElementReverted ||
                    allLinkElementReverted)
                {
                    // Mirrors the position about the link end. Example: link length 10 km, cursor
                    // at 3 km, stored position 7 km.
                    positionInKilometres = olmMeasurement.LinkLength - positionInKilometres;
                }
            }

            return positionInKilometres;
        }

        /// <summary>
        /// Get element position to the add element. The given element's position is taken as the current position
        /// For BiDir with BA need to revert
        /// </summary>
        /// <param name="measurement">measurement</param>
        /// <param name="baseLinkElement">base link element</param>
        /// <param name="targetMultiMeasurement">combined measurement</param>
        /// <returns>real position</returns>
        internal static double GetElementPositionToAdd(IMeasure measurement, Olm.BaseLinkElement baseLinkElement, ITargtetMultiMeasurement targetMultiMeasurement)
        {
            // The element position is used as stored, with no unit conversion, unlike the cursor
            // overload.
            double positionInKilometres = baseLinkElement.Position;
            bool baLinkElementReverted = false, allLinkElementReverted = false;
            if (targetMultiMeasurement != null)
            {
                baLinkElementReverted = targetMultiMeasurement.BALinkElementReverted;
                allLinkElementReverted = targetMultiMeasurement.AllLinkElementReverted;
            }

            var measurementOlm = measurement as Olm.OlmMeasurement;
            if (measurementOlm == null)
            {
                // Non-OLM measurements return the element position without any reversal.
                return positionInKilometres;
            }

            if (((measurementOlm.TestMetadata.FiberInformation.LocationsDirection == LocationsDirection.BToA) && baLinkElementReverted) ||
                allLinkElementReverted)
            {
                // Reversal goes through GetRevertedLinkElementPosition rather than a plain
                // subtraction, so element-specific handling stays in one place.
                positionInKilometres = BidirectionalLinkAnalysis.GetRevertedLinkElementPosition(baseLinkElement, measurementOlm.LinkLength);
            }
            else
            {
                // This branch only runs when AllLinkElementReverted is false, because a true value
                // already takes the branch above; it never changes the result.
                if (targetMultiMeasurement != null && targetMultiMeasurement.AllLinkElementReverted)
                {
                    positionInKilometres = BidirectionalLinkAnalysis.GetRevertedLinkElementPosition(baseLinkElement, measurementOlm.LinkLength);
                }
            }

            return positionInKilometres;
        }

        /// <summary>
        /// Check if measurement is BA with reverted BA Link elements
        /// </summary>
        /// <param name="measurement">measurement</param>
        /// <param name="targetMultiMeasurement">combined measurement</param>
        /// <returns>true if BA and reverted BA</returns>
        internal static bool IsBAReverted(IMeasure measurement, ITargtetMultiMeasurement targetMultiMeasurement)
        {
            // Uses the same condition as the position methods, so callers can tell beforehand
            // whether positions will be mirrored.
            var retVal = false;

            bool baLinkElementReverted = false, allLinkElementReverted = false;
            if (targetMultiMeasurement != null)
            {
                baLinkElementReverted = targetMultiMeasurement.BALinkElementReverted;
                allLinkElementReverted = targetMultiMeasurement.AllLinkElementReverted;
            }

            var measurementOlm = measurement as OlmMeasurement;
            if (measurementOlm != null)
            {
                // Null-conditional access lets a measurement without test metadata count as not
                // reverse; AllLinkElementReverted alone can still make the result true.
                if (measurementOlm.TestMetadata?.FiberInformation?.LocationsDirection == LocationsDirection.BToA &&
                    baLinkElementReverted ||
                    allLinkElementReverted)
                {
                    retVal = true;
                }
            }

            return retVal;
        }

        /// <summary>
        ///     Check if add after element is allowed
        /// </summary>
        /// <param name="addSubElementBeforeAfter">before, after</param>
        /// <param name="measurementDirection">measurement direction</param>
        /// <param name="revertBaElements">revert ba elements</param>
        /// <returns>true if allowed</returns>
        internal static bool CheckIfAddAfterIsAllowed(AddSubElementBeforAfter addSubElementBeforeAfter, LocationsDirection measurementDirection, bool revertBaElements)
        {
            var addElementIsAllowed = false;

            // In a reverse measurement with reverted BA elements the display order is flipped, so
            // a requested Before maps to After in measurement order.
            if (measurementDirection == LocationsDirection.BToA)
            {
                if (revertBaElements)
                {
                    if (addSubElementBeforeAfter == AddSubElementBeforAfter.Before)
                    {
                        addElementIsAllowed = true;
                    }
                }
                else
                {
                    if (addSubElementBeforeAfter == AddSubElementBeforAfter.After)
                    {
                        addElementIsAllowed = true;
                    }
                }
            }
            else
            {
                // Forward direction, and reverse without reverted elements, keep the requested
                // side as is.
                if (addSubElementBeforeAfter == AddSubElementBeforAfter.After)
                {
                    addElementIsAllowed = true;
                }
            }

            return addElementIsAllowed;
        }

        /// <summary>
        ///     Check if add before element is allowed
        /// </summary>
        /// <param name="addSubElementBeforeAfter">before, after</param>
        /// <param name="measurementDirection">measurement direction</param>
        /// <param name="revertBaElements">revert ba elements</param>
        /// <returns>true if allowed</returns>
        internal static bool CheckIfAddBeforeIsAllowed(AddSubElementBeforAfter addSubElementBeforeAfter, LocationsDirection measurementDirection, bool revertBaElements)
        {
            var addElementIsAllowed = false;

            // Mirror of CheckIfAddAfterIsAllowed: the two methods never both return true for the
            // same arguments.
            if (measurementDirection == LocationsDirection.BToA)
            {
                if (revertBaElements)
                {
                    if (addSubElementBeforeAfter == AddSubElementBeforAfter.After)
                    {
                        addElementIsAllowed = true;
                    }
                }
                else
                {
                    if (addSubElementBeforeAfter == AddSubElementBeforAfter.Before)
                    {
                        addElementIsAllowed = true;
                    }
                }
            }
            else
            {
                if (addSubElementBeforeAfter == AddSubElementBeforAfter.Before)
                {
                    addElementIsAllowed = true;
                }
            }

            return addElementIsAllowed;
        }
    }
}
