namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Olm.UI.LinkView.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.Interfaces;
    using Ralsanex.FastReporter.LinkViewData.LinkViewData;

    /// <summary>
    /// Interface for an presenter element view.
    /// </summary>
    public interface IMvpPresenterLinkView : IMvpPresenter
    {
        /// <summary>
        /// Selects the link element in the common view
        /// This should be refactored to clean up and properly design the design
        /// responsibilities.  Currently the element grid is being used to both display the
        /// current element and also change the current element
        /// </summary>
        /// <param name="linkElement">link element</param>
        void SelectLinkElement(IElement linkElement);

        /// <summary>
        /// Gets the link element
        /// </summary>
        /// <returns>LINK ELEMENT</returns>
        IElement GetCurrentSelectedElement();

        /// <summary>
        /// Changes the element type when the element grid is used to change element.
        /// This should be refactored to clean up and properly design the design
        /// responsibilities.  Currently the element grid is being used to both display the
        /// current element and also change the current element
        /// </summary>
        /// <param name="element">element that need to be modified</param>
        /// <param name="linkElementType">link element type</param>
        /// <param name="currentSplitterRatio">current splitter ratio</param>
        void ChangeElementType(IElement element, LinkElementType linkElementType, int currentSplitterRatio);
        
        /// <summary>
        /// Clears the link view
        /// </summary>
        void ClearLinkView();
    }
}
