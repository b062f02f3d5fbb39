/*
 * Translates a log event into display text by looking up the localized label for its EventType. It
 * only converts values to strings. Eight event types are handled, and any other type raises
 * NotSupportedException with the type included in the message.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public sealed class ValueTranslatorLogEventContainer : ValueTranslator<ILogEventContainer>
    {
        public override string ValueToString(ILogEventContainer value)
        {
            // value must not be null, because reading EventType on null throws before any case is
            // matched.
            switch (value.EventType)
            {
                case LoggerEventType.TestStarted:
                    return Properties.LanguageResources.TestStarted;
                case LoggerEventType.TestStopped:
                    return Properties.LanguageResources.TestStopped;
                case LoggerEventType.SystemPowerFailure:
                    return Properties.LanguageResources.PowerFailure;
                case LoggerEventType.PayloadLoopbackActivated:
                    return Properties.LanguageResources.PayloadLoopbackActivated;
                case LoggerEventType.PayloadLoopbackReleased:
                    return Properties.LanguageResources.PayloadLoopbackReleased;
                case LoggerEventType.LineLoopbackActivated:
                    return Properties.LanguageResources.LineLoopbackActivated;
                case LoggerEventType.LineLoopbackReleased:
                    return Properties.LanguageResources.LineLoopbackReleased;
                case LoggerEventType.Sdt:
                    return Properties.LanguageResources.Sdt;
            }

            Kernos.Framework.Core.Guard.Throw(new NotSupportedException("This type of log event is not supported: " + value.EventType));
            // The compiler requires every path to return a value, and the call to Guard.Throw does
            // not count as ending this path.
            return null;
        }
    }
}
