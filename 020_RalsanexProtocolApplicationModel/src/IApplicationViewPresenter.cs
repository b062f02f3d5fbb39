/*
 * Presenter contract with paired connect and disconnect calls for its view and for its models,
 * plus a synchronization event.
 */
namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using System;

    public interface IApplicationViewPresenter {

        void ConnectView();

        void DisconnectView();


        void ConnectModels();

        void DisconnectModels();


        event EventHandler ViewSynchronizedWithModelsEvent;
    }
}
