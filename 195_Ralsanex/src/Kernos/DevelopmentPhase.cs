namespace Ralsanex.Kernos {
	/// <summary>
	/// Stage of development of a module or unit, as stored in its identification EEPROM; a stored
	/// value that is not a member is read as a default phase.
	/// </summary>
	public enum DevelopmentPhase {
		Undefined,
		Alpha,
		Production
	}
}
