/*
 * Builder, also activable, that creates a presenter for a given shared UI item and can destroy it
 * again.
 */
namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface ISharedUIItemPresenterBuilder : IApplicationBuilder, IActivable {

        void CreatePresenter(ISharedUIItem sharedUIItem);

        void DestroyPresenter();
    }
}
