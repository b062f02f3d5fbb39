/*
 * Wraps a single string for the MVVM Toolkit messenger; recipients read it as Value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages;

public class PermissionDisclosureMessage : ValueChangedMessage<string>
{
    public PermissionDisclosureMessage (string value) : base (value)
    {

    }
}
