namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Olm.UI.LinkView.LinkViewData;
    using Ralsanex.FastReporter.LinkViewData.Interfaces;
    using Ralsanex.FastReporter.LinkViewData.LinkViewData;

    /// <summary>
    /// Interface for an presenter element view.
    /// </summary>
    internal interface IMvpPresenterElement : IMvpPresenter
    {
        /// <summary>
        /// Sets the splitter ratio based on the current link panel.  Splitter ratio 
        /// has a static flag to indicate which property to test and set.
        /// </summary>
        /// <param name="splitterRatio">splitter ratio</param>
        void SetSplitterRatio(string splitterRatio);

        /// <summary>
        /// Change the modified flag based on the current changeModifiedFlag
        /// </summary>
        /// <param name="set">new modified flag</param>
        void ChangeModifiedFlag(bool set);

        /// <summary>
        /// Sets the current element.  All fields will be filled for the element which is passed in.
        /// If changeType is set then the current element type will be set.
        /// </summary>
        /// <param name="elementType">element type that needs to be set</param>
        /// <param name="changeCurrentType">change current type</param>
        void SetElement(string elementType, bool changeCurrentType);

      
        /// <summary>
        /// Gets the current element.
        /// </summary>
        /// <returns>ELEMENT</returns>
        IElement GetCurrentElement();

        /// <summary>
        /// Changes the changeModifiedFlag based on the current changeModifiedFlag
        /// </summary>
        /// <param name="set">new modified flag</param>
        void ChangeElementModifiedFlag(bool set);

        /// <summary>
        /// Provides the display measurement unit
        /// </summary>
        /// <returns>returns display measurement unit</returns>
        string GetDistanceUnit();

        /// <summary>
        /// Enable/Disable Element Grid
        /// </summary>
        /// <param name="enable">enable flag</param>
        void EnableElementGrid(bool enable);

        /// <summary>
        /// Remove Unknown splitter if relevant element has handshake without splitter
        /// </summary>
        /// <param name="index">index of the element</param>
        void RemoveUnknownSplitter(int index);
    }
}
