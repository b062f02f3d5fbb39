using System;
using System.Globalization;
using System.Linq;
using Ralsanex.Platform.GPS;

namespace Ralsanex.Platform.GPS.Service
{
    /// <summary>
    /// Contains NMEA 0183 helper methods to assist with parsing GPS NMEA messages
    /// into their corresponding object representations.
    /// </summary>
    internal class NMEA
    {
        /// <summary>
        /// Class to aggregate all fields of a Recommended Minimum Specific GPS/Transit Date
        /// into a single data structure.
        /// </summary>
        internal class RMCData
        {
            #region Construction Methods

            /// <summary>
            /// Default constructor
            /// </summary>
            public RMCData()
                : this(new Latitude(0), new Longitude(0), 0, 0, DateTime.MinValue, DateTime.Now)
            {
            }

            /// <summary>
            /// Construct with supplied values
            /// </summary>
            /// <param name="latitude"></param>
            /// <param name="longitude"></param>
            /// <param name="speed"></param>
            /// <param name="trackAngle"></param>
            /// <param name="satelliteTimeStamp"></param>
            public RMCData(Latitude latitude, Longitude longitude, double speed, double? trackAngle, DateTime satelliteTimeStamp)
                : this(latitude, longitude, speed, trackAngle, satelliteTimeStamp, DateTime.Now)
            {
            }

            /// <summary>
            /// Construct with supplied values
            /// </summary>
            /// <param name="latitude"></param>
            /// <param name="longitude"></param>
            /// <param name="speed"></param>
            /// <param name="trackAngle"></param>
            /// <param name="satelliteTimeStamp"></param>
            /// <param name="timeStamp"></param>
            public RMCData(Latitude latitude, Longitude longitude, double speed, double? trackAngle, DateTime satelliteTimeStamp, DateTime timeStamp)
            {
                Latitude = latitude;
                Longitude = longitude;
                Speed = speed;
                SatelliteTimeStamp = satelliteTimeStamp;
                // TimeStamp is local time from DateTime.Now when set by the shorter constructors,
                // while SatelliteTimeStamp is UTC from the sentence. Convert before comparing the
                // two.
                TimeStamp = timeStamp;
                // Null when the sentence gave no track or the speed was zero.
                this.TrackAngle = trackAngle;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Latitude
            /// </summary>
            public Latitude Latitude { get; set; }

            /// <summary>
            /// Longitude
            /// </summary>
            public Longitude Longitude { get; set; }

            /// <summary>
            /// Speed (km/h)
            /// </summary>
            public double Speed { get; set; }

            /// <summary>
            /// Track angle
            /// </summary>
            public double? TrackAngle { get; set; }

            /// <summary>
            /// UTC time
            /// </summary>
            public DateTime SatelliteTimeStamp { get; set; }

            /// <summary>
            /// Time created
            /// </summary>
            public DateTime TimeStamp { get; set; }

            #endregion
        }

        /// <summary>
        /// Class to aggregate all fields of a Global Fix Data into a single data
        /// structure.
        /// </summary>
        internal class GGAData
        {
            #region Construction Methods

            /// <summary>
            /// Default constructor
            /// </summary>
            public GGAData()
                : this(new Latitude(0), new Longitude(0), 0, Geocoordinate.FixQuality.Invalid, 0, DateTime.MinValue)
            {
            }

            /// <summary>
            /// Construct with supplied values
            /// </summary>
            /// <param name="latitude"></param>
            /// <param name="longitude"></param>
            /// <param name="altitude"></param>
            public GGAData(Latitude latitude, Longitude longitude, double altitude, Geocoordinate.FixQuality fixQuality, int numberOfSatellites, DateTime partialSatelliteTimeStamp)
                : this(latitude, longitude, altitude, fixQuality, numberOfSatellites, partialSatelliteTimeStamp, DateTime.Now)
            {
            }

