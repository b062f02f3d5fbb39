/*
 * Publishes an FmsOpticalDevicePort through the messenger; recipients get it from the inherited
 * Value property.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

using Ralsanex.CalvaVel.App.Models;

namespace Ralsanex.CalvaVel.App.Messages;

public class FmsOpticalDevicePortMessage : ValueChangedMessage<FmsOpticalDevicePort>
{
    public FmsOpticalDevicePortMessage (FmsOpticalDevicePort value) : base (value)
    {

    }
}
