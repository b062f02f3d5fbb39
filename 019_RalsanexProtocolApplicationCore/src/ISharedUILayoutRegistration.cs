/*
 * Registration of presenter builders by view ID. Entries are added and removed, then committed
 * with ApplyModifications, which CanApplyModifications reports on, and AppliedSharedUIItemIDs
 * lists the applied items.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    public interface ISharedUILayoutRegistration
    {
        void AddItemPresenterBuilder(ViewID id, ISharedUIItemPresenterBuilder builder);



        void RemoveItemPresenterBuilder(ViewID id);



        void ApplyModifications();



        bool CanApplyModifications { get; }



        IList<ViewID> AppliedSharedUIItemIDs { get; }
    }
}
