/*
 * Ties a LinkInformation to a freshly created element chain. The constructor replaces the
 * LinkInformation's ElementsLinkedList with its own, so lists added through SetLinkedElement are
 * the ones the link-structure status reads. The argument must not be null.
 */
namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class LinkViewDataModel
    {
        private LinkInformation linkInformation;
        public ElementLinkedList ElementsLinkedList { get;  }
        public LinkInformation LinkInformation
        {
            get { return linkInformation; }
        }

        public LinkViewDataModel(LinkInformation linkInformation)
        {
            ElementsLinkedList = new ElementLinkedList();
            this.linkInformation = linkInformation;
            this.linkInformation.ElementsLinkedList = ElementsLinkedList;
        }

        public void SetLinkedElement(ElementList elements)
        {
            ElementsLinkedList.Append(elements);
        }
    }
}
