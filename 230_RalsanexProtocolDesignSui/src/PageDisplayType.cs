namespace Ralsanex.Protocol.Design.Sui {

	/// <summary>
	/// Defined available display edition mode.
	/// </summary>
	public enum PageDisplayType {

		/// <summary>
		/// Ce pages peut être effacé.
		/// </summary>
		DELETE_PAGE =    0x00000001,

		/// <summary>
		/// Ce pages peut être caché.
		/// </summary>
		HIDE_PAGE =      0x00000002,

		/// <summary>
		/// Ce pages peut être déplacé.
		/// </summary>
		MOVE_PAGE =      0x00000004,

		/// <summary>
        /// Pas de bouton de configuration du panneau.
        /// </summary>
		NO_PANEL_CONFIG_BUTTON = 0x00000008,

		/// <summary>
		/// Ce pages ne peut être effacé. Signifie qu'on vérifie également les privilèges lors d'un Hide 
		/// </summary>
		DO_NOT_REMOVE_PAGE = 0x00000010

	}
}
