namespace Ralsanex.Protocol.Design.Sui {

	/// <summary>
	/// Définie les valeur possibles de l'encadrer des buttons pour les Message box.
	/// </summary>
	public enum ApplicationMessageBoxButtons { 
		/// <summary>Indique quoi afficher aucun boutton.</summary>
		None=0, 
		/// <summary>Indique quoi afficher uniquement le boutton ok.</summary>
		OK, 
		/// <summary>Indique quoi afficher uniquement encadrer les boutons ok et cancel.</summary>
		OKCancel,
		/// <summary>Indique quoi afficher uniquement le boutton yes.</summary>
		Yes, 
		/// <summary>Indique quoi afficher uniquement encadrer les boutons yes, no et cancel.</summary>
		YesNoCancel, 
		/// <summary>Indique quoi afficher uniquement encadrer les boutons yes et no.</summary>
		YesNo
	}
}
