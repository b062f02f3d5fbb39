namespace torbera.logging
{
	/// <summary>
	/// Severity of a log message, lowest first, so that "level &lt;= WARNING" means "warnings are
	/// wanted". ALWAYS is logged whatever the logger's level; NO_LEVEL is not a level a logger takes.
	/// </summary>
	public enum Level
	{
		NO_LEVEL = -1,
		FINEST,
		FINER,
		FINE,
		CONFIG,
		INFO,
		WARNING,
		SEVERE,
		ALWAYS
	}
}
