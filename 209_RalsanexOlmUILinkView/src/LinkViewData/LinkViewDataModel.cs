/*
 * Ties a LinkInformation to a freshly created element linked list. The same list is handed to the
 * LinkInformation, so its structure-based status sees every element list appended through
 * SetLinkedElement.
 */
namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary>Information class which holds the Element Information as well as Link information</summary>
    public class LinkViewDataModel
    {
        public LinkViewDataModel(LinkInformation linkInformation)
        {
            elementsLinkedList = new ElementLinkedList();
            this.linkInformation = linkInformation;
            // The LinkInformation passed in must not be null, because it is dereferenced here.
            this.linkInformation.ElementsLinkedList = elementsLinkedList;
        }

        public void SetLinkedElement(ElementList elements)
        {
            elementsLinkedList.Append(elements);
        }

        public ElementLinkedList ElementsLinkedList
        {
            get { return elementsLinkedList; }
        }

        public LinkInformation LinkInformation
        {
            get { return linkInformation; }
        }

        private ElementLinkedList elementsLinkedList;
        private LinkInformation linkInformation;
    }
}
