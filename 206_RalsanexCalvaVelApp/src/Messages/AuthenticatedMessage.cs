/*
 * Carries one string payload through the MVVM Toolkit messenger, read back via Value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages;

public class AuthenticatedMessage : ValueChangedMessage<string>
{
    public AuthenticatedMessage (string value) : base (value)
    {

    }
}
