/*
 * Passes a single string to messenger recipients through the inherited Value property.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages;

public class TestCompletedMessage : ValueChangedMessage<string>
{
    public TestCompletedMessage (string value) : base (value)
    {

    }
}
