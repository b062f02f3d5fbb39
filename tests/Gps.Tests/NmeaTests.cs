using System;
using System.Reflection;
using Ralsanex.Platform.GPS;
using Ralsanex.Platform.GPS.Service;
using Xunit;

namespace Gps.Tests
{
    /// <summary>
    /// The service's NMEA decoding (its internal NMEA class), as its monitoring loop calls it.
    /// </summary>
    public class NmeaTests
    {
        static object Decode(string sentence)
        {
            Type nmea = typeof(ServiceLogic).Assembly.GetType("Ralsanex.Platform.GPS.Service.NMEA");
            return nmea.GetMethod("DecodeNMEASentence").Invoke(null, new object[] { sentence });
        }

        static T Field<T>(object data, string name)
        {
            return (T)data.GetType().GetProperty(name).GetValue(data);
        }

        [Fact]
        public void GgaGivesThePositionAltitudeFixQualityAndSatellites()
        {
            object gga = Decode("$GPGGA,153000.00,4648.5100,N,07113.2000,W,2,08,0.9,75.0,M,-31.2,M,,*68");

            Assert.Equal("GGAData", gga.GetType().Name);
            Assert.Equal(46 + 48.51 / 60, Field<Latitude>(gga, "Latitude").TotalDegrees, 9);
            Assert.Equal(-(71 + 13.2 / 60), Field<Longitude>(gga, "Longitude").TotalDegrees, 9);
            Assert.Equal(75.0, Field<double>(gga, "Altitude"));
            Assert.Equal(Geocoordinate.FixQuality.DPGS_FIX, Field<Geocoordinate.FixQuality>(gga, "FixQuality"));
            Assert.Equal(8, Field<int>(gga, "NumberOfSatellites"));
        }

        [Fact]
        public void RmcGivesTheSpeedInKmhTheTrackAndTheUtcDateAndTime()
        {
            object rmc = Decode("$GPRMC,153000.00,A,4648.5100,S,07113.2000,E,10.0,45.0,120324,,,A*4E");

            Assert.Equal("RMCData", rmc.GetType().Name);
            Assert.Equal(-(46 + 48.51 / 60), Field<Latitude>(rmc, "Latitude").TotalDegrees, 9);
            Assert.Equal(71 + 13.2 / 60, Field<Longitude>(rmc, "Longitude").TotalDegrees, 9);
            Assert.Equal(18.52, Field<double>(rmc, "Speed"), 9);
            Assert.Equal(45.0, Field<double?>(rmc, "TrackAngle"));
            Assert.Equal(new DateTime(2024, 3, 12, 15, 30, 0, DateTimeKind.Utc), Field<DateTime>(rmc, "SatelliteTimeStamp"));
        }

        [Theory]
        [InlineData("$GPGGA,153000.00,4648.5100,N,07113.2000,W,1,08,0.9,75.0,M,-31.2,M,,*6C")] // bad checksum (6B)
        [InlineData("$GPGGA,153000.00,4648.5100,N,07113.2000,W,0,00,0.9,75.0,M,-31.2,M,,*62")] // no fix
        [InlineData("$GPRMC,153000.00,V,4648.5100,N,07113.2000,W,10.0,45.0,120324,,,A*56")]   // receiver warning
        [InlineData("$GPRMC,153000.00,A,4648.5100,N,07113.2000,W,10.0,45.0,321324,,,A*42")]   // no such date
        public void ASentenceWithoutAValidFixIsRejected(string sentence)
        {
            Assert.Null(Decode(sentence));
        }
    }
}
