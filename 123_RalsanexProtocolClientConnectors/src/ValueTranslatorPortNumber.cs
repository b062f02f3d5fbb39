/*
 * Turns a PortNumber into localized display text for the UI. Port1 and Port2 each map to their own
 * resource string. Any other value makes Guard throw an ArgumentException that includes the value.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// PortNumberTranslator which converts port numbers to strings suitable for
    /// UI display.
    /// <seealso cref="PortNumber"/>
    /// </summary>
    public sealed class ValueTranslatorPortNumber : ValueTranslator<PortNumber>
    {
        public ValueTranslatorPortNumber() { }

        #region ValueTranslatorPortNumber Members
        public override string ValueToString(PortNumber value)
        {
            if (value == PortNumber.Port1)
            {
                return LanguageResources.PortPosition_Port1;
            }
            else if (value == PortNumber.Port2)
            {
                return LanguageResources.PortPosition_Port2;
            }
            Guard.Throw(new ArgumentException("Unknown port number: " + value));
            // C# requires every path to return a value, and Guard.Throw is an ordinary method
            // call, so this return is needed for the method to compile.
            return null;
        }
        #endregion
    }
}
