namespace Ralsanex.Catalog.Optical
{
	/// <summary>
	/// Enumerate all <see cref="PassFailStatus"/> available
	/// </summary>
	public enum PassFailStatus
    {
		/// <summary>
		/// Indicate that the test is not definite
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Indicate that the test has passed sucessfully
		/// </summary>
		Pass = 1,

		/// <summary>
		/// Indicate that the test has failed
		/// </summary>
		Fail = 2,

		// A status that could not be determined because of an error (the iOLM catalog's measurements, 139).
		Error = 3,

		// A measurement kept as uncertain, neither pass nor fail (the TestFlow verdict of the iOLM catalog, 139).
		Unregistered = 4,

		/// <summary>
		/// Indicate that the test has not been executed
		/// </summary>
		None = 99,
    }
}
