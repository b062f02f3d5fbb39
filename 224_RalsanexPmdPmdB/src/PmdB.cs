using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Pmd.PmdB
{
#if (CLS_COMPLIANT)
	[CLSCompliant(true)]
#endif
	public class PmdB	:	PmdMeasure,		//	Base class of the Pmd.
							IPmdGaussianCompliance,
							IPmdGraphic
	{	
		private bool enable;
		private double gaussianCompliaceFactor;
		private double peakMagnetude;
		private double wavelengthStart;
		private double wavelengthStep;
		private double limitMinBand;
		private double limitMaxBand;
		private double centerBand;
		private	double electricalSlope1;
		private	double electricalY01;
		private	double electricalSlope2;
		private	double electricalY02;
		private int motorSpeed;
		private int heNeFreq;	  
		private int pllNum;
		private int pllDen;
		private int analogicScale1;
		private int analogicScale2;
		private int nbMeasCount;
		private double powerLevel;	
		private	double sampleQuantity;	
		private	double[] data;	
		private WavelengthBands wavelengthBands;



		public	PmdB()
		{
		}

		[CLSCompliant(false)]
		protected	PmdB(ISerializationInfo	info, StreamingContext	context)
			:	base(info, context)
		{            
			enable = info.GetBoolean("enable");
			gaussianCompliaceFactor = info.GetDouble("gaussianCompliaceFactor");
			peakMagnetude = info.GetDouble("peakMagnetude");
			wavelengthStart = info.GetDouble("wavelengthStart");
			wavelengthStep = info.GetDouble("wavelengthStep");
			limitMinBand = info.GetDouble("limitMinBand");
			limitMaxBand = info.GetDouble("limitMaxBand");
			centerBand = info.GetDouble("centerBand");
			electricalSlope1 = info.GetDouble("electricalSlope1");
			electricalY01 = info.GetDouble("electricalY01");
			electricalSlope2 = info.GetDouble("electricalSlope2");
			electricalY02 = info.GetDouble("electricalY02");
			motorSpeed = info.GetInt32("motorSpeed");
			heNeFreq = info.GetInt32("heNeFreq");
			pllNum = info.GetInt32("pllNum");
			pllDen = info.GetInt32("pllDen");
			analogicScale1 = info.GetInt32("analogicScale1");
			analogicScale2 = info.GetInt32("analogicScale2");
			nbMeasCount = info.GetInt32("nbMeasCount");
			powerLevel = info.GetDouble("powerLevel");
			sampleQuantity = info.GetDouble("sampleQuantity");
			data = (double[]) info.GetValue("data", typeof(double[]));
			wavelengthBands = (WavelengthBands) info.GetInt32("wavelengthBands");
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);

			info.AddValue("enable", enable);
			info.AddValue("gaussianCompliaceFactor", gaussianCompliaceFactor);
			info.AddValue("peakMagnetude", peakMagnetude);
			info.AddValue("wavelengthStart", wavelengthStart);
			info.AddValue("wavelengthStep", wavelengthStep);
			info.AddValue("limitMinBand", limitMinBand);
			info.AddValue("limitMaxBand", limitMaxBand);
			info.AddValue("centerBand", centerBand);
			info.AddValue("electricalSlope1", electricalSlope1);
			info.AddValue("electricalY01", electricalY01);
			info.AddValue("electricalSlope2", electricalSlope2);
			info.AddValue("electricalY02", electricalY02);
			info.AddValue("motorSpeed", motorSpeed);
			info.AddValue("heNeFreq", heNeFreq);
			info.AddValue("pllNum", pllNum);
			info.AddValue("pllDen", pllDen);
			info.AddValue("analogicScale1", analogicScale1);
			info.AddValue("analogicScale2", analogicScale2);
			info.AddValue("nbMeasCount", nbMeasCount);
			info.AddValue("powerLevel", powerLevel);
			info.AddValue("sampleQuantity", sampleQuantity);
			info.AddValue("data", data);
			info.AddValue("wavelengthBands", (int) wavelengthBands);
		}

		public bool							Enable
		{
			get	{	return	enable;	}
			set	{	enable = value;	}
		}

		public double						PeakMagnetude
		{
			get	{	return	peakMagnetude;	}
			set	{	peakMagnetude = value;	}
		}

		public double						LimitMinBand
		{
			get	{	return	limitMinBand;	}
			set	{	limitMinBand = value;	}
		}

		public double						LimitMaxBand
		{
			get	{	return	limitMaxBand;	}
			set	{	limitMaxBand = value;	}
		}

		public double						CenterBand
		{
			get	{	return	centerBand;	}
			set	{	centerBand = value;	}
		}

		public double						ElectricalSlope1
		{
			get	{	return	electricalSlope1;	}
			set	{	electricalSlope1 = value;	}
		}

		public double						ElectricalY01
		{
			get	{	return	electricalY01;	}
			set	{	electricalY01 = value;	}
		}

		public double						ElectricalSlope2
		{
			get	{	return	electricalSlope2;	}
			set	{	electricalSlope2 = value;	}
		}

		public double						ElectricalY02
		{
			get	{	return	electricalY02;	}
			set	{	electricalY02 = value;	}
		}

		public int							MotorSpeed
		{
			get	{	return	motorSpeed;	}
			set	{	motorSpeed = value;	}
		}

		public int							HeNeFreq
		{
			get	{	return	heNeFreq;	}
			set	{	heNeFreq = value;	}
		}

		public int							PllNum
		{
			get	{	return	pllNum;	}
			set	{	pllNum = value;	}
		}
		 
		public int							PllDen
		{
			get	{	return	pllDen;	}
			set	{	pllDen = value;	}
		}

		public int							AnalogicScale1
		{
			get	{	return	analogicScale1;	}
			set	{	analogicScale1 = value;	}
		}

		public int							AnalogicScale2
		{
			get	{	return	analogicScale2;	}
			set	{	analogicScale2 = value;	}
		}

		public int							NbMeasCount
		{
			get	{	return	nbMeasCount;	}
			set	{	nbMeasCount = value;	}
		}

		public double						PowerLevel
		{
			get	{	return	powerLevel;	}
			set	{	powerLevel = value;	}
		}

		public double						SampleQuantity
		{
			get	{	return	sampleQuantity;	}
			set	{	sampleQuantity = value;	}
		}
		
		public WavelengthBands				WavelengthBands
		{
			get	{	return	wavelengthBands;	}
			set	{	wavelengthBands = value;	}
		}

		#region	CLI interface
		#region	IPmdGaussianCompliance
		double IPmdGaussianCompliance.		GaussianCompliaceFactor
		{
			get	{	return	gaussianCompliaceFactor;	}
			set	{	gaussianCompliaceFactor = value;	}
		}
		#endregion	IPmdGaussianCompliance
		#region	IPmdGraphic
		double[] IPmdGraphic.				Points
		{
			get	{	return	data;	}
			set	{	data = value;	}
		}

		double IPmdGraphic.					StartingPoint
		{
			get	{	return	wavelengthStart;	}
			set	{	wavelengthStart = value;	}
		}

		double IPmdGraphic.					Step
		{
			get	{	return	wavelengthStep;	}
			set	{	wavelengthStep = value;	}
		}
		#endregion	IPmdGraphic
		#endregion	CLI interface
	}

