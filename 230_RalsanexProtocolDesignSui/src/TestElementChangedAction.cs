namespace Ralsanex.Protocol.Design.Sui {
	/// <summary>
	/// List of the possibles actions on the test element changed event.
	/// </summary>
	public enum TestElementChangedAction
    {
		/// <summary>
		/// Synchronization is at document save.
		/// </summary>
		TEST_DOCUMENT_SYNC_SAVE,

		/// <summary>
		/// Synchronization is at document open.
		/// </summary>
        TEST_DOCUMENT_SYNC_OPEN,

        /// <summary>
        /// Synchronization is done.
        /// </summary>
        TEST_DOCUMENT_SYNC_DONE,

        /// <summary>
        /// Synchronisation is reopen
        /// </summary>
		TEST_DOCUMENT_SYNC_REOPEN,

        /// <summary>
        /// On signal que le document peut être sauvegarder de nouveau
        /// </summary>
        TEST_DOCUMENT_SYNC_SAVE_AVAILABLE,

        /// <summary>
        /// On vient de faire un test clear
        /// </summary>
		TEST_DOCUMENT_CLEAR,

        /// <summary>
        /// When an activation of a test change ==> to notify the test runner.
        /// </summary>
        TEST_ELEMENT_VCAT_GROUP_CHANGED,

        /// <summary>
        /// When a the SeqId in SeqSTException is changed
        /// Actually, only the parent is concerned because it must have been also setted.
        /// </summary>
        TEST_ELEMENT_SEQ_ID_CHANGED,
        /// <summary>
        /// No action.
        /// </summary>
        NO_ACTION
	}
}