            /// <summary>
            /// Construct with supplied values
            /// </summary>
            /// <param name="latitude"></param>
            /// <param name="longitude"></param>
            /// <param name="altitude"></param>
            /// <param name="partialSatelliteTimeStamp"></param>
            /// <param name="timeStamp"></param>
            public GGAData(Latitude latitude, Longitude longitude, double altitude, Geocoordinate.FixQuality fixQuality, int numberOfSatellites, DateTime partialSatelliteTimeStamp, DateTime timeStamp)
            {
                Latitude = latitude;
                Longitude = longitude;
                Altitude = altitude;
                FixQuality = fixQuality;
                NumberOfSatellites = numberOfSatellites;
                // GGA carries no date, so this holds only a time of day on 0001-01-01 UTC.
                // DateTime.MinValue means no time was parsed.
                PartialSatelliteTimeStamp = partialSatelliteTimeStamp;
                TimeStamp = timeStamp;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Latitude
            /// </summary>
            public Latitude Latitude { get; set;}

            /// <summary>
            /// Longitude
            /// </summary>
            public Longitude Longitude { get; set; }

            /// <summary>
            /// Antenna altitude (meters)
            /// </summary>
            public double Altitude { get; set; }

            /// <summary>
            /// UTC time
            /// </summary>
            public DateTime PartialSatelliteTimeStamp { get; set; }

            /// <summary>
            /// Time created
            /// </summary>
            public DateTime TimeStamp { get; set; }

            /// <summary>
            /// Quality of fix
            /// </summary>
            public Geocoordinate.FixQuality FixQuality { get; set; }

            /// <summary>
            /// Number of satellites being tracked.
            /// </summary>
            public int NumberOfSatellites { get; set; }
            #endregion
        }

        /// <summary>
        /// Determine if the GGA sentences has been received from the GPS device
        /// from the beginning of the Pump.
        /// </summary>
        private static bool ggaReceived = false;

        /// <summary>
        /// Determine if the RMC sentences has been received from the GPS device
        /// from the beginning of the Pump.
        /// </summary>
        private static bool rmcReceived = false;

        #region Public Static Properties

        /// <summary>
        /// Determines if the NMEA device has completed intializing and has 
        /// sent back to us its configuration.
        /// </summary>
        public static bool IsCompleted
        {
            // True only after one GGA and one RMC sentence have each decoded fully since start or
            // the last Reset. Both flags are static and shared by every caller.
            get { return ggaReceived && rmcReceived; }
        }

