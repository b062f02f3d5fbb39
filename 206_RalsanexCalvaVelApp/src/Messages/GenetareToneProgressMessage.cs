/*
 * Carries an unsigned integer through the messenger, so the Value can never be negative.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages
{
    public class GenetareToneProgressMessage : ValueChangedMessage<uint>
    {
        public GenetareToneProgressMessage(uint value) : base(value)
        {
        }
    }
}
