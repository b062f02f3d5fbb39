/*
 * Sends a single string through the MVVM Toolkit messenger; receivers read it from Value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages;

public class EndpointSelectedMessage : ValueChangedMessage<string>
{
    public EndpointSelectedMessage (string value) : base (value)
    {

    }
}
