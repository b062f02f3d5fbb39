/*
 * Internal text-input settings for DSN/PDH fields. They add a read-only mask string and a settable
 * position utility to the general ITextInputSettings.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    internal interface IDsnPdhTextInputSettings : ITextInputSettings
    {
        #region Properties - Public

        string MaskString { get; }

        ITFDsnPdhPositionUtil DsnPdhPositionUtil { get; set; }

        #endregion
    }
}
