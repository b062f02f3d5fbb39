namespace Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table
{
    using Ralsanex.FastReporter.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.Interfaces;
    using Ralsanex.Olm;

    /// <summary>
    /// A class to hold all the necessary information about the elements
    /// </summary>
    internal sealed class ElementInformation
    {
        /// <summary>
        /// Gets or sets a copy of element from LinkViewData
        /// </summary>
        public IElement Element { get; set; }

        /// <summary>
        /// Gets or sets element details from Olm
        /// </summary>
        public LinkElement LinkElement { get; set; }        

        /// <summary>
        /// Gets or sets log file id of the element
        /// </summary>
        public int ElementId { get; set; }

        /// <summary>
        /// Gets or sets measurement id of the element
        /// </summary>
        public int MeasurementId { get; set; }
        
        /// <summary>
        /// Gets or sets group id of the element
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// Gets or sets index value of the element in a group
        /// </summary>
        public int IndexInGroup { get; set; }

        /// <summary>
        /// Gets or sets type of element
        /// </summary>
        public string ElementType { get; set; }

        /// <summary>
        /// Gets or sets the type of measurement
        /// </summary>
        public LinkViewData.LinkViewData.MeasureDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the index of element from IElement.Elements that is used for navigation and setvalue etc.
        /// </summary>
        public int ElementNumber { get; set; }

        /// <summary>
        /// Gets or sets the index of element in a section from ISection.Elements that is used for loss and 
        /// reflectance calculation, cable view generation
        /// </summary>
        public int SectionNumber { get; set; }

        /// <summary>
        /// Gets or sets the index of element in a section from ManagedElements that is used for loss and 
        /// reflectance calculation, cable view generation
        /// </summary>
        public int HiddenElementNumber { get; set; }

        /// <summary>
        /// Gets or sets the value used in cable view as *[x] where x is the index of bidirectional loss node
        /// </summary>
        public int NodeIndex { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the element is a group element or not
        /// </summary>
        public bool IsGroupElement { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the element is a subelement
        /// </summary>
        public bool IsSubElement { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the element is link start element
        /// </summary>
        public bool IsLinkStartElement { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the element is link end element
        /// </summary>
        public bool IsLinkEndElement { get; set; }

        /// <summary>
        /// Gets or sets the status of the element
        /// </summary>
        public LinkViewData.LinkViewData.Status ElementStatus { get; set; }

        /// <summary>
        /// Gets or sets a diagnostics information on the element
        /// </summary>
        public bool IsDiagnosed { get; set; }

        /// <summary>
        /// Gets or sets a location of element. It is used in cable view to highlight elements that are out of range.
        /// </summary>
        public LinkViewData.LinkViewData.ElementLocation ElementLocation { get; set; }

        /// <summary>
        /// Gets or sets the first node number of an element in a group.  
        /// </summary>
        public int FirstNodeNumberInGroup { get; set; }

        /// <summary>
        /// Gets or sets the element type used in cable view
        /// </summary>
        public string ElementTypeForCableView { get; set; }
    }
}
