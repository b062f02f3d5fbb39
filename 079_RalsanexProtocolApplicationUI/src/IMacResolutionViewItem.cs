using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFTestTrafficGeneratorTypes;


namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface definition for the MacResolutionViewItem
    /// </summary>
    public interface IMacResolutionViewItem : ITextViewItem
    {
        #region Publics

        /// <summary>
        /// Set the background color to status color
        /// </summary>
        void SetBackground(StreamGenerator.MacResolvedDestAddrState macAddressState);

        /// <summary>
        /// Sets the text to the mac generator status string
        /// </summary>
        void SetText(string labelText);
        #endregion
    }
}
