/*
 * Decides whether a set of received statistics shows no positive counters, through an extension
 * method on IDbEpmsStatisticRx. The counters are looked at only when the object's own State is
 * ObjectState.Readonly. Twelve counters are then checked in a fixed order, and the scan fails on
 * the first one whose DataState passes the private IsEditableOrReadOnly helper and whose Value is
 * above zero.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public static class ProtocolUtil
    {
        #region Methods

        /// <summary>
        /// The order of the twelve checks only decides which counter ends the scan, not the result.
        /// epmsStatsRx.State is read at once, so a null receiver throws NullReferenceException even
        /// though the method is called with extension syntax.
        /// </summary>
        public static bool IsPmErrorFree(this IDbEpmsStatisticRx epmsStatsRx)
        {
            //only valid if running
            if (ObjectState.Readonly != epmsStatsRx.State)
            {
                // Any object state other than Readonly returns true at once, so an object in any
                // other state counts as error-free without any counter being read.
                return true;
            }
            // A counter whose DataState is neither Editable nor Readonly is skipped whatever its
            // Value is. For example, As Editable with Value 0, Bbe in some other state with Value
            // 5, and every other usable counter at 0 still gives true.
            if (IsEditableOrReadOnly(epmsStatsRx.As.State) && epmsStatsRx.As.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Bbe.State) && epmsStatsRx.Bbe.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Bber.State) && epmsStatsRx.Bber.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Dm.State) && epmsStatsRx.Dm.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Ec.State) && epmsStatsRx.Ec.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Es.State) && epmsStatsRx.Es.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Esr.State) && epmsStatsRx.Esr.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Sep.State) && epmsStatsRx.Sep.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Sepi.State) && epmsStatsRx.Sepi.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Ses.State) && epmsStatsRx.Ses.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Sesr.State) && epmsStatsRx.Sesr.Value > 0)
            {
                return false;
            }
            if (IsEditableOrReadOnly(epmsStatsRx.Uas.State) && epmsStatsRx.Uas.Value > 0)
            {
                return false;
            }
            // This is reached only when each of the twelve counters was either skipped for its
            // state or had a Value of zero or less.
            return true; //all statistics passed
        }



        #endregion


        #region Private methods
        /// <summary>
        /// Only DataState.Editable and DataState.Readonly make a counter count. Every other state
        /// makes IsPmErrorFree ignore that counter.
        /// </summary>
        private static bool IsEditableOrReadOnly(DataState state)
        {
            if (state == DataState.Editable || state == DataState.Readonly)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
