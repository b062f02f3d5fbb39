/*
 * Lifecycle of a shared UI item: create, destroy, and apply configuration changes, all without
 * parameters.
 */
namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Kernos.UI.Framework;

    public interface ISharedUIItemBuilderController {

        void CreateItem();

        void DestroyItem();


        void ApplyConfigurationChanges();
    }
}
