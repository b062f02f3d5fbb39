/*
 * Registers and unregisters ISelectionModelListener instances so they receive selection
 * notifications.
 */
using Ralsanex.Protocol.Client.Framework.Types;



namespace Ralsanex.Protocol.Application.Core

{
    public interface ISelectionModelListenerRegistration

    {

        void RegisterSelectionModelListener(ISelectionModelListener listener);



        void UnregisterSelectionModelListener(ISelectionModelListener listener);

    }

}
