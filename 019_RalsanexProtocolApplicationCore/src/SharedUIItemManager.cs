/*
 * Pairs an item builder with a presenter builder for one shared UI item. It forwards create,
 * destroy, apply-configuration and presenter-setting requests to the builder. Each request looks
 * for the interface it needs on the current ItemBuilder, which the layout may replace or set to
 * null, and passes an ApplicationException to Guard when that interface is absent.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    public class SharedUIItemManager : ISharedUIItemManager
    {
        #region ISharedUIItemManager

        /// <summary>
        /// Settable so that SharedUILayout can swap in a compatible builder, or set null for views
        /// it does not support; requests after a null fail the guard checks.
        /// </summary>
        public ISharedUIItemBuilder ItemBuilder { get; set; }
        public ISharedUIItemPresenterBuilder PresenterBuilder { get; set; }

        public SharedUIItemManager(ISharedUIItemBuilder itemBuilder, ISharedUIItemPresenterBuilder presenterBuilder)
        {
            PresenterBuilder = presenterBuilder;
            ItemBuilder = itemBuilder;
        }
        public void CreateItem()
        {
            // The as-cast gives null both for a null builder and for one without the controller
            // interface, so both cases fail the check.
            ISharedUIItemBuilderController biv = ItemBuilder as ISharedUIItemBuilderController;
            Guard.ThrowIfTrue(biv == null, new ApplicationException("ItemBuilder should be of type ISharedUIItemBuilderController to be able to create a sharedUIItem"));
            biv.CreateItem();
        }
        public void DestroyItem()
        {
            ISharedUIItemBuilderController biv = ItemBuilder as ISharedUIItemBuilderController;
            Guard.ThrowIfTrue(biv == null, new ApplicationException("ItemBuilder should be of type ISharedUIItemBuilderController to be able to destroy a sharedUIItem"));
            biv.DestroyItem();
        }
        public void ApplyConfigurationChangesOnItem()
        {
            ISharedUIItemBuilderController biv = ItemBuilder as ISharedUIItemBuilderController;
            Guard.ThrowIfTrue(biv == null, new ApplicationException("ItemBuilder should be of type ISharedUIItemBuilderController to be able to apply configuration changes a sharedUIItem"));
            biv.ApplyConfigurationChanges();
        }
        public void SetPresenterBuilderOnItem()
        {
            // Needs the configuration interface rather than the controller one, so a builder may
            // accept one kind of request and not the other.
            ISharedUIItemBuilderConfiguration biv = ItemBuilder as ISharedUIItemBuilderConfiguration;
            Guard.ThrowIfTrue(biv == null, new ApplicationException("ItemBuilder should be of type ISharedUIItemBuilderConfiguration to be able to set a presenterBuilder on a sharedUIItem"));
            ((ISharedUIItemBuilderConfiguration)biv).SetPresenterBuilder(PresenterBuilder);
        }
        #endregion

    }
}
