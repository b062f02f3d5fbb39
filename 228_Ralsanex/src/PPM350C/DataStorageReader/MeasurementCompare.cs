using System;
using Ralsanex.Umm.Ppm;

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
    /// This class contains all the default compare function used during the merge
	/// of two Measurement classes.
	/// </summary>
	internal class MeasurementCompare
	{
		/// <summary>
        /// Default CompareFunction used for PPM instead of comparing element by
        /// element all the vector member through their index
		/// </summary>
        internal static int DefaultComparePPM(Measurement meas1, Measurement meas2)
		{
			// A null measurement sorts before any non-null one, and two nulls compare equal, so
			// nulls gather at the start of a sorted list.
			if(meas1 == null)
			{
				if(meas2 == null)
					return 0;
				else
					return -1;
			}
			if(meas2 == null)
				return 1;

			// Keys are compared in a fixed order: line terminal name and id, network terminal name
			// and id, location, then test time. Reordering these steps changes the merge order. A
			// null name or id throws here, because CompareTo is called on it.
			int result = meas1.Location.OltName.CompareTo(meas2.Location.OltName);
			if(result != 0)
				return result;
			result = meas1.Location.OltId.CompareTo(meas2.Location.OltId);
			if(result != 0)
				return result;
			result = meas1.Location.OntName.CompareTo(meas2.Location.OntName);
			if(result != 0)
				return result;
			result = meas1.Location.OntId.CompareTo(meas2.Location.OntId);
			if(result != 0)
				return result;
			result = meas1.Location.LocationName.CompareTo(meas2.Location.LocationName);
			if(result != 0)
				return result;
			result = meas1.Information.TestDateTime.CompareTo(meas2.Information.TestDateTime);
			return result;	
		}

        /// <summary>
        /// Default CompareFunction used for PPM_OLM instead of comparing element by
        /// element all the vector member through their index
        /// </summary>
        internal static int DefaultCompareOPM(Measurement meas1, Measurement meas2)
        {
            if (meas1 == null)
            {
                if (meas2 == null)
                    return 0;
                else
                    return -1;
            }
            if (meas2 == null)
                return 1;

            int result = meas1.Location.OltName.CompareTo(meas2.Location.OltName);
            if (result != 0)
                return result;
            result = meas1.Location.OltId.CompareTo(meas2.Location.OltId);
            if (result != 0)
                return result;
            result = meas1.Location.OntName.CompareTo(meas2.Location.OntName);
            if (result != 0)
                return result;
            result = meas1.Location.OntId.CompareTo(meas2.Location.OntId);
            if (result != 0)
                return result;
            // Wavelength ranks ahead of location and test time, so results of one network terminal
            // group by wavelength. Only the first entry of each MeasureList is used, and an empty
            // list throws.
            result = meas1.MeasureList[0].Wavelength.CompareTo(meas2.MeasureList[0].Wavelength);
            if (result != 0)
                return result;
            result = meas1.Location.LocationName.CompareTo(meas2.Location.LocationName);
            if (result != 0)
                return result;
            // Results differing only in test time sort from earliest to latest. Identical keys
            // return 0.
            result = meas1.Information.TestDateTime.CompareTo(meas2.Information.TestDateTime);
            return result;
        }
	}
}
