namespace Ralsanex.Kernos.SoftwareOptions
{
    using System;

    /// <summary>
    /// Provides options data for the OptionsChanged event.
    /// </summary>
    public class OptionsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes options configuration identifier and available options to apply activation 
        /// key changes to.
        /// </summary>
        /// <param name="identifier">options configuration identifier.</param>
        /// <param name="optionsInformation">Represents the specified options configuration.</param>
        public OptionsChangedEventArgs(string identifier, OptionInformation[] optionsInformation)
        {
            // The array is kept by reference, so later changes to it by the raiser or handlers are
            // seen by all handlers.
            this.Identifier = identifier;
            this.OptionsInformation = optionsInformation;
        }

        /// <summary>
        /// Gets options configurations identifier.
        /// </summary>
        public string Identifier
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the options Information available.
        /// </summary>
        public OptionInformation[] OptionsInformation
        {
            get;
            private set;
        }
    }
}
