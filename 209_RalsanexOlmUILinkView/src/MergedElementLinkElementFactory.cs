/*
 * Supplies a builder that wraps the merged row control, plus three painters whose draw methods do
 * nothing. The painters can be used where position, diagnosis or z-order marks should not appear.
 */
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Kernos;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView
{
    internal class MergedLinkElementBuilder : LinkElementBuilder
    {
        public MergedLinkElementBuilder
        (
            Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementList elements
            , bool selected, Unit distanceUnit
            , Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementLinkedList elementsLinkedList
            , bool displayElementPosition
            , bool isAllLinkElementsReverted
            , bool showElementNumber)
        {
           

            // Sets the base builder's control directly to a MargedLinkElementControl, which builds
            // its own children in its constructor.
            base.LinkElementControl = new MargedLinkElementControl(elements, selected, distanceUnit, elementsLinkedList, displayElementPosition, isAllLinkElementsReverted, showElementNumber);
        }
    }

    /// <summary>
    /// DesignPosition has an empty body and leaves the graphics untouched.
    /// </summary>
    internal class NoPosition : IPosition
    {
       
        public void DesignPosition(Graphics graphics, Rectangle clientSize)
        {
        }
    }

    internal class NoDiagnosedElement : IDiagnosed
    {
        public void DesignDiagnosed(Graphics graphics, Rectangle clientSize)
        {
        }
    }

    internal class NoZOrder : IZOrder
    {
        public void DesignZOrder(Graphics graphics, Rectangle clientSize)
        {
        }
    }
}
