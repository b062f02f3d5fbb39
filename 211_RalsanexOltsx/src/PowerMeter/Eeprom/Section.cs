using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Ralsanex.Kernos.Optical;
using Ralsanex.EepromSections;
using Ralsanex.Oltsx.Generics;

namespace Ralsanex.Oltsx.PowerMeter.Eeprom
{
    /// <summary>
    /// Collection of channels
    /// </summary>
    [Serializable]
    public class ChannelCollection : System.Collections.ObjectModel.Collection<Channel>, System.ICloneable, Ralsanex.Kernos.ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
    {
        /// <summary>
        /// Holds the deserialized channels until OnDeserialization runs, because items cannot be
        /// added to the collection while its own constructor is still running; it is null at every
        /// other time.
        /// </summary>
        private Channel[] loadedItems = null;
        
        /// <summary>
        /// Initializes a new instance of Channel Collection
        /// </summary>
        public ChannelCollection()
        {

        }

        /// <summary>
        /// Initializes a new instance of Channel Collection
        /// </summary>
        public ChannelCollection(IList<Channel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of class ChannelCollection
        /// from a previously serialized instance
        /// </summary>
        /// <param name="info">A Kernos.ISerializationInfo object containing
        /// the information required to serialize the new ChannelCollection object</param>
        /// <param name="context">A Kernos.ISerializationInfo object containing
        /// the information required to serialize the new ChannelCollection object</param>
        [CLSCompliant(false)]
        protected ChannelCollection(Ralsanex.Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Only the array is captured here; the collection stays empty until OnDeserialization
            // copies these items in.
            loadedItems = (Channel[])info.GetValue("items", typeof(Channel[]));

        }

        /// <summary>
        /// Compatibility method. Not used by .NET framework.
        /// Required by ISerializable, fills a ISerializationInfo instance with
        /// data necessary to serialize the ChannelCollection.
        /// </summary>
        /// <param name="info">A Kernos.ISerializationInfo object containing
        /// the information required to serialize the ChannelCollection object</param>
        /// <param name="context">A Kernos.ISerializationInfo object containing
        /// the information required to serialize the ChannelCollection object</param>
        [CLSCompliant(false)]
        public virtual void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The items are copied into a plain array so that the serialized form is the "items"
            // value that the deserialization constructor reads back.
            Channel[] items = new Channel[this.Count];
            CopyTo(items, 0);
            info.AddValue("items", items);

        }
     
        /// <summary>
        /// Overrides IDeserializationCallback method.
        /// This method is called after object is constructed.
        /// </summary>
        /// <param name="sender">Caller</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // This is null when the instance was not built from serialized data or was already
            // populated, so a second call adds nothing twice.
            if (loadedItems != null)
            {

                foreach (Channel item in loadedItems)
                {
                    Add(item);
                }

                // The temporary array is released so that a later callback cannot append the same
                // channels again.
                loadedItems = null;
            }
        }

