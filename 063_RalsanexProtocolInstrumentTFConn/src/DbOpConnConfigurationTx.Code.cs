using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Database structure holding optical transmitter configuration values.
    /// </summary>
    [Serializable]
    public class DbOpConnConfigurationTx : DbOpConnConfigurationCoupled, IDbOpConnConfigurationTx
    {
        /// <summary>
        /// Contains the list of values accessible for the Tx <see cref="OpticalTransceiverMode"/>
        /// property.
        /// </summary>
        private DbDataValidList<OpticalTransceiverMode> m_transceiverMode;

        /// <summary>
        /// Contains the state of the Tx Laser.
        /// </summary>
        private DbData<bool> m_laserStatus;


        /// <summary>
        /// Contains the state of the WIS.
        /// </summary>
        private DbData<bool> m_wisStatus;

        /// <summary>
        /// Contains the wavelength of the laser.
        /// </summary>
        private DbDataValidList<double> m_laserWavelength;

        /// <summary>
        /// Contains the offset of the laser.
        /// </summary>
        private DbDataContainerValidRange<FrequencyOffsetContainer, IFrequencyOffsetContainer> m_frequencyOffset;

        /// <summary>
        /// Contains the state of the inverted polarity.
        /// </summary>
        private DbData<bool> m_invertedPolarityStatus;

        /// <summary>
        /// Each field is created so that no accessor returns null. The base constructor runs first
        /// and creates the inherited framing list.
        /// </summary>
        public DbOpConnConfigurationTx()
        {
            m_transceiverMode = new DbDataValidList<OpticalTransceiverMode>();
            m_laserStatus = new DbData<bool>();
            m_wisStatus = new DbData<bool>();
            // Wavelengths are picked from a list of doubles, so a chosen value has to match a list
            // entry exactly.
            m_laserWavelength = new DbDataValidList<double>();
            // The field is declared as the container range type, which lets it be returned both as
            // the concrete range and as the interface range below.
            m_frequencyOffset = new DbDataContainerValidRange<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
            m_invertedPolarityStatus = new DbData<bool>();
        }

        /// <summary>
        /// Accessor to the <see cref="TransceiverMode"/> property.
        /// </summary>
        public DbDataValidList<OpticalTransceiverMode> TransceiverMode
        {
            get
            {
                return m_transceiverMode;
            }
        }

        /// <summary>
        /// Accessor to the <see cref="LaserStatus"/> property.
        /// </summary>
        public DbData<bool> LaserStatus
        {
            get
            {
                return m_laserStatus;
            }
        }

        /// <summary>
        /// Accessor to the <see cref="WisStatus"/> property.
        /// </summary>
        public DbData<bool> WisStatus
        {
            get
            {
                return m_wisStatus;
            }
        }

        /// <summary>
        /// Accessor to the <see cref="LaserWavelength"/> property.
        /// </summary>
        public DbDataValidList<double> LaserWavelength
        {
            get
            {
                return m_laserWavelength;
            }
        }

        /// <summary>
        /// Accessor to the <see cref="FrequencyOffset"/> property
        /// </summary>
        public DbDataValidRange<FrequencyOffsetContainer> FrequencyOffset
        {
            get
            {
                return m_frequencyOffset;
            }
        }

        /// <summary>
        /// Accessor to the <see cref="InvertedPolarityStatus"/> property
        /// </summary>
        public DbData<bool> InvertedPolarityStatus
        {
            get
            {
                return m_invertedPolarityStatus;
            }
        }

        
        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnConfigurationTx.TransceiverMode"/>
        /// </summary>
        IDbDataValidList<OpticalTransceiverMode> IDbOpConnConfigurationTx.TransceiverMode
        {
            get { return this.m_transceiverMode; }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnConfigurationTx.LaserStatus"/>
        /// </summary>
        IDbData<bool> IDbOpConnConfigurationTx.LaserStatus
        {
            get { return this.m_laserStatus; }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnConfigurationTx.WisStatus"/>
        /// </summary>
        IDbData<bool> IDbOpConnConfigurationTx.WisStatus
        {
            get { return this.m_wisStatus; }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnConfigurationTx.LaserWavelength"/>
        /// </summary>
        IDbDataValidList<double> IDbOpConnConfigurationTx.LaserWavelength
        {
            get { return this.m_laserWavelength; }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnConfigurationTx.FrequencyOffset"/>
        /// </summary>
        IDbDataValidRange<IFrequencyOffsetContainer> IDbOpConnConfigurationTx.FrequencyOffset
        {
            // The interface view returns the same object typed over IFrequencyOffsetContainer.
            get { return this.m_frequencyOffset; }
        }

        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnConfigurationTx.InvertedPolarityStatus"/>
        /// </summary>
        IDbData<bool> IDbOpConnConfigurationTx.InvertedPolarityStatus
        {
            get { return this.m_invertedPolarityStatus; }
        }
    }
}
