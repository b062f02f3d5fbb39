/*
 * Reports a measurement that failed because of low effective SNR, and uses a resource string as
 * its message while the inherited DefaultMessage flag is set.
 */
using System;
using Ralsanex.Seda.SignalProcessing.Properties;

namespace Ralsanex.Seda.SignalProcessing;

[Serializable]
public class EffectiveSnrTooLowException:UnableToMeasureException
{
    public EffectiveSnrTooLowException ()
    {
    }
    
    public EffectiveSnrTooLowException (string message): base (message)
    {
    }
    
    public EffectiveSnrTooLowException (string message, Exception inner): base (message, inner)
    {
    }

    public override string Message {
        get {
            if (DefaultMessage) {
                return Resources.EffectiveSnrTooLowExceptionMessage;
            }
            // When DefaultMessage is false, the base class Message is returned unchanged.
            return base.Message;
        }
    }
}
