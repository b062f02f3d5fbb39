/*
 * Delivers a FeederCalibrationResult to messenger recipients registered for this type, exposed as
 * Value.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;

using Ralsanex.CalvaVel.App.Models;

namespace Ralsanex.CalvaVel.App.Messages;

public class FeederCalibrationLoadedMessage : ValueChangedMessage<FeederCalibrationResult>
{
    public FeederCalibrationLoadedMessage (FeederCalibrationResult value) : base (value)
    {

    }
}
