/*
 * Delivers an FmsOpticalDevice; T, a reference type, only makes each closed generic a separate
 * message type.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

using Ralsanex.CalvaVel.App.Models;

namespace Ralsanex.CalvaVel.App.Messages;

public class TerminalCreatedFromSearchPageMessage<T> : ValueChangedMessage<FmsOpticalDevice> where T : class
{
    public TerminalCreatedFromSearchPageMessage (FmsOpticalDevice value) : base (value)
    {

    }
}
