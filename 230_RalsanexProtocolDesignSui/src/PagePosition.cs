namespace Ralsanex.Protocol.Design.Sui {

	/// <summary>
	/// Definit les different position possible pour un page dans la fenêtre de pages.
	/// </summary>
	public enum PagePosition { 
		/// <summary>
		/// Définit la position du pages dans le tiers supérieur de la fenêtre.
		/// </summary>
		TOP, 
		/// <summary>
		/// Définit la position du pages dans le tiers inférieur de la fenêtre.
		/// </summary>
		BOTTOM,		
		/// <summary>
		/// Put it at the end .
		/// </summary>
		MAX = 2
	};
}
