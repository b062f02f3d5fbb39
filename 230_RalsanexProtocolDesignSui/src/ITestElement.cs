namespace Ralsanex.Protocol.Design.Sui {
    using System.Collections;

	/// <summary>
	/// Publique access to essential methods needed by controls
	/// Used by the folder and pages user controls
    /// changement méthodes pour encapsuler dsd fonction du setting pour la propriété ici
    /// DataPath sert à determiner le chemin du fichier .dsd approprié pour le device est setter en amont
    /// setter soit en folder, soit en page
    /// getter en footer et log book, mais pas pour tous
    /// la propriété est en fait grace a notre set AllTestAttributes dans le footer
	/// </summary>
	public interface ITestElement
	{
        /// <summary>
        /// Help displayed when element has no children
        /// </summary>
        string HelpStringWhenElementHasNoChild
        {
            // When the element has no children, this text is shown instead of HelpString.
            get;
            set;
        }

        /// <summary>
        /// Defined at instanciation or by parent. Used for Curseur et Status Column (addition during xml generation)
        /// </summary>
        string HelpString
        {
            // This text is added to the cursor and status columns when the XML is generated.
            get;
            set;
        }

        /// <summary>
        /// for Xml output
        /// </summary>
        Hashtable ListOfAvailableTestElement
        {
            // This table is read when the XML output is built.
            get;
            set;
        }

        /// <summary>
        /// Il faut obtenir la référence de l'instrument
        /// </summary>
        object Instrument
        {
            // The type is object, so implementers must cast the instrument reference to its real
            // type.
            get;
            set;
        }

        /// <summary>
        /// Concerne le AppendingChild du XMLListing, une interface uniquement pour le XMLListing
        /// </summary>
        string AppendingChildName
        {
            get;
            set;
        }

        /// <summary>
        /// Attribue au AppendingChild du XMLListing un numero de l'index où doit être placé les nodes d'un affichage du XMLListing
        /// </summary>
        int AppendingChildIndex
        {
            // This index sets where the appended nodes are placed in the XMLListing display.
            get;
            set;
        }

        /// <summary>
        /// On leur passe le DataPath du DataManager du UserControl alors que le DataPath peut changer 
        /// </summary>
        string DataPath
        {
            // A stored copy can go stale, because the data manager's path may change after it is
            // set.
            get;
            set;
        }

		/// <summary>
		/// This method allows access to any test configuration attribute by its name.
		/// </summary>
		/// <param name="name">attribute name</param>
		/// <returns>the attribute value</returns>
		string GetAttribute(string name);

		/// <summary>
		/// This method allows setting a value of any test configuration attribute of the specified element.
		/// </summary>
		/// <param name="index">The attribute index</param>
		/// <param name="value">A value that conforms to XMLAttribute.DataType.</param>
		void SetAttribute(int index, string value);

	}
}
