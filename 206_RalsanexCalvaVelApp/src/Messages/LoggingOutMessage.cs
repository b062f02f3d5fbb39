/*
 * Carries one string to messenger recipients, read from the inherited Value property.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages;

public class LoggingOutMessage : ValueChangedMessage<string>
{
    public LoggingOutMessage (string value) : base (value)
    {

    }
}
