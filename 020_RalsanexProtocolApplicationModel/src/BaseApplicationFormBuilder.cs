/*
 * Tracks an application form for a builder that is activated separately. CreateForm gets the form
 * from the subclass, wraps its controls and subscribes to its showing, hiding, closed and
 * destroying events. Every activation change and every show, hide or close calls UpdateConnection
 * with the current activation and visibility, which subclasses override to connect or disconnect a
 * presenter. Destruction unsubscribes and unwraps the form. If the destroyed form is the current
 * one, the subclass hook runs and the form is forgotten.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    internal abstract class BaseApplicationFormBuilder<TForm,TIView> : IApplicationFormBuilder<TForm>
    	where TForm: class,IApplicationForm,TIView
    	where TIView: IApplicationViewContent
    {
        public bool IsActivated { get; private set; }
        
        protected IWorkContext WorkContext { get; private set; }
        
        /// <summary>
        /// The most recently created form; destroying an older form leaves it unchanged.
        /// </summary>
        private TForm ApplicationForm { get; set; }
        
        /// <summary>
        /// Remembered so that Activate and Deactivate can pass it on to UpdateConnection.
        /// </summary>
        private bool FormIsShowing { get; set; }

        protected BaseApplicationFormBuilder(IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            this.WorkContext = workContext;
        }

        /// <summary>
   		/// Creates a form with the ApplicationForm interface
   		/// </summary>
   		/// <returns>The created form</returns>
        protected abstract TForm OnCreateForm();

        /// <summary>
        /// Creates the form, wraps its controls in view items and follows its showing, hiding and
        /// closing until it is disposed.
        /// </summary>
        public TForm CreateForm()
        {
            TForm form = OnCreateForm();
            ApplicationForm = form;

            form.WrapControlsInViewItems(WorkContext.Services.GetService<IApplicationUIFactory>());

            form.AppFormShowing += OnFormShowing;
            form.AppFormHiding += OnFormHiding;
            form.AppFormClosed += OnFormClosed;
            form.AppFormDestroying += OnFormDestroying;

            // OnInitialize runs after the events are attached, so the subclass receives a fully
            // wired form.
            OnInitialize(form);
            return form;
        }

        /// <summary>
        /// The disposed form leaves the builder: its events are dropped and its view items
        /// released.
        /// </summary>
        private void OnFormDestroying(object sender, EventArgs e)
        {
            // The form comes from the sender, so a form from an earlier CreateForm call is
            // unhooked as well.
            TForm form = (TForm)sender;

            form.AppFormShowing -= OnFormShowing;
            form.AppFormHiding -= OnFormHiding;
            form.AppFormClosed -= OnFormClosed;
            form.AppFormDestroying -= OnFormDestroying;

            form.UnwrapControlsFromViewItems();

            // Only the current form triggers the subclass hook; an older form being destroyed does
            // not clear the current one.
            if (ReferenceEquals(ApplicationForm, form))
            {
                OnApplicationFormDestroying();
                ApplicationForm = null;
            }
        }

        private void OnFormShowing(object sender, EventArgs e)
        {
            // Showing while deactivated throws; OnFormClosed has no such check, so a form can
            // close while inactive.
            Guard.ThrowIfFalse(
                IsActivated,
                new ApplicationException("Normally, we should be activated BEFORE being asked to show the form")
            );
            FormIsShowing = true;
            UpdateConnection(IsActivated, FormIsShowing);
        }

        private void OnFormHiding(object sender, EventArgs e)
        {
            Guard.ThrowIfFalse(
               IsActivated,
               new ApplicationException("Normally, we should be activated BEFORE being asked to show the form")
            );

            // FormIsShowing is false afterwards either way.
            if (FormIsShowing)
            {
                FormIsShowing = false;
            }
            UpdateConnection(IsActivated, FormIsShowing);
        }

        private void OnFormClosed(object sender, EventArgs e)
        {
            if (FormIsShowing)
            {
                FormIsShowing = false;
            }
            UpdateConnection(IsActivated, FormIsShowing);
        }

        /// <summary>
        /// Activating twice throws; if the form is already showing, true visibility is passed on,
        /// so the subclass can connect at once.
        /// </summary>
        void IActivable.Activate()
        {
            Guard.ThrowIfTrue(
                IsActivated,
                new ApplicationException("Trying to activate an ApplicationFormBuilder that is already activated")
            );
            IsActivated = true;
            UpdateConnection(IsActivated, FormIsShowing);
        }

        void IActivable.Deactivate()
        {
            Guard.ThrowIfFalse(
                IsActivated,
                new ApplicationException("Trying to deactivate an ApplicationFormBuilder that was not activated")
            );
            IsActivated = false;
            UpdateConnection(IsActivated, FormIsShowing);
        }

        [CoverageExcludeAttribute]
        protected virtual void OnInitialize(TForm form)
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationFormDestroying()
        { }

        [CoverageExcludeAttribute]
        protected virtual void UpdateConnection(bool isActivated, bool isFormShown)
        { }
    }
}
