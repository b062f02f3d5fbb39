namespace Ralsanex.Umm.Orl
{
	/// <summary>
	/// It enumerates the well-known identifier values for sub-classes of <see cref="IOpticalElement"/> that
    /// are specific to the optical return loss measurement.
	/// </summary>
	public sealed class OrlIds
	{
		/// <summary>
		/// The <see cref="IStringMeasureValue"/> Parasitic Power identifier
		/// in an <see cref="IStatList"/> object.
		/// </summary>
		public const string ParasiticPowerId = "ORLParasiticPower";
    
		/// <summary>
		/// The <see cref="IStringMeasureValue"/> Reflected Power identifier
		/// in an <see cref="IStatList"/> object.
		/// </summary>
		public const string ReflectPowerId = "ORLReflectPower";

		/// <summary>
		/// The <see cref="IStringMeasureValue"/> Emitted Power identifier
		/// in an <see cref="IStatList"/> object.
		/// </summary>
		public const string EmittedPowerId = "ORLEmittedPower";

		/// <summary>
		/// The <see cref="IStringMeasureValue"/> Reference identifier
		/// in an <see cref="IStatList"/> object.
		/// </summary>
		public const string ReferenceId = "ORLReference";

		/// <summary>
		/// The <see cref="IStringMeasureValue"/> ORL identifier
		/// in an <see cref="IStatList"/> object.
		/// </summary>
		public const string OrlId = "ORL";

		/// <summary>
		/// The <see cref="IStringMeasureValue"/> Sensitivity identifier
		/// in an <see cref="IStatList"/> object.
		/// </summary>
		public const string SensitivityId = "ORLSensitivity";

		/// <summary>
		/// The <see cref="IThresholdGroup"/> Threshold Group identifier, "ORL".
		/// </summary>
		public const string ThresholdOrlId = "ORL";

		/// <summary>
		/// An instance of the class cannot be constructed.
		/// </summary>
		private OrlIds()
		{
		}
	}
}
