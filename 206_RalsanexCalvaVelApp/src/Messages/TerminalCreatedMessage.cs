/*
 * Carries one string through the messenger; recipients read it from Value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages;

public class TerminalCreatedMessage : ValueChangedMessage<string>
{
    public TerminalCreatedMessage (string value) : base (value)
    {

    }
}