        /// <summary>
        /// Reset the variables to perform another initialization request.
        /// </summary>
        public static void Reset()
        {
            // Only clears the flags; later successful decodes set them again.
            ggaReceived = false;
            rmcReceived = false;
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Indicates if the specified sentence is a NMEA valid sentence. This performs
        /// a basic check, but not a full verify of the format.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool IsNMEA(string data)
        {
            // Checks only the shape: a leading '$', and the first '*' exactly three characters
            // from the end, which leaves two for the checksum. '$GPGGA,...*5E' passes. The same
            // text with a trailing CR/LF, or with a one-digit checksum, fails, so line endings
            // must be trimmed first.
            bool ret = false;

            if (data != null)
            {
                // Must start with the $ character and end with a valid checksum format
                if (data.StartsWith("$") && data.IndexOf('*') == (data.Length - 3))
                    ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Verify the checksum of an NMEA sentence
        /// </summary>
        public static bool ValidateChecksum(string data)
        {
            // The checksum is the XOR of every character between '$' and the first '*', both
            // excluded. Example: body 'AB' gives 0x41 ^ 0x42 = 0x03, so '$AB*03' is valid.
            // NumberStyles.HexNumber allows surrounding white space, so '*03\r\n' still parses
            // here. A hex value above FF does not fit a byte and fails. Null, or text without a
            // leading '$', gives false.
            bool valid = false;

            // Must not be null and be surrounded by the start of the Sentence
            // identifier, and the checksum field demarcation.
            if (data != null && data.StartsWith("$"))
            {
                // Parse out the checksum field first. The value is in Hex format.
                string checksumText = data.Substring(data.IndexOf('*') + 1);
                string body = string.Empty;
                // With no '*', IndexOf gives -1 and the check below fails, so the sentence is
                // invalid.
                int index = data.IndexOf('*');

                // There should be some data in between
                if (index > 1)
                {
                    // Advance by one from the beginning because only the data
                    // that comes after 
                    body = data.Substring(1, index - 1);
                    // Each char is cut to its low 8 bits; NMEA text is ASCII, so nothing is lost.
                    byte checksum = 0;

                    // Try to convert the checksum to a byte - if not then the
                    // checksum is invalid.
                    if (byte.TryParse(checksumText, NumberStyles.HexNumber, null, out checksum))
                    {
                        // calculate checksum by XORing all of the values
                        byte value = (byte)body[0];

                        for (int i = 1; i < body.Length; i++)
                        {
                            value ^= (byte)body[i];
                        }

                        // The checksum is calculated from the body, and it
                        // should now match the value we computed on the sentence
                        // which is a checksum in hexidecimal format.
                        if (value == checksum)
                            valid = true;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Decode an NMEA sentence into its appropriate object representation. The
        /// return type is object because different real GPS devices have different
        /// formats and sentences that they will return, however at minimum GGA and RMC
        /// sentences are decoded.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static object DecodeNMEASentence(string data)
        {
            // The prefix match ignores case, but each decoder then requires the tag exactly as
            // 'GPGGA' or 'GPRMC', so lower-case sentences still return null. Other talker prefixes
            // and other sentence types also return null. Callers test the type of the returned
            // object.
            if (data != null && data.ToUpper().StartsWith("$GPGGA"))
            {
                return DecodeGGASentence(data);
            }
            else if (data != null && data.ToUpper().StartsWith("$GPRMC"))
            {
                return DecodeRMCSentence(data);
            }
            else
                return null;
        }
#endregion

        #region Private Static Methods

        /// <summary>
        /// Decode a single $GPGGA sentence that contains the global positioning
        /// system fix data.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static GGAData DecodeGGASentence(string data)
        {
            // Parse this format:
            //$GPGGA,051400.183,4312.9279,N,07651.5883,W,1,04,2.5,104.5,M,-35,M,,0000*5E

            //Id GPGGA Global Positioning System Fix Data
            //UTC of Position 051400.183
            //Latitude 4312.9279, N
            //Longitude 07651.5883, W
            //GPS quality indicator (0=Invalid; 1=Fix w/SPS; 2=Fix w/DGPS; 3=PPS Fix; 4=Real Time Kinematic; 5=Float RTK;6=Dead reckoning)	1
            //Number of satellites in use	04
            //Horizontal Dilution of Precision (HDOP)	2.5
            //Antenna altitude, meters, re mean-sea-level (geoid)	104.5, M
            //Geoidal seperation, meters	-35, M
            //Age of Differential GPS data record, Type 1 or Type 9
            //Reference station ID, range 0000 to 4095	0000
            //CKSUM data, 2-digit checksum, hex	*5E

            // Verify the checksum first
            if (!NMEA.ValidateChecksum(data))
                return null;

            // Find the start position of the checksum
            string body = string.Empty;
            // ValidateChecksum has already passed, so a '*' is present here.
            int index = data.IndexOf('*');

            // There should be some data in between
            if (index > 0)
            {
                // Advance by one from the beginning because only the data
                // that comes after
                body = data.Substring(1, index - 1);
            }

            if (string.IsNullOrEmpty(body))
                return null;

            // These defaults stay when optional fields are missing or unparsable.
            // DateTime.MinValue stands for no time.
            DateTime timeStampText = DateTime.MinValue;
            Latitude latitude = null;
            Longitude longitude = null;
            Geocoordinate.FixQuality fixQuality = Geocoordinate.FixQuality.Invalid;
            int satellitesInView = 0;
            double altitude = 0;

            // In the sample above, fields[0] is 'GPGGA', [1] the time, [2..5] latitude and
            // longitude with their hemispheres, [6] the quality '1', [7] the satellites '04', [9]
            // the altitude '104.5' and [10] its unit 'M'. If any of fields 0 to 6 is empty,
            // everything keeps its default and null is returned.
            string[] fields = body.Split(',');

            // If there are fewer than 7 entries then we don't have
            // enough to even use, ensure the strings are not null or empty either.
            if (fields.Length >= 7
                && fields[0].Length > 0
                && fields[1].Length > 0
                && fields[2].Length > 0
                && fields[3].Length > 0
                && fields[4].Length > 0
                && fields[5].Length > 0
                && fields[6].Length > 0)
            {
                // Verify the first entry is really for the GPGGA tag
                if (fields[0] != "GPGGA")
                    return null;

                // Extract the NMEA fields (errors handed by defaults or enclosing exception handling
                timeStampText = DecodeNMEATime(fields[1]);
                // 'as' gives null when the hemisphere letter belongs to the other axis, e.g. 'E'
                // in the latitude slot, and that rejects the sentence.
                latitude = DecodeNMEACoordinate(fields[2], fields[3]) as Latitude;
                longitude = DecodeNMEACoordinate(fields[4], fields[5]) as Longitude;

                // Only a single digit is read. Multi-digit text leaves the quality Invalid, a
                // failed parse leaves 0, and values above 8 become Invalid.
                if (fields[6].Length == 1)
                {
                    ushort fixId = 0;
                    ushort.TryParse(fields[6], out fixId);

                    // Check to ensure the specified value is actually of our enumeration valid
                    // range - otherwise we'll just default to invalid.
                    if (fixId >=0 && fixId <= 8)
                        fixQuality = (Geocoordinate.FixQuality)fixId;
                    else
                        fixQuality = Geocoordinate.FixQuality.Invalid;
                }
                // The satellite count is optional; a missing or unparsable count leaves 0.
                // Altitude is kept only when the unit field is 'M'; any other unit leaves 0.
                if (fields.Length >= 8 && fields[7].Length > 0)
                    int.TryParse(fields[7], out satellitesInView);

                // The remaining fields past the altitude are not used.
                if (fields.Length >= 11 && fields[9].Length > 0 && fields[10].Length > 0)
                {
                    // Altitude must be specified in meters(fields[10] == 'M'), we aren't going
                    // to convert units for them
                    if (fields[10].ToUpper() == "M")
                        double.TryParse(fields[9], NumberStyles.Float, CultureInfo.InvariantCulture, out altitude);
                }
            }

            // A result needs a quality other than Invalid and both coordinates; a missing or bad
            // time does not reject it. ggaReceived is set only here.
            if (fixQuality != Geocoordinate.FixQuality.Invalid && latitude != null && longitude != null)
            {
                ggaReceived = true;

                return new GGAData(latitude, longitude, altitude, 
                    fixQuality, satellitesInView, timeStampText);
            }

            return null;
        }

        /// <summary>
        /// Recommended minimum specific GPS/Transit data - contains information
        /// about the position of the user
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static RMCData DecodeRMCSentence(string data)
        {
            // Type	Name	Description
            //1			UTC of position fix
            //2 status	A = Valid, V = Warning
            //3 latitude		Current Latitude
            //4 latitude N or S	north or south
            //5 longitude		Current Longitude
            //6 longitude E or W	Easy or West
            //7 speedInKilometriesPerHour		Speed over ground in knots
            //8 track		Track angle in degrees True
            //9 date		Date
            //10 magnetic deviation		Magnetic Deviation
            //11 magnetic east or west	Magnetic East or West
            //12 checksum		Checksum

            // Verify the checksum first
            if (!NMEA.ValidateChecksum(data))
                return null;

            // Find the start position of the checksum
            string body = string.Empty;
            int index = data.IndexOf('*');

            // There should be some data in between
            if (index > 0)
            {
                // Advance by one from the beginning because only the data
                // that comes after
                body = data.Substring(1, index - 1);
            }

            if (string.IsNullOrEmpty(body))
                return null;

            // As in GGA, these defaults stay when optional fields are missing or unparsable.
            DateTime timeStampText = DateTime.MinValue;
            Latitude latitude = null;
            Longitude longitude = null;
            Geocoordinate.FixQuality fixQuality = Geocoordinate.FixQuality.Invalid;
            double? trackAngle = null;
            double speed = 0;
            DateTime  satelliteTimeStamp = DateTime.MinValue;
            bool hasSatelliteTime = false;

            // Fields 0 to 7 and field 9 must be non-empty; only the track at [8] may be empty.
            // With fewer than 10 fields, or an empty required field, null is returned.
            string[] fields = body.Split(',');

            // If there are fewer than 10 entries then we don't have
            // enough to even use, ensure the strings are not null or empty either.
            if (fields.Length >= 10
                && fields[0].Length > 0
                && fields[1].Length > 0
                && fields[2].Length > 0
                && fields[3].Length > 0
                && fields[4].Length > 0
                && fields[5].Length > 0
                && fields[6].Length > 0
                && fields[7].Length > 0
                && fields[9].Length > 0)
            {
                // Verify the first entry is really for the GPRMC tag
                if (fields[0] != "GPRMC")
                    return null;

                // Extract the NMEA fields (errors handed by defaults or enclosing exception handling
                timeStampText = DecodeNMEATime(fields[1]);
                // Status 'A' marks a valid fix. 'V' or any other value leaves the quality Invalid,
                // and the sentence is rejected below.
                if (fields[2].Length == 1 && fields[2].ToUpper() == "A")
                    fixQuality = Geocoordinate.FixQuality.GPS_FIX;
                latitude = DecodeNMEACoordinate(fields[3], fields[4]) as Latitude;
                longitude = DecodeNMEACoordinate(fields[5], fields[6]) as Longitude;
                double knots = 0;
                double.TryParse(fields[7], NumberStyles.Float, CultureInfo.InvariantCulture, out knots);
                // Speed arrives in knots and is stored in km/h, with 1 knot = 1.852 km/h, so
                // '10.0' gives 18.52. A failed parse gives 0.
                speed = knots * 1.852;
                // The track is kept only while moving; at zero speed it stays null.
                if (speed != 0 && fields[8].Length > 0)
                {
                    double temp;
                    if (double.TryParse(fields[8], NumberStyles.Float, CultureInfo.InvariantCulture, out temp))
                        trackAngle = temp;
                }

                // Parse out the date in ddmmyy format
                if (fields[9].Length == 6)
                {
                    // The date is ddmmyy, and the year is always taken as 2000 + yy. A date is
                    // combined only when the time decoded.
                    ushort month = 0;
                    ushort day = 0;
                    ushort year = 0;
                    ushort.TryParse(fields[9].Substring(0, 2), out day);
                    ushort.TryParse(fields[9].Substring(2, 2), out month);
                    ushort.TryParse(fields[9].Substring(4), out year);

                    // Use DateTime.MinValue as our test if we are able to define the
                    // time of the satellite.
                    if (timeStampText != DateTime.MinValue)
                    {
                        // The DateTime constructor throws for out-of-range parts such as month 13
                        // or day 0. The catch leaves hasSatelliteTime false, so the sentence
                        // returns null. Fractional seconds are not carried over.
                        try
                        {
                            satelliteTimeStamp = new DateTime(year + 2000, month, day,
                                timeStampText.Hour, timeStampText.Minute, timeStampText.Second,
                                DateTimeKind.Utc);

                            // Was successfully parsed into satellite time
                            hasSatelliteTime = true;
                        }
                        catch (Exception)
                        {
                            // Not handled, we will handle this case and return null
                        }
                    }
                }
            }

            // A result needs status 'A', both coordinates and a full UTC date and time.
            // rmcReceived is set only here.
            if (fixQuality != Geocoordinate.FixQuality.Invalid && latitude != null && longitude != null)
            {
                if (hasSatelliteTime)
                {
                    rmcReceived = true;

                    return new RMCData(latitude, longitude, speed, trackAngle,
                        satelliteTimeStamp);
                }
            }

            return null;
        }


        /// <summary>
        /// Decode an NMEA time of day - e.g., hours, minutes, seconds
        /// format as a DateTime
        /// <remarks>
        /// Not all that much we are interested in is parsed here such as the decimal
        /// seconds.
        /// </remarks>
        /// </summary>
        /// <param name="timeText"></param>
        /// <returns></returns>
        private static DateTime DecodeNMEATime(string timeText)
        {
            // Reads hhmmss and ignores anything after it, so '051400.183' gives 05:14:00 UTC on
            // 0001-01-01. Fewer than six characters, or an out-of-range part, leaves
            // DateTime.MinValue. A non-numeric pair parses as 0.
            DateTime ret = DateTime.MinValue;

            if (timeText != null && timeText.Length >= 6)
            {
                ushort hour = 0;
                ushort minute = 0;
                ushort second = 0;
                ushort.TryParse(timeText.Substring(0, 2), out hour);
                ushort.TryParse(timeText.Substring(2, 2), out minute);
                ushort.TryParse(timeText.Substring(4, 2), out second);
                
                // Ensure a valid time was parsed in, clock hours have a limit of 24,
                // minutes have a limit of 60.
                if (hour < 24 && minute < 60 && second < 60)
                {
                    // Assume the time is current GMT
                    ret = new DateTime(1, 1, 1, hour, minute, second, DateTimeKind.Utc);
                }
            }
            return ret;
        }

        /// <summary>
        /// Decode a NMEA format coordinate into a Latitude or Longitude object.
        /// </summary>
        /// <param name="coordinate"></param>
        /// <param name="hemisphere"></param>
        /// <returns></returns>
        private static object DecodeNMEACoordinate(string coordinate, string hemisphere)
        {
            // Default to invalid hemisphere (0 = latitude, 1 = longitude)
            int? indicator = null;

            // Sign of the coordinate
            int multiplier = 0;

            // The data must be of the proper format,
            // N = north,  latitude
            // S = south,  latitude
            // E = east,  longitude
            // W = west,  longitude
            switch (hemisphere == null ? null : hemisphere.ToUpper())
            {
                // Indicator 0 means latitude. The indicator also sets the degree width used below,
                // 2 + indicator digits.
                case "N":
                    indicator = 0;
                    multiplier = 1;
                    break;
                case "S":
                    indicator = 0;
                    multiplier = -1;
                    break;
                case "E":
                    indicator = 1;
                    multiplier = 1;
                    break;
                // West and south negate the value.
                case "W":
                    indicator = 1;
                    multiplier = -1;
                    break;
                // Any other letter, or null, leaves the indicator null, and the method returns
                // null below without using the multiplier.
                default:
                    break;
            }

            // If the hemisphere is invalid or we have no data then return invalid
            if (!indicator.HasValue || coordinate == null)
                return null;

            // Extract the degrees - e.g., The hours,    +/- (4 123.1254) 4
            ushort degrees = 0;
            // Extract the minutes - e.g, The minutes    +/- (4 123.1254) 123.1254
            double minutes = 0;

            // For latitude there are only two digits in the degrees, whereas
            // longitude has three, we must account for this and not eat into
            // the two digits for minutes. We can do this by simple comparison
            // with the length
            if (coordinate.Length > (2 + indicator.Value))
            {
                // Parse out the degrees - two digits for latitude,
                // three digits for longitude
                ushort.TryParse(coordinate.Substring(0, (2 + indicator.Value)), out degrees);

                // Parse out the minutes that follow the degrees
                double.TryParse(coordinate.Substring((2 + indicator.Value)), NumberStyles.Float, CultureInfo.InvariantCulture, out minutes);

                // Check to be sure the minutes are within range.
                // Latitude can have only up to 90 degrees
                // Longitude can have only up to 180 degrees
                if (minutes < 0.0 || minutes >= 60.0 || degrees > (90 * indicator + 90))
                    return null;
            }
            else
                return null;

            // '4312.9279' with 'N' gives Latitude(43, 12.9279). '07651.5883' with 'W' gives
            // Longitude(-76, -51.5883); the sign is applied to both degrees and minutes. The
            // degree limit 90 * indicator + 90 is 90 for latitude and 180 for longitude, and
            // minutes must lie in [0, 60).
            if (indicator == 0)
                return new Latitude(degrees * multiplier, minutes * multiplier);
            else
                return new Longitude(degrees * multiplier, minutes * multiplier);
        }
#endregion
    }
}
