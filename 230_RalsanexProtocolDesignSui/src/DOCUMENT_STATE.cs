 namespace Ralsanex.Protocol.Design.Sui {

    /// <summary>
    /// Définition des status de synchronisation des documents (schéma xml).
    /// </summary>
    public enum DOCUMENT_STATE
    {
        /// <summary>
        /// Un document vient d'être ouvert.
        /// </summary>
        DOCUMENT_OPEN,
        /// <summary>
        /// Un document vient d'être sauvé.
        /// </summary>
        DOCUMENT_SAVE,
        /// <summary>
        /// Il faut synchroniser les données du contrôle avec les attributs du document
        /// </summary>
        DOCUMENT_SYNC
    }
}
