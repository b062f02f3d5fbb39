namespace Ralsanex.Protocol.Design.Sui
{
	using System.Xml;
	using System.Collections;

	/// <summary>
	/// Handler for the time display options changed event.
    /// notice : not used for now.
    /// </summary>
	public delegate void TimeDisplayOptionsEventHandler(object sender,TimeDisplayOptionsEventArgs ea); 

	/// <summary>
	/// Interface for forms and controls that are interested in the time display options changed
	/// event.
    /// notice : not used for now.
	/// </summary>
	public interface ITimeDisplayOptionsChangeable
	{
		/// <summary>
		/// This method is called when the application's time display options are changed.
		/// </summary>
		void OnTimeDisplayOptionsChanged(object sender, TimeDisplayOptionsEventArgs ea);
	}

	/// <summary>
	/// Interface pour l'iteration dans la liste des pages dont l'état est XmlAttribute.V_TRUE.
	/// </summary>
	public interface IPageLayoutIterator
	{	
		/// <summary>
		/// La valeur de l'element courant, si aucun element null.
		/// (ex côté client : pageType = (uint)item[PageBase.PAGEINFO_CONTROLTYPE];)
		/// 
		/// item[MsgPage.PAGEINFO_CONTROLTYPE] =Integer
		/// item[PageBase.PAGEINFO_HELPTOPICID] = string
		/// item[PageBase.PAGEINFO_HELPTOPIC] = string 
		/// </summary>
		/// <returns>
		/// null si fin de la liste sinon un hashtable.
		/// </returns>
		System.Collections.ArrayList GetElement();

		/// <summary>
		/// MoveNext 
		/// </summary>
		/// <returns></returns>
		bool MoveNext();

		/// <summary>
		/// Reset la liste interne de la classe pour recommencer de nouveau.
		/// </summary>
		void Reset();

        /// <summary>
        /// ajout d'une methode pour récupérer une pile de FolderElements
        /// </summary>
        /// <returns></returns>
        System.Collections.ArrayList GetActivatedPath(int pageType);
    }
}
