/*
 * Event arguments carrying an old and a new UpdateAction, handing both to the generic
 * ChangedEventArgs base.
 */
using Ralsanex.Fip.Device.Update;

namespace Ralsanex.Fip.Device
{
    public class UpdateActionChangedEventArgs : ChangedEventArgs<UpdateAction>
    {
        public UpdateActionChangedEventArgs(UpdateAction oldAction, UpdateAction newAction)
            : base(oldAction, newAction)
        {
        }
    }
}
