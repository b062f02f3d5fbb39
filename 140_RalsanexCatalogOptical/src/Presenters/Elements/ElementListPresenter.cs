/*
 * Presents an ElementList in a list view and keeps the list's Selected and Checked elements, and
 * whether the duplicate, delete and export commands are enabled, in step with the view. LoadModel
 * redraws the list, restores its checked element, drops a selection that no longer exists and
 * reapplies the rest. View events then go through handlers that change the model first and copy
 * the result back to the view. Only Attach subscribes those handlers. A duplicate is kept in a
 * private field so that SelectedElement reports it instead of the view's current element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Catalog.Optical.Views.Elements;

namespace Ralsanex.Catalog.Optical.Presenters.Elements
{
    public class ElementListPresenter : IElementPresenter
    {
        #region Private fields

        readonly IElementListView _view;
        readonly IOpticalViewProvider _opticalViewProvider;
        readonly ElementList _elementList;
        /// <summary>
        /// Set by OnDuplicateRequest from Duplicate's out value; while non-null it takes precedence
        /// over the view's current element in SelectedElement.
        /// </summary>
        IElement _selectedElement;
        /// <summary>
        /// Re-entrancy guard for OnElementChecked, so the view update that handler makes cannot run
        /// the handler again.
        /// </summary>
        bool _checkElementInProgress = false;

        #endregion

        #region IElementPresenter implementation

        /// <summary>
        /// Element to navigate into: the held duplicate if there is one, otherwise whatever the
        /// view marks as current.
        /// </summary>
        public IElement SelectedElement
        {
            get
            {
                if (_selectedElement != null)
                {
                    return _selectedElement;
                }
                return _view.CurrentElement;
            }
        }

        /// <summary>
        /// True for forward navigation and false when coming back; it starts as true and must be
        /// set before LoadModel, which picks the transition from it.
        /// </summary>
        public bool ExpandElement { get; set; }

        #endregion

        #region Constructor

        public ElementListPresenter(IElementListView view, IOpticalViewProvider opticalViewProvider, ElementList elementList)
        {
            _view = view;
            _opticalViewProvider = opticalViewProvider;
            _elementList = elementList;
            ExpandElement = true;
        }

        #endregion

        #region IPresenter Members

        public void LoadModel()
        {
            // Forward navigation restarts the view with BackToBeginning, while a return to this
            // list fades instead.
            Transition transition = (ExpandElement) ? Transition.BackToBeginning : Transition.FadeInOut;
            LoadModelIntern(transition);
        }

        void LoadModelIntern(Transition transition)
        {
            // Order matters: the display is refreshed before drawing and the check mark is
            // restored, and only then is the selection validated and reapplied, so the command
            // buttons match it.
            _elementList.RefreshDisplay();
            _view.DisplayList(_elementList, transition);
            _view.CheckElement(_elementList.Checked, true);

            // If current selected element no longer exists in the list, deselect it.
            if (!_elementList.Exists(x => ReferenceEquals(x, _elementList.Selected)))
            {
                // The existence test compares by reference, so an equal but distinct instance does
                // not keep the selection.
                _elementList.Selected = null;
            }

            // This also refreshes the command buttons, and a null selection leaves all three
            // disabled.
            SelectElement(_elementList.Selected);
        }

        public void Attach()
        {
            _view.ElementChecked += OnElementChecked;
            _view.ElementSelected += OnElementSelected;
            _view.ElementExpanded += OnElementExpanded;
            _view.RevertRequest += OnRevertRequest;
            _view.DuplicateRequest += OnDuplicateRequest;
            _view.DeleteRequest += OnDeleteRequest;
            _view.ImportRequest += OnImportRequest;
            _view.ExportRequest += OnExportRequest;
            // Handlers are hooked before the view attaches, and Detach unhooks them only after the
            // view detaches.
            _view.Attach();
        }

        public void Detach()
        {
            _view.Detach();
            _view.ElementChecked -= OnElementChecked;
            _view.ElementSelected -= OnElementSelected;
            _view.ElementExpanded -= OnElementExpanded;
            _view.RevertRequest -= OnRevertRequest;
            _view.DuplicateRequest -= OnDuplicateRequest;
            _view.DeleteRequest -= OnDeleteRequest;
            _view.ImportRequest -= OnImportRequest;
            _view.ExportRequest -= OnExportRequest;
        }

        public bool Validate()
        {
            // Nothing is edited here, so this presenter never blocks navigation away; UpdateModel
            // below behaves the same way.
            return true;
        }

        public bool UpdateModel()
        {
            return true;
        }

        /// <summary>
        /// (Called when an element is about to be expanded)
        /// Select the element that is about to be expanded in model.
        /// required when a navigation to child is made straight from a navigation of this parent
        /// </summary>
        void OnElementExpanded(object sender, EventArgs eventArgs)
        {
            _elementList.Selected = _view.CurrentElement;
        }

        void OnElementSelected(object sender, ElementEventArgs eventArgs)
        {
            SelectElement(eventArgs.Element);
        }

        void SelectElement(IElement element)
        {
            // If the list is not selectable, the model selection is left as it is and all commands
            // are disabled. A selectable list with a null element also falls through to disable
            // them.
            if (_elementList.IsSelectable)
            {
                _elementList.Selected = element;
                _view.SelectElement(element, true);

                if (element != null)
                {
                    _view.EnableDuplicate(element.IsDuplicable);
                    _view.EnableDelete(element.IsDeletable);
                    _view.EnableExport(element.IsExportable);

                    return;
                }
            }

            _view.EnableDuplicate(false);
            _view.EnableDelete(false);
            _view.EnableExport(false);
        }

        void OnElementChecked(object sender, ElementEventArgs eventArgs)
        {
            if (_checkElementInProgress)
            {
                return;
            }

            _checkElementInProgress = true;
            // The model is changed first, and the view is then re-marked while the guard is set.
            _elementList.Checked = eventArgs.Element;
            _view.CheckElement(eventArgs.Element, true);
            _checkElementInProgress = false;
        }

        void OnRevertRequest(object sender, EventArgs e)
        {
            var revertableList = _elementList as IElementRevertable;
            // A list that cannot revert to factory settings ignores the request.
            if (revertableList == null) return;
            revertableList.RevertToFactory();
            // Reloads without a transition, so the selection is checked again against the reverted
            // list.
            LoadModelIntern(Transition.None);
        }

        void OnDeleteRequest(object sender, EventArgs eventArgs)
        {
            if (_elementList.Selected == null)
            {
                return;
            }
            IElement currentChecked = _elementList.Checked;
            IElement elementToDelete = _elementList.Selected;
            IElement elementToSelect= null;
            // Picks the element to select after the deletion: the one just before the deleted
            // element, or the one after it if the deleted element is first. With [A, B, C],
            // deleting B picks A, deleting A picks B, and deleting the only element leaves null.
            for (int index = 0; index < _elementList.Count; index ++ )
            {
                IElement currentElement = _elementList[index];
                if (!ReferenceEquals(currentElement, elementToDelete))
                {
                    elementToSelect = currentElement;
                }
                else
                {
                    if (elementToSelect != null || index + 1 >= _elementList.Count)
                    {
                        break;
                    }
                    elementToSelect = _elementList[index + 1];
                    break;
                }
            }
            // Delete can refuse, and it receives the choice by ref so it can replace it; the view
            // changes only after Delete succeeds.
            if(!_elementList.Delete(elementToDelete, ref elementToSelect))
            {
                return;
            }
            _view.Remove(elementToDelete);
            SelectElement(elementToSelect);
            // Deleting can move the check, so the view is re-marked only when the model's checked
            // element changed.
            if (!ReferenceEquals(_elementList.Checked, currentChecked))
            {
                _view.CheckElement(_elementList.Checked, true);                
            }
        }

        void OnDuplicateRequest(object sender, EventArgs eventArgs)
        {
            if (_elementList.Selected == null)
            {
                return;
            }
            _selectedElement = null;
            // The out value becomes what SelectedElement returns. On success the view is asked to
            // trigger an expansion, whose target is read through SelectedElement.
            if (_elementList.Duplicate(_elementList.Selected, out _selectedElement))
            {
                _view.TriggerElementExpanded();
            }
        }

        void OnExportRequest(object sender, EventArgs eventArgs)
        {
            // Export needs a selection, and without one the request is ignored.
            if (_elementList.Selected == null)
            {
                return;
            }
            _elementList.Export(_elementList.Selected);
        }

        void OnImportRequest(object sender, EventArgs eventArgs)
        {
            // Only a successful import reloads the list, with no transition.
            if (_elementList.Import())
            {
                LoadModelIntern(Transition.None);
            }
        }

        #endregion
    }
}
