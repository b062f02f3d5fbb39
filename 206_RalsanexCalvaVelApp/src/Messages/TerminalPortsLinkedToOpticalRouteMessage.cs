/*
 * String message; reference-type T only makes each closed generic a distinct type for messenger
 * registration.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages;

public class TerminalPortsLinkedToOpticalRouteMessage<T> : ValueChangedMessage<string> where T : class
{
    public TerminalPortsLinkedToOpticalRouteMessage (string value) : base (value)
    {

    }
}
