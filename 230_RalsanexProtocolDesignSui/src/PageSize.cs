namespace Ralsanex.Protocol.Design.Sui {

	/// <summary>
	/// Defini lateurs de page disponible dans le folder.
	/// </summary>
	public enum PageSize { 
		/// <summary>
		/// Leurs de page taille pleine.
		/// </summary>
		PAGE_FULL, 

		/// <summary>
		/// Leurs de page moitié de taille.
		/// </summary>
		PAGE_HALF
	}
}