        /// <summary>
        /// Clones current instance of ChannelCollection
        /// </summary>
        public virtual object Clone()
        {
            // Channels that implement ICloneable are deep-copied. Any other channel is shared by
            // reference between the original and the clone.
            ChannelCollection clone = new ChannelCollection();

            foreach (Channel item in this.Items)
            {
                ICloneable cloneable = item as ICloneable;

                if (cloneable != null)
                {
                    clone.Add((Channel)cloneable.Clone());
                }
                else
                {
                    clone.Add(item);
                }
            }
                        
            return clone;
        }
     
        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this object.
        /// </returns>
        public override string ToString()
        {
            return "Channels";
        }

    }

    /// <summary>
    /// Represents an Eeprom section related to
    /// modulewide settings on power meter.
    /// </summary>
    [CLSCompliant(false)]
    public class Section : BaseEepromSection
    {
        
        /// <summary>
        /// The default identifier for this type of section
        /// </summary>
        public const int DefaultSectionId = 0x342d; // 13328
        
        /// <summary>
        /// Latest version major number supported by this kind of section.
        /// </summary>
        public const byte LatestVersionMajor = 1;

        /// <summary>
        /// Latest version minor number supported by this kind of section.
        /// </summary>
        public const byte LatestVersionMinor = 0;

        /// <summary>
        /// Module-wide option bits. Bit 0 of byte 0 is trigger input, bit 1 trigger output, bit 2
        /// sync input and bit 3 sync output. The array starts empty, so every option reads false
        /// until it is set.
        /// </summary>
        private byte[] rawHardwareOptions = new byte[]{};
        
        private ChannelCollection channels = new ChannelCollection();

        /// <summary>
        /// Protected constructor. Instances are created through the section's factory.
        /// </summary>
        /// <param name="headerEepromSection">An EepromSectionHeader describing core Eeprom Section's header</param>
        protected Section (EepromSectionHeader headerEepromSection) 
            :base(headerEepromSection)
        {
            // Only major version 1 is accepted by the read path, so this list and
            // LatestVersionMajor must change together.
            base.SupportedVersions = new Version[] { new Version(Section.LatestVersionMajor, Section.LatestVersionMinor) };
        }

        /// <summary>
        /// Reads core section from a stream.
        /// </summary>
        /// <param name="inputStream">Input stream containing core section data</param>
        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
            // check unsupported version

            if (base.HeaderSection.CurrentVersion.Major != Section.LatestVersionMajor)
            {
                // This rejects any other major version before a single byte is consumed, so the
                // stream position is left unchanged.
                throw new UnsupportedVersionException(base.HeaderSection.CurrentVersion);
            }

            EepromDataReader reader = new EepromDataReader(inputStream);

            // Both fields are reset first so that a partial read or a rejected version never mixes
            // old values with new ones.
            rawHardwareOptions = new byte[] { };
            channels = new ChannelCollection();

            bool readVersionSuccess = false;

            // Read Hardware options
            if (base.HeaderSection.CurrentVersion >= new Version(1, 0))
            {
                rawHardwareOptions = reader.ReadByteArray();

                // The channel count is stored as one byte, which limits a section to 255 channels.
                byte totalChannels = reader.ReadByte();

                for (byte i = 0; i < totalChannels; i++)
                {
                    Channel channel = new Channel();
                    // Each channel carries its own option bytes. Bits 0 to 3 are cooled detector,
                    // analog output, auto wavelength and auto wavelength scan, in that order.
                    byte[] rawHardware = reader.ReadByteArray();
                    channel.DetectorCooled = GetHardwareOption(rawHardware, 0);
                    channel.AnalogOutputPresent = GetHardwareOption(rawHardware, 1);
                    channel.AutoWavelengthSupported = GetHardwareOption(rawHardware, 2);
                    channel.AutoWavelengthScanSupported = GetHardwareOption(rawHardware, 3);
                    
                    
                    // The numeric codes 1 to 5 are part of the stored format. The write path
                    // stores the enum value itself, so the DetectorType enum values must equal
                    // these codes for a written section to read back the same.
                    byte detectorType = reader.ReadByte();

                    switch (detectorType)
                    {
                        case 1:
                            channel.DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs;
                            break;
                        case 2:
                            channel.DetectorType = Ralsanex.Kernos.Optical.DetectorType.Silicon;
                            break;
                        case 3:
                            channel.DetectorType = Ralsanex.Kernos.Optical.DetectorType.SilInGaAs;
                            break;
                        case 4:
                            channel.DetectorType = Ralsanex.Kernos.Optical.DetectorType.SilInGaAsDual;
                            break;
                        case 5:
                            channel.DetectorType = Ralsanex.Kernos.Optical.DetectorType.Germanium;
                            break;
                        // A code of 0 or any unknown code maps to Unknown instead of failing, so
                        // images written with newer detector codes still load.
                        case 0:
                        default:
                            channel.DetectorType = Ralsanex.Kernos.Optical.DetectorType.Unknown;
                            break;
                    }
                    
                    channel.DetectorSize = reader.ReadDouble();

                    channels.Add(channel);
                }

                // This is only reached when the version 1.0 layout was parsed; any other minor
                // version below 1.0 falls through to the exception below.
                readVersionSuccess = true;

            }

        
            if (!readVersionSuccess)
            {
                throw new UnsupportedVersionException(base.HeaderSection.CurrentVersion);
            }

        }

        /// <summary>
        /// Writes core section to a stream
        /// </summary>
        /// <param name="outputStream">Stream where data must be written</param>
        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
            EepromDataWriter writer = new EepromDataWriter(outputStream);

            // Write Hardware Options
            if (base.HeaderSection.UpgradeVersion >= new Version(1, 0))
            {

                // The module option bytes are written with their full original length, so bits
                // this class does not name are preserved.
                writer.WriteByteArray(rawHardwareOptions);


                // The cast truncates silently: 256 channels would write a count of 0 while still
                // writing all 256 channel records, and the image could then not be read back.
                writer.WriteByte((byte)channels.Count);

                foreach (Channel channel in channels)
                {
                    // One byte holds the four per-channel bits. Unlike the module block, option
                    // bits that were read but not named here are not kept on rewrite.
                    byte[] rawHardware = new byte[1];
                    
                    SetHardwareOption(ref rawHardware, 0, channel.DetectorCooled);
                    SetHardwareOption(ref rawHardware, 1, channel.AnalogOutputPresent);
                    SetHardwareOption(ref rawHardware, 2, channel.AutoWavelengthSupported);
                    SetHardwareOption(ref rawHardware, 3, channel.AutoWavelengthScanSupported);

                    writer.WriteByteArray(rawHardware);
                    writer.WriteByte((byte)channel.DetectorType);
                    writer.WriteDouble(channel.DetectorSize);
                }


            }

        }

        /// <summary>
        /// Gets or sets the full block of hardware options
        /// </summary>
        public byte[] RawHardwareOptions 
        {
            get { return rawHardwareOptions; }
            set 
            {
                // Null is refused because the option getters and setters rely on a non-null array.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                rawHardwareOptions = value; 
            }
        }

        /// <summary>
        /// Trigger Input Present hw option
        /// </summary>
        public bool TriggerInputPresent
        {
            get { return GetHardwareOption(rawHardwareOptions, 0); }
            set { SetHardwareOption(ref rawHardwareOptions ,0, value); }
        }

        /// <summary>
        /// Trigger Output Present hw option
        /// </summary>
        public bool TriggerOutputPresent
        {
            get { return GetHardwareOption(rawHardwareOptions, 1); }
            set { SetHardwareOption(ref rawHardwareOptions, 1, value); }
        }

        /// <summary>
        /// Synchronization Input present hw option
        /// </summary>
        public bool SynchronizationInputPresent
        {
            get { return GetHardwareOption(rawHardwareOptions, 2); }
            set { SetHardwareOption(ref rawHardwareOptions, 2, value); }
        }

        /// <summary>
        /// Synchronization Output present hw option
        /// </summary>
        public bool SynchronizationOutputPresent
        {
            get { return GetHardwareOption(rawHardwareOptions, 3); }
            set { SetHardwareOption(ref rawHardwareOptions, 3, value); }
        }

        /// <summary>
        /// Channels
        /// </summary>
        public ChannelCollection Channels
        {
            get { return channels; }
            // Null is refused because the write path enumerates this collection.
            set { 
                if (value ==  null)
                {
                    throw new ArgumentNullException("Channels");
                }
                channels = value; 
            }
        }


        /// <summary>
        /// A single shared factory for the section ID 0x342D and version 1.0; getFactory and
        /// GetFactory both return it.
        /// </summary>
        private static EepromSectionFactory factory = new Factory();

        /// <summary>
        /// Sections' factory
        /// </summary>        
        public static EepromSectionFactory getFactory()
        {
            return factory;
        }

        private class Factory : EepromSectionFactory
        {
            public Factory()
                : base(0x342D, new Version(1,0))
            {
            }

            /// <summary>
            /// CreateNewInstance
            /// </summary>
            /// <param name="headerEepromSection">headerEepromSection</param>
            /// <returns>A PowerMeter.Eeprom.Section instance.</returns>
            protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
            {
                return new Section(headerEepromSection);
            }
        }

        /// <summary>
        /// Gets the familly section factory
        /// </summary>
        /// <returns>The factory</returns>
        public static EepromSectionFactory GetFactory()
        {
            return Section.factory;
        }

        /// <summary>
        /// Both a bit past the end of the array and a null array return false, so options missing
        /// from a short image read as not present.
        /// </summary>
        private bool GetHardwareOption(byte[] rawHardwareOptions, int bit)
        {
            try
            {
                BitArray options = new BitArray(rawHardwareOptions);
                return options.Get(bit);
            }
            catch {
                return false;
            }
        }

        private void SetHardwareOption(ref byte[] rawHardwareOptions, int bit, bool value)
        {
            // The array grows to hold the target byte and is zero-filled, so setting bit 9 on an
            // empty array gives 2 bytes with only byte 1 bit 1 set.
            if (rawHardwareOptions.Length <= (bit / 8))
            {
                byte[] temp = new byte[(bit / 8) + 1];

                Array.Copy(rawHardwareOptions, temp, rawHardwareOptions.Length);

                rawHardwareOptions = temp;
            }

            if (value == true)
            {
                // Bits are little-endian within each byte, matching BitArray: bit 3 is mask 0x08
                // in byte 0.
                rawHardwareOptions[bit / 8] |= (byte)(1 << (bit % 8));
            }
            else
            {

                // Clearing a bit can still grow the array, so its length alone does not show which
                // options are set.
                rawHardwareOptions[bit / 8] &= (byte)~(1 << (bit % 8));
            }
        }

        /// <summary>
        /// Converts this instance to string representation
        /// </summary>
        /// <returns>A string</returns>
        public override string ToString()
        {
            return "Power Meter Section";
        }
    }
}
