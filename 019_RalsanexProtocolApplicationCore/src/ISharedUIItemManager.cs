/*
 * Manages one shared UI item through a settable item builder and presenter builder. Its methods
 * create and destroy the item, apply configuration changes to it and attach the presenter builder.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;



namespace Ralsanex.Protocol.Application.Core

{
    public interface ISharedUIItemManager

    {

        ISharedUIItemBuilder ItemBuilder { get; set; }



        ISharedUIItemPresenterBuilder PresenterBuilder { get; set; }



        void CreateItem();



        void DestroyItem();



        void ApplyConfigurationChangesOnItem();



        void SetPresenterBuilderOnItem();

    }

}
