namespace Ralsanex.Olm.Cuif.ApplicationLayer.Presenter
{
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// Holds the public interface for the test config select view.
    /// </summary>
    public interface IMvpPresenterTestConfigSelect : IMvpPresenter
    {
        /// <summary>
        /// Function to set the sort column and order
        /// </summary>
        /// <param name="sortAscending">Sort order</param>
        /// <param name="sortColumn">Sort column</param>
        void UpdateSorting(bool sortAscending, string sortColumn);

        /// <summary>
        /// Function to set the selected index
        /// </summary>
        /// <param name="selectedFile">Selected Index</param> 
        void UpdateSelectedFile(string selectedFile);
    }
}
