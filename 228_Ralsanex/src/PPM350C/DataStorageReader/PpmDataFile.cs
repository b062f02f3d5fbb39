// Stand-in: the PPM-350C data storage reader. The meter's data file format is not in the tree and no served
// package reads it, so loading and saving refuse (NotSupportedException); the UMM factory (254) offers it only
// in a 32-bit process anyway.
using System;

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// Reads and writes PPM-350C data files.
	/// </summary>
	public class PpmDataFile
	{
		/// <summary>The tests of the file loaded last (null until one is loaded).</summary>
		public Results Results { get; private set; }

		public Results LoadData(string fileName)
		{
			throw new NotSupportedException("No PPM-350C data file reader here: " + fileName);
		}

		public void Save(string fileName, Results results)
		{
			throw new NotSupportedException("No PPM-350C data file writer here: " + fileName);
		}
	
		/// <summary>
		/// Applies a new correction factor (dB) to a measure: the powers move by the difference with the factor applied
		/// so far. The meter model and the wavelength name the factor table the meter keeps; here the factor is the one
		/// given.
		/// </summary>
		public void UpdateMeasureWithNewCF(Measure measure, float correctionFactor, string model, MeasureWavelength wavelength)
		{
			if (measure == null)
			{
				throw new ArgumentNullException("measure");
			}

			float delta = correctionFactor - measure.CorrectionFactor;
			if (!float.IsNaN(measure.Power))
			{
				measure.Power += delta;
			}

			if (!float.IsNaN(measure.RelativePower))
			{
				measure.RelativePower += delta;
			}

			measure.CorrectionFactor = correctionFactor;
		}
	}
}
