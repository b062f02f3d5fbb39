/*
 * Shows an ElementList in a selection view without a transition and handles no view events. Attach
 * and Detach only pass through to the view, and Validate and UpdateModel always return true, so
 * this presenter never blocks navigation.
 */
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Catalog.Optical.Views.TestConfig;

namespace Ralsanex.Catalog.Optical.Presenters.TestConfig
{
    public class TestConfigSelectionPresenter : IPresenter
    {
        #region Fields
        readonly ITestConfigSelectionView _view;
        readonly ElementList _elementList;
        #endregion

        #region Constructor

        public TestConfigSelectionPresenter(ITestConfigSelectionView view, ElementList elementList)
        {
            _view = view;
            _elementList = elementList;
        }
        #endregion

        #region IPresenter Members

        public void LoadModel()
        {
            _view.DisplayList(_elementList, Transition.None);
        }

        public void Attach()
        {
            _view.Attach();
        }

        public void Detach()
        {
            _view.Detach();
        }

        public bool Validate()
        {
            return true;
        }

        public bool UpdateModel()
        {
            return true;
        }
        #endregion
    }
}
