using System;
using System.Collections.Generic;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.SignalProcessing
{
    /// <summary>
    /// Class that is used to indicates the cladding properties of a ROI.
    /// </summary>
    public class CladdingProperties
    {
        protected int centerConnX;
        protected int centerConnY;
        protected int radiusConn;
        protected double micrometerPerPixel;
        protected int distSquaredZoneAB;
        protected int distSquaredZoneD;
        protected List<Int32> distSquaredByZone;

        /// <summary>
        /// Get the X coordinate of the center of the cladding.
        /// </summary>
        public int CenterConnX
        {
            get { return centerConnX; }
            set { centerConnX = value; }
        }
        
        /// <summary>
        /// Get the Y coordinate of the center of the cladding.
        /// </summary>
        public int CenterConnY
        {
            get { return centerConnY; }
            set { centerConnY = value; }
        }
        
        /// <summary>
        /// Get the radius of the cladding.
        /// </summary>
        public int RadiusConn
        {
            get { return radiusConn; }
            set { radiusConn = value; }
        }
        
        /// <summary>
        /// Get a public property that indicates how many micrometers correspond to one pixel.
        /// </summary>
        public double MicrometerPerPixel
        {
            get { return micrometerPerPixel; }
            set { micrometerPerPixel = value; }
        }

        /// <summary>
        /// Get the squared outer radius (in pixels) of the Zone A.
        /// </summary>
        public double DistanceSquaredZoneA
        {
            // Throws until setAnalysisZones has added at least one zone.
            get { return distSquaredByZone[0]; }
        }

        public int RadiusZoneA
        {
            // Truncates the square root. For example, a stored value of 99 gives 9.
            get { return (int)Math.Sqrt((double)distSquaredByZone[0]); }
        }

        /// <summary>
        /// Get or set the squared outer radius (in pixels) of the Zone B.
        /// </summary>
        public double DistanceSquaredZoneB
        {
            get { return distSquaredByZone[1]; }
            // A fractional value is truncated toward zero when stored.
            set { distSquaredByZone[1] = (Int32)value; }
        }

        public int RadiusZoneB
        {
            get { return (int)Math.Sqrt((double)distSquaredByZone[1]); }
        }

        /// <summary>
        /// Get the squared outer radius (in pixels) of the Zone D.
        /// </summary>
        public double DistanceSquaredZoneD
        {
            get { return distSquaredZoneD; }
        }
        
        /// <summary>
        /// Getter method to check if all the variables of the cladding are found.
        /// </summary>
        public bool FiberFound
        {
            // A centre lying on either image axis (X or Y equal to 0) reads as not found.
            get
            {
                if (this.CenterConnX != 0 && this.CenterConnY != 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CladdingProperties()
        {
            this.centerConnX = 0;
            this.centerConnY = 0;
            this.radiusConn = 0;
            this.micrometerPerPixel = 0.1;
            this.distSquaredZoneAB = 0;
            this.distSquaredZoneD = 0;
            this.distSquaredByZone = new List<Int32>();
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="centerConnX">The X coordinate of the center of the cladding.</param>
        /// <param name="centerConnY">The Y coordinate of the center of the cladding.</param>
        /// <param name="radiusConn">Radius of the cladding.</param>
        /// <param name="micrometersPerPixel">How many micrometers correspond to one pixel.</param>
        public CladdingProperties(int centerConnX, int centerConnY, int radiusConn, double micrometersPerPixel)
        {
            this.centerConnX = centerConnX;
            this.centerConnY = centerConnY;
            this.radiusConn = radiusConn;
            this.micrometerPerPixel = micrometersPerPixel;
            this.distSquaredZoneAB = 0;
            this.distSquaredZoneD = 0;
            this.distSquaredByZone = new List<Int32>();
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="source">Instance of the CladdingProperties used as model of the new CladdingProperties</param>
        public CladdingProperties(CladdingProperties source)
        {
            this.centerConnX = source.centerConnX;
            this.centerConnY = source.centerConnY;
            this.radiusConn = source.radiusConn;
            this.micrometerPerPixel = source.micrometerPerPixel;
            this.distSquaredZoneAB = source.distSquaredZoneAB;
            this.distSquaredZoneD = source.distSquaredZoneD;
            this.distSquaredByZone = new List<Int32>();
            for (int i = 0; i < source.distSquaredByZone.Count; i++)
                this.distSquaredByZone.Add(source.distSquaredByZone[i]);
        }
        
        /// <summary>
        /// This method update the values of the outer diameter of each zone
        /// with respect to the values that are written in the AnalysisSetup object 
        /// that is given as parameter
        /// </summary>
        /// <param name="setup">An instance of the AnalysisSetup class</param>
        public void setAnalysisZones(AnalysisSetup setup)
        {
            // Both values are seeded with the squared cladding radius; the zone-D value is then
            // overwritten from the zones below.
            this.distSquaredZoneAB = radiusConn * radiusConn;
            this.distSquaredZoneD = radiusConn * radiusConn;

            int indexMax = 0;
            double max = 0.0;

            distSquaredByZone = new List<Int32>();

            // Each zone's pixel radius is ExternalDiameter / (2 * MicrometerPerPixel), and its
            // square is stored as an int. The 1e-7 added before truncation keeps values such as
            // 99.99999999 from dropping to 99. For example, 125 µm at 0.5 µm/px gives radius 125
            // and 15625.
            for (int i = 0; i < setup.Zones.Count; i++)
            {
                if (setup.Zones[i].ExternalDiameter > max)
                {
                    max = setup.Zones[i].ExternalDiameter;
                    indexMax = i;
                }

                distSquaredByZone.Add((Int32)((setup.Zones[i].ExternalDiameter / (2.0 * setup.Result.MicrometerPerPixel)) *
                                    (setup.Zones[i].ExternalDiameter / (2.0 * setup.Result.MicrometerPerPixel)) + 0.0000001));
            }

            // Zone D takes the largest diameter, using the first zone on ties. With no zones this
            // throws.
            this.distSquaredZoneD = distSquaredByZone[indexMax];
        }
    }
}
