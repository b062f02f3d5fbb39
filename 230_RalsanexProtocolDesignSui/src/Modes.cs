namespace Ralsanex.Protocol.Design.Sui {

	/// <summary>
	/// Hardcoded for Monitoring display of a test.
	/// </summary>
	public enum Modes {
        /// <summary>
        /// Define the mode to tabular (Data Grid).
        /// </summary>
		Grid = 0,
        /// <summary>
        /// Define the mode to hierarchical (Tree view).
        /// </summary>
		Tree
	}
}
