namespace Ralsanex.Kernos.Licensing.Data
{
	/// <summary>
	/// The list of licensing document types that can be used to describe certain XML documents within the licensing infrastructure.
	/// </summary>
	public enum LicensingDocumentTypes : int
	{
		/// <summary>
		/// Unknown schema.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// ExpiryDate schema
		/// </summary>
		ExpiryDate = 1,
		/// <summary>
		/// ApplicationModule schema.
		/// </summary>
		ApplicationModulesAssociation = 2,
		/// <summary>
		/// TrialRenewal schema.
		/// </summary>
		TrialRenewal = 3,
		/// <summary>
		/// TrialReset schema.
		/// </summary>
		TrialReset = 4,
		/// <summary>
		/// OptionConfiguration.
		/// </summary>
		OptionConfiguration = 5,
		/// <summary>
		/// StaticOption.
		/// </summary>
		StaticOption = 6,
		/// <summary>
		/// SoftwareProductStaticOption.
		/// </summary>
		SoftwareProductStaticOption = 7,
		/// <summary>
		/// ExpiringOption.
		/// </summary>
		ExpiringOption = 8,
		/// <summary>
		/// BinaryStaticOption.
		/// </summary>
		BinaryStaticOption = 9,
		/// <summary>
		/// TrackDateChange.
		/// </summary>
		TrackDateChange = 10
	}

}
