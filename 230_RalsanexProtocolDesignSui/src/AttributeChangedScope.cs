namespace Ralsanex.Protocol.Design.Sui {
    /// <summary>
    /// For further extension even though <c>CHANGE_ONE</c> is meaningful for a non active element
    /// for the column « Enabled » while  its parent is active.
    /// </summary>
	public enum AttributeChangedScope {
        /// <summary>
        /// Specified the change on all the hierarchie of the specific element.
        /// </summary>
		CHANGE_ALL=0, 
        /// <summary>
        /// Specified the change on the specific element.
        /// </summary>
        CHANGE_ONE = 1, 
        /// <summary>
        /// Specified the change (attribute GetControlHeight) on all the hierarchie of the specific element.
        /// </summary>
		CHANGE_ALL_STATES = 2, 
        /// <summary>
        /// Specified the change (attribute GetControlHeight) on the specific element.
        /// </summary>
		CHANGE_ONE_STATES = 3
	}
}
