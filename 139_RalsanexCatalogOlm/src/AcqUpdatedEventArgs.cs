namespace Ralsanex.Catalog.Olm
{
    using System;

    public class AcqUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the progression.
        /// </summary>
        public int Progression { get; private set; }
        
        /// <summary>
        /// Gets the wavelength.
        /// </summary>
        public double Wavelength { get; private set; }

        /// <summary>
        /// Gets the name of the channel.
        /// </summary>
        public string ChannelName { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this is tunable.
        /// </summary>
        public bool Tunable { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is acquiring many measurements using MPO Switch.
        /// </summary>
        public bool MpoAcquisition { get; private set; }

        /// <summary>
        /// Gets the current port number being acquired. Independent of port or fiber (MPO). For MPO is Port + Fiber.
        /// </summary>
        public int PortNumber { get; private set; }

        /// <summary>
        /// Initializes a new instance of the AcqUpdatedEventArgs class.
        /// </summary>
        public AcqUpdatedEventArgs(int progression, double wavelength, bool tunable, string channelName, bool mpoAcquisition, int portNumber)
        {
            Progression = progression;
            Wavelength = wavelength;
            Tunable = tunable;
            ChannelName = channelName;
            MpoAcquisition = mpoAcquisition;
            PortNumber = portNumber;
        }
    }
}
