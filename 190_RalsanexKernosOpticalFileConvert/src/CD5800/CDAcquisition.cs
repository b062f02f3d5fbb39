using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.CD.CD5800
{
	/// <summary>
	/// A chromatic dispersion acquisition of the CD 5800 instrument: the CD measure with its acquisition
	/// settings, the instrument's measured relative group delays and the reference acquisition of its DUT.
	/// </summary>
	public class CDAcquisition : CDMeasure, ICDStep, ICDAveragingTime
	{
		private RgdDataCollection realRgd = new RgdDataCollection();
		private List<LambdaZero> listOfLambdaZero = new List<LambdaZero>();

		/// <summary>The measured relative group delays, as the instrument returned them.</summary>
		public RgdDataCollection RealRgd
		{
			get { return realRgd; }
			set { realRgd = value; }
		}

		/// <summary>Every zero dispersion wavelength found, the first being LambdaZero.</summary>
		public List<LambdaZero> ListOfLambdaZero
		{
			get { return listOfLambdaZero; }
			set { listOfLambdaZero = value; }
		}

		/// <summary>The reference acquisition of the DUT; null for the reference itself.</summary>
		public CDAcquisition ReferenceAcquisition { get; set; }

		/// <summary>Set on the acquisition that is a DUT's reference.</summary>
		public bool Reference { get; set; }


		/// <summary>The instrument's source type number.</summary>
		public int SourceType { get; set; }

		/// <summary>Set when the fiber length was entered rather than measured.</summary>
		public bool KnownFiberLength { get; set; }

		public TimeSpan AveragingTime { get; set; }

		/// <summary>Wavelength step of the acquisition, in meters.</summary>
		public double Step { get; set; }

		/// <summary>First acquired wavelength, in meters.</summary>
		public double AcquisitionRangeFirstWavelength { get; set; }

		/// <summary>Last acquired wavelength, in meters.</summary>
		public double AcquisitionRangeLastWavelength { get; set; }
	}
}
