/*
 * MVP model base class that holds the work context and a list of registered presenters with no
 * duplicates; unregistering removes the presenter and then calls the abstract
 * MvpPresenterUnregistered hook so that a subclass can react.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Olm.Cuif.MvpBase;

    /// <summary>
    /// MVP base class for Models.
    /// </summary>
    public  abstract class Model : IMvpModel
    {
        #region Constructors

        protected Model(IWorkContext workContext)
        {
            this.workContext = workContext;
            registeredPresenters = new List<IMvpPresenter>();
        }

        #endregion

        #region Fields

        protected List<IMvpPresenter> registeredPresenters;

        protected IWorkContext workContext;
        #endregion
        #region Methods

        /// <summary>
        /// Both SaveModel overloads report success without doing anything unless a subclass
        /// overrides them.
        /// </summary>
        public virtual bool SaveModel()
        {
            return true;
        }

        public virtual bool SaveModel(IMvpPresenter mvpPresenter)
        {
            return true;
        }

        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Registering the same presenter twice leaves a single entry.
            if (!registeredPresenters.Contains(mvpPresenter))
            {
                registeredPresenters.Add(mvpPresenter);
            }
        }

        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            registeredPresenters.Remove(mvpPresenter);

            // The hook runs even when the presenter was never registered, because Remove's result
            // is not checked.
            MvpPresenterUnregistered(mvpPresenter);
        }

        protected abstract void MvpPresenterUnregistered(IMvpPresenter mvpPresenter);

        #endregion
    }
}
