/*
 * String message; the reference-type parameter T only distinguishes closed generics, so each T
 * registers separately.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace Ralsanex.CalvaVel.App.Messages;

public class RenewFeederCalibrationMessage<T> : ValueChangedMessage<string> where T : class
{
    public RenewFeederCalibrationMessage (string value) : base (value)
    {
    }
}