#if (CLS_COMPLIANT)
	[CLSCompliant(true)]
#endif
	public class PmdBThresholds		:	PmdThresholds
	{	string	coefficientThresholdName;
		string	coefficientThresholdTitle;
		string	pmdThresholdName;
		string	pmdThresholdTitle;

		public	PmdBThresholds()
		{
		}

		[CLSCompliant(false)]
		protected	PmdBThresholds(ISerializationInfo info, StreamingContext context)
			:	base(info, context)
		{
			coefficientThresholdName = info.GetString("coefficientThresholdName");
			coefficientThresholdTitle = info.GetString("coefficientThresholdTitle");
			pmdThresholdName = info.GetString("pmdThresholdName");
			pmdThresholdTitle = info.GetString("pmdThresholdTitle");
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);

			info.AddValue("coefficientThresholdName", coefficientThresholdName);
			info.AddValue("coefficientThresholdTitle", coefficientThresholdTitle);
			info.AddValue("pmdThresholdName", pmdThresholdName);
			info.AddValue("pmdThresholdTitle", pmdThresholdTitle);
		}


		#region	Accessors
		public string					CoefficientThresholdName
		{
			get	{	return coefficientThresholdName;	}
			set	{	coefficientThresholdName = value;	}
		}

		public string					CoefficientThresholdTitle
		{
			get	{	return coefficientThresholdTitle;	}
			set	{	coefficientThresholdTitle = value;	}
		}

		public string					PmdThresholdName
		{
			get	{	return pmdThresholdName;	}
			set	{	pmdThresholdName = value;	}
		}

		public string					PmdThresholdTitle
		{
			get	{	return pmdThresholdTitle;	}
			set	{	pmdThresholdTitle = value;	}
		}
		#endregion
	}



#if (CLS_COMPLIANT)
	[CLSCompliant(true)]
#endif
	public class UnitInformationPmdB	: UnitInformation
	{	private string[]versionFpga;
		private string[]versionDsp;
		private int version;
		private int identifier;

		public	UnitInformationPmdB()
		{
		}

		[CLSCompliant(false)]
		protected	UnitInformationPmdB(	ISerializationInfo	info,
									StreamingContext	context	)	
										:	base(info, context)
		{
			versionFpga = (string[])info.GetValue("versionFpga", typeof(string[]));
			versionDsp = (string[])info.GetValue("versionDsp", typeof(string[]));
			version = info.GetInt32("version");
			identifier = info.GetInt32("identifier");
		}

		[CLSCompliant(false)]
		public override void		GetObjectData(ISerializationInfo info, StreamingContext context)
		{	base.GetObjectData (info, context);

			info.AddValue("versionFpga", versionFpga);
			info.AddValue("versionDsp", versionDsp);
			info.AddValue("version", version);
			info.AddValue("identifier", identifier);
		}
		#region ICloneable Members

		public override object Clone()
		{
			UnitInformationPmdB	u = (UnitInformationPmdB) MemberwiseClone();
			u.CloneReferenceMembers();
			return u;
		}

		protected override void CloneReferenceMembers()
		{	
		}

		#endregion


		public string[]			VersionFpga
		{
			get	{	return versionFpga;	}
			set	{	versionFpga = value;	}
		}

		public string[]			VersionDsp
		{
			get	{	return versionDsp;	}
			set	{	versionDsp = value;	}
		}
			
		public int				Version
		{
			get	{	return version;	}
			set	{	version = value;	}
		}
			
		public int				Identifier
		{
			get	{	return identifier;	}
			set	{	identifier = value;	}
		}		
	}
}
