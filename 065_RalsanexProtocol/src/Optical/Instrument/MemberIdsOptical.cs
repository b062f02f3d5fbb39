namespace Ralsanex.Protocol.Optical.Instrument	{   

	/// <summary>Contain member ids for the IInstrument system used by the Optical Test System application and SimpleSingleShot application.</summary>
	public class MemberIdsOptical
	{
		/// <summary>Membed Id for the LaserStatus setting.</summary>
		public const string LaserStatus = "LaserStatus";

		/// <summary>Membed Id for the WisStatus setting.</summary>
		public const string WisStatus = "WisStatus";

		/// <summary>Membed Id for the LaserWavelength setting.</summary>
		public const string LaserWavelength = "LaserWavelength";

		/// <summary>Membed Id for the TransceiverMode setting.</summary>
		public const string TransceiverMode = "TransceiverMode";

		/// <summary>Membed Id for the FramingType setting.</summary>
		public const string FramingType = "FramingType";

		/// <summary>Membed Id for the ConfigurableLaserWavelength setting.</summary>
		public const string ConfigurableLaserWavelength = "ConfigurableLaserWavelength";
		
		/// <summary>Membed Id for the InvertedPolarityStatus setting.</summary>
		public const string ConfigurableInvertedPolarity = "InvertedPolarityStatus";

		/// <summary>Membed Id for the AlarmTuning setting.</summary>
		public const string AlarmTuning = "AlarmTuning";

	}	
}
