/*
 * Event data carrying an OlmMessage, the buttons to show, and the resulting MessageBoxResult.
 */
using System;

namespace Ralsanex.Catalog.Olm
{
    public class OlmMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to a single OK button.
        /// </summary>
        public OlmMessageEventArgs(OlmMessage olmMessage)
            : this(olmMessage, WindowButtons.OK)
        {
        }

        public OlmMessageEventArgs(OlmMessage olmMessage, WindowButtons windowButtons)
        {
            OlmMessage = olmMessage;
            WindowButtons = windowButtons;
        }

        public OlmMessage OlmMessage { get; private set; }
        
        public WindowButtons WindowButtons { get; private set; }

        /// <summary>
        /// This is the only publicly settable property, which lets a handler record the answer on
        /// the args.
        /// </summary>
        public MessageBoxResult MessageBoxResult { get; set; }
    }
}
