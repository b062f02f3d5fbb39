namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// Class to manage test timer controls (start, duration. stop time) and save to and get from sui.
    /// </summary>
    public class TestTimerConversion
    {        
        /// <summary>
        /// Test duration enum, value corresponds to timer value, in seconds
        /// </summary>
        public enum TestTimerDuration
        {
            /// <summary>
            /// 15 minutes duration
            /// </summary>
            FifteenMinutes = 900,
            /// <summary>
            /// 1 hour duration
            /// </summary>
            OneHour = 3600,
            /// <summary>
            /// 2 hours duration
            /// </summary>
            TwoHours = 7200,
            /// <summary>
            /// 24 hours duration
            /// </summary>
            TwentyFourHours = 86400,
            /// <summary>
            /// 48 hours duration
            /// </summary>
            FourtyEightHours = 48 * 3600,
            /// <summary>
            /// 72 hours duration
            /// </summary>
            SeventyTwoHours = 72 * 3600,
            /// <summary>
            /// 1 week duration
            /// </summary>
            SevenDays = 7 * 24 * 3600,
            /// <summary>
            /// User defined duration
            /// </summary>
            UserDefined = -1,
        }
        /// <summary>
        /// Number of seconds contains in one minute
        /// </summary>
        public const int NumberOfSecondsPerMinute = 60;
        /// <summary>
        /// Number of seconds contains in one hour
        /// </summary>
        public const int NumberOfSecondsPerHour = NumberOfSecondsPerMinute * 60;
        /// <summary>
        /// Number of seconds contains in one day
        /// </summary>
        public const int NumberOfSecondsPerDay = NumberOfSecondsPerHour * 24;
        /// <summary>
        /// User definded default test duration
        /// </summary>
        public const int userDurationDefault = 900;

        /// <summary>
        /// Converts user define string to seconds
        /// </summary>
        public static int GetSecondsFromUserDefinedDuration(string userDefinedString)
        {
            // Split treats each character of this string as its own separator, so "2d:03:04:05"
            // splits into "2", "", "03", "04", "05", and the empty part is why index 1 is skipped.
            string delimiter = "d:";
            string[] durations = null;
            int nbSec = 0;
            // An empty string returns 0 seconds, and so does any text that splits into fewer than
            // five parts; a null string throws before this check.
            if (userDefinedString.Length != 0)
            {
                durations = userDefinedString.Split(delimiter.ToCharArray());

                if (durations.Length >= 5)
                {
                    // For example, "2d:03:04:05" gives 2*86400 + 3*3600 + 4*60 + 5 = 183845
                    // seconds. Parts that are not numeric make Convert throw, and a large day
                    // count can overflow int.
                    nbSec += System.Convert.ToInt32(durations[0]) * TestTimerConversion.NumberOfSecondsPerDay;
                    nbSec += System.Convert.ToInt32(durations[2]) * TestTimerConversion.NumberOfSecondsPerHour;
                    nbSec += System.Convert.ToInt32(durations[3]) * TestTimerConversion.NumberOfSecondsPerMinute;
                    nbSec += System.Convert.ToInt32(durations[4]);
                }
            }
            return nbSec;
        }

        /// <summary>
        /// Converts seconds to day, hour, min, sec string
        /// </summary>
        public static string ConvertSecondToDayHourMinSec(int nbSec)
        {
            // TimeSpan.ToString writes "d.hh:mm:ss" when there are days and "hh:mm:ss" when there
            // are none; for example 90061 seconds becomes "1.01:01:01".
            System.TimeSpan tsTime = new System.TimeSpan(0, 0, 0, nbSec);
            string time = tsTime.ToString();

            // With two or more day digits the text is already at least 11 characters long, so
            // replacing the dot is enough, for example "12.00:00:00" becomes "12d:00:00:00".
            if (time.Length >= 11) // more than 9 days
            {
                time = time.Replace(".", "d:");//adding the days label
            }
            else if (time.Length == 10) // more than 1 day
            {
                // With one day digit a leading zero is added, so "1.01:01:01" becomes
                // "01d:01:01:01".
                time = "0" + time.Replace(".", "d:");//adding the days label
            }
            else//add a 0 in addition to the days label
            {
                // Durations under a day have no dot, so a zero day field is added in front, for
                // example 900 seconds becomes "00d:00:15:00". A negative number of seconds makes
                // ToString start with "-", which changes these lengths.
                time = "00d:" + time;
            }
            return time;
        }
    }
}
