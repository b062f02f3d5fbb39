/*
 * Hosts one element presenter at a time for drill-down navigation through element levels. The
 * breadcrumb holds the path from the current mode's root to the element on screen. Every move goes
 * through ChangeElementPresenter, whether forward, back or to a new mode's root. It refuses to
 * leave the current level unless that presenter validates and updates its model. Each move builds
 * the next view and presenter from the repository, sets ExpandElement from the direction, attaches
 * and loads the presenter, then shows it with a matching transition.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Catalog.Optical.Views.Elements;

namespace Ralsanex.Catalog.Optical.Presenters.Elements
{
    public class GlobalElementsPresenter : IPresenter
    {
        #region Private fields and properties

        readonly IGlobalElementsView _view;
        IElementView _currentElementView;
        IElementPresenter _currentElementPresenter;
        /// <summary>
        /// Navigation path with the root first; the last entry is the element on screen, and back
        /// is allowed only when there are two or more entries.
        /// </summary>
        readonly List<IElement> _elementsBreadCrumb;
        readonly Dictionary<ApplyMode, string> _modes;
        readonly IOpticalViewProvider _opticalViewProvider;

        /// <summary>
        /// Protected so subclasses reach the same repository, as TestConfigPresenter does for Apply
        /// and Cancel.
        /// </summary>
        protected readonly IElementsViewsRepository ElementsViewsRepository;

        #endregion

        #region Constructor

        public GlobalElementsPresenter(IGlobalElementsView view, IOpticalViewProvider opticalViewProvider, IElementsViewsRepository elementsViewsRepository, Dictionary<ApplyMode, string> modes)
        {
            _view = view;
            _opticalViewProvider = opticalViewProvider;
            _modes = modes;
            ElementsViewsRepository = elementsViewsRepository;
            _elementsBreadCrumb = new List<IElement>();
        }

        #endregion

        #region IPresenter implementation

        protected ApplyMode CurrentMode
        {
            get { return _view.SelectedMode; }
        }

        public virtual void LoadModel()
        {
            _view.DisplayModes(_modes);
            // Restores the last mode before resolving its root, so the first screen matches the
            // stored mode.
            _view.SelectedMode = ElementsViewsRepository.LastSelectedMode;
            IElement rootElement = ElementsViewsRepository.GetModeRootElement(_view.SelectedMode);
            ChangeElementPresenter(rootElement);
        }

        public virtual void Attach()
        {
            _view.ElementExpand += OnElementExpand;
            _view.ElementBack += OnElementBack;
            _view.ModeChanged += OnModeChanged;
            _view.Attach();
        }

        void OnModeChanged(object sender, EventArgs eventArgs)
        {
            // Snapshot taken before clearing, because ChangeElementPresenter adds the new root
            // only when navigation goes ahead.
            List<IElement> previousBreadCrumb = new List<IElement>(_elementsBreadCrumb);
            _elementsBreadCrumb.Clear();
            IElement rootElement = ElementsViewsRepository.GetModeRootElement(_view.SelectedMode);
            ChangeElementPresenter(rootElement);
            if (_elementsBreadCrumb.Count == 0)
            {
                // Navigation was blocked: the old element, its path and its mode stay.
                _elementsBreadCrumb.AddRange(previousBreadCrumb);
                _view.SelectedMode = ElementsViewsRepository.LastSelectedMode;
                return;
            }
            // The mode is stored only after navigation succeeded.
            ElementsViewsRepository.LastSelectedMode = _view.SelectedMode;
        }

        public virtual void Detach()
        {
            _view.Detach();
            _view.ElementExpand -= OnElementExpand;
            _view.ElementBack -= OnElementBack;
            _view.ModeChanged -= OnModeChanged;

            // The nested presenter is detached as well, then cleared so that Validate and
            // UpdateModel report true afterwards.
            if (_currentElementPresenter != null)
            {
                _currentElementPresenter.Detach();
            }
            _currentElementPresenter = null;
        }

        public virtual bool Validate()
        {
            if (_currentElementPresenter == null)
            {
                return true;
            }

            return _currentElementPresenter.Validate();
        }

        public virtual bool UpdateModel()
        {
            if (_currentElementPresenter == null)
            {
                return true;
            }

            return _currentElementPresenter.UpdateModel();
        }

        #endregion

        #region Private Methods

        void OnElementExpand(object sender, EventArgs eventArgs)
        {
            // Needs a current presenter, so LoadModel must already have run; the target is
            // whatever that presenter reports as SelectedElement.
            ChangeElementPresenter(_currentElementPresenter.SelectedElement);
        }

        void OnElementBack(object sender, EventArgs eventArgs)
        {
            // At the root there is nothing to go back to.
            if (_elementsBreadCrumb.Count <= 1)
            {
                return;
            }

            // With [Root, A, B], B is removed and A is shown again.
            IElement elementToRemove = _elementsBreadCrumb[_elementsBreadCrumb.Count - 1];
            IElement newCurrentElement = _elementsBreadCrumb[_elementsBreadCrumb.Count - 2];

            ChangeElementPresenter(newCurrentElement, elementToRemove);
        }

        void ChangeElementPresenter(IElement element)
        {
            ChangeElementPresenter(element, null);
        }

        void ChangeElementPresenter(IElement element, IElement elementToRemove)
        {
            // A null target, or a current presenter that fails Validate or UpdateModel, leaves the
            // breadcrumb, view and presenter unchanged.
            if (element == null) return;
            if (_currentElementPresenter != null)
            {
                if (!_currentElementPresenter.Validate() || !_currentElementPresenter.UpdateModel())
                {
                    return;
                }
                _currentElementPresenter.Detach();
            }

            // Going back removes the top entry, and any other move adds the target.
            if (elementToRemove != null)
            {
                _elementsBreadCrumb.Remove(elementToRemove);
            }
            else
            {
                _elementsBreadCrumb.Add(element);
            }

            _currentElementView = ElementsViewsRepository.GetAssociatedView(element);
            _currentElementPresenter = _currentElementView.GetPresenter(element, _opticalViewProvider);
            // A non-null elementToRemove marks back navigation, so the new presenter gets
            // ExpandElement false and both it and the host view fade.
            _currentElementPresenter.ExpandElement = elementToRemove == null;
            // Attach comes before LoadModel so the presenter is subscribed before its view is
            // filled.
            _currentElementPresenter.Attach();
            _currentElementPresenter.LoadModel();

            Transition transition = (_currentElementPresenter.ExpandElement) ? Transition.BackToBeginning : Transition.FadeInOut;
            _view.DisplayElementView(_currentElementView, transition);
            // A single entry means the root is on screen, so back is disabled.
            _view.CanRequestBack = _elementsBreadCrumb.Count > 1;
            _view.Title = element.NavigationTitle;
            _view.BackText = element.BackText;
        }

        public void ExpandElement(IElement element)
        {
            ChangeElementPresenter(element);
        }
        #endregion
    }
}
