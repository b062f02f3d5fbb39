/*
 * String message; T, any reference type, only makes each closed generic a distinct message type.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages;

public class LoadFeederCalibrationMessage<T> : ValueChangedMessage<string> where T : class
{
    public LoadFeederCalibrationMessage (string value) : base (value)
    {
    }
}
