/*
 * Lists the layouts a time duration can be formatted in.
 */
using System.ComponentModel;
namespace Ralsanex.Protocol.Application.ModelServices
{
	public enum TimeDurationFormat
	{
        DaysHoursMinutesSeconds,
        HoursMinutesSeconds,
        MinutesSeconds,
        HoursMinutes,
        /// <summary>
        /// Browsable(false) hides these two combined formats from designer property grids.
        /// </summary>
        [Browsable(false)]
        DaysHoursMinutesSecondsOrHoursMinutesSeconds,
        [Browsable(false)]
        DaysHoursMinutesOrHoursMinutesSeconds
	}
}
