/*
 * Holds ADC pipeline patch settings and an ADC model name as an EEPROM record that is saved in two
 * ways. The .NET serialization work is done in the ISerializationInfo overloads, which each field
 * is stored under its own name after the base data, and the SerializationInfo overloads reach them
 * by wrapping their argument. The binary path is driven by EepromBase: its reader constructor
 * reads a version byte and calls Read, and its writer side picks the version and calls Write. Read
 * and Write dispatch to the matching ReadVersionN or WriteVersionN. Version 2 adds the glitch
 * amplitude and trace distortion values, and version 1 records leave those at their initializer
 * values.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument.Eeprom
{
    #region class AdcPatch

    [Serializable()]
    [EepromGuidAttribute("{EC0E3B92-DF05-4AC8-9E34-E8FF1E42D43A}")]
    public class AdcPatch : EepromBase, ISerializable
    {
        #region fields

        /// <summary>
        /// These initializers are the values a field keeps when a version 1 binary record or an
        /// incomplete serialized stream doesn't supply it. C# runs them before the base
        /// constructor, so they are already set when EepromBase's reader constructor calls Read.
        /// </summary>
        private double adcPipelinePatchDurationToApply = 0.00000002;
        private double adcPipelinePatchFilterBandwidth = 5000000.0;
        private int adcPipelinePatchTriggerLevel = 400;
        private string adcModel = string.Empty;
        private double relativeGlitchAmplitude = 0.0004;
        private double highSnrMaximumTraceDistortion = 0.05;

        #endregion

        #region constructor, serialization

        public AdcPatch() : base()
        {
        }

        [CLSCompliant(false)]
        protected AdcPatch(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // If any Get call throws SerializationException, the fields not yet read keep their
            // initializer values and those already read keep the stream's values. No exception
            // reaches the caller.
            try
            {
                this.adcPipelinePatchDurationToApply = info.GetDouble("adcPipelinePatchDurationToApply");
                this.adcPipelinePatchFilterBandwidth = info.GetDouble("adcPipelinePatchFilterBandwidth");
                this.adcPipelinePatchTriggerLevel = info.GetInt32("adcPipelinePatchTriggerLevel");
                this.adcModel = info.GetString("adcModel");
                this.relativeGlitchAmplitude = info.GetDouble("relativeGlitchAmplitude");
                this.highSnrMaximumTraceDistortion = info.GetDouble("highSnrMaximumTraceDistortion");
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Wraps the framework SerializationInfo so that deserialization has a single
        /// implementation, in the ISerializationInfo constructor.
        /// </summary>
        protected AdcPatch(SerializationInfo info, StreamingContext context)
            : this((ISerializationInfo)new SerializationInfoWrapper(info), context)
        {
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Base data goes in first. The names below must match the keys the deserializing
            // constructor reads.
            base.GetObjectData(info, context);

            info.AddValue("adcPipelinePatchDurationToApply", this.adcPipelinePatchDurationToApply);
            info.AddValue("adcPipelinePatchFilterBandwidth", this.adcPipelinePatchFilterBandwidth);
            info.AddValue("adcPipelinePatchTriggerLevel", this.adcPipelinePatchTriggerLevel);
            info.AddValue("adcModel", (object)this.adcModel);
            info.AddValue("relativeGlitchAmplitude", this.relativeGlitchAmplitude);
            info.AddValue("highSnrMaximumTraceDistortion", this.highSnrMaximumTraceDistortion);
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
        }

        #endregion

        #region properties

        public double AdcPipelinePatchDurationToApply
        {
            get { return this.adcPipelinePatchDurationToApply; }
            set { this.adcPipelinePatchDurationToApply = value; }
        }

        public double AdcPipelinePatchFilterBandwidth
        {
            get { return this.adcPipelinePatchFilterBandwidth; }
            set { this.adcPipelinePatchFilterBandwidth = value; }
        }

        public int AdcPipelinePatchTriggerLevel
        {
            get { return this.adcPipelinePatchTriggerLevel; }
            set { this.adcPipelinePatchTriggerLevel = value; }
        }

        public string AdcModel
        {
            get { return this.adcModel; }
            set 
            {
                // Null and empty both store string.Empty, so a null set through here never reaches
                // the Length and CopyTo calls in the binary writers.
                if (string.IsNullOrEmpty(value) == true)
                    this.adcModel = string.Empty;
                else
                    this.adcModel = value;
            }
        }

        public double RelativeGlitchAmplitude
        {
            get { return this.relativeGlitchAmplitude; }
            set { this.relativeGlitchAmplitude = value; }
        }

        public double HighSnrMaximumTraceDistortion
        {
            get { return this.highSnrMaximumTraceDistortion; }
            set { this.highSnrMaximumTraceDistortion = value; }
        }

        #endregion

        #region save/load/version

        /// <summary>
        /// The whole binary load happens in the base constructor, which reads the version byte and
        /// calls the Read override below, so this body has nothing to add.
        /// </summary>
        internal AdcPatch(EepromBinaryReader reader) : base(reader)
        {
        }

        /// <summary>
        /// Passed with the type to the writer's version table when the version to write is chosen.
        /// Read and Write also accept version 1.
        /// </summary>
        protected internal override byte BinaryFormatVersion { get { return 2; } }

        internal override void Read(EepromBinaryReader reader, byte version)
        {
            switch (version)
            {
                case 1:
                    this.ReadVersion1(reader);
                    break;
                case 2:
                    this.ReadVersion2(reader);
                    break;
                default:
                    // Read passes false here and Write passes true for an unsupported version byte
                    // such as 3.
                    throw new UnknownEepromVersionException(false, this.GetType().FullName, version);
            }
        }

        internal override void Write(EepromBinaryWriter writer, byte version)
        {
            switch (version)
            {
                case 1:
                    this.WriteVersion1(writer);
                    break;
                case 2:
                    this.WriteVersion2(writer);
                    break;
                default:
                    throw new UnknownEepromVersionException(true, this.GetType().FullName, version);
            }
        }

        /// <summary>
        /// Version 1 layout is two singles, an Int32, then 30 chars of model name. Glitch amplitude
        /// and trace distortion are not in it and keep their initializer values.
        /// </summary>
        private void ReadVersion1(EepromBinaryReader reader)
        {
            this.adcPipelinePatchDurationToApply = reader.ReadSingle(WavelengthEpsilon);
            this.adcPipelinePatchFilterBandwidth = reader.ReadSingle(ApdGainEpsilon);
            this.adcPipelinePatchTriggerLevel = reader.ReadInt32();
            this.adcModel = new string(reader.ReadChars(30));
            // Strips the NUL padding that WriteVersion1 adds: a name "AB" written as 'A', 'B' and
            // 28 NULs reads back as "AB".
            this.adcModel = this.adcModel.Trim(new char[] { '\0' });
        }

        private void WriteVersion1(EepromBinaryWriter writer)
        {
            // Each double is narrowed to Single, so a round trip returns the nearest float, and a
            // value like 0.00000002 may differ from the original in its last digits.
            writer.Write((Single)this.adcPipelinePatchDurationToApply);
            writer.Write((Single)this.adcPipelinePatchFilterBandwidth);
            writer.Write((int)this.adcPipelinePatchTriggerLevel);
            // The model field is fixed at 30 chars. A longer name is cut to its first 30, and a
            // shorter one is padded with the NULs the new array already holds.
            char[] modelChars = new char[30];
            this.adcModel.CopyTo(0, modelChars, 0, Math.Min(this.adcModel.Length, modelChars.Length));
            writer.Write(modelChars);
        }

        /// <summary>
        /// Version 2 puts the two added singles between the trigger level and the model name, so
        /// the order here must mirror WriteVersion2 exactly.
        /// </summary>
        private void ReadVersion2(EepromBinaryReader reader)
        {
            this.adcPipelinePatchDurationToApply = reader.ReadSingle(WavelengthEpsilon);
            this.adcPipelinePatchFilterBandwidth = reader.ReadSingle(ApdGainEpsilon);
            this.adcPipelinePatchTriggerLevel = reader.ReadInt32();
            this.relativeGlitchAmplitude = reader.ReadSingle(WavelengthEpsilon);
            this.highSnrMaximumTraceDistortion = reader.ReadSingle(0.000001);
            this.adcModel = new string(reader.ReadChars(30));
            this.adcModel = this.adcModel.Trim(new char[] { '\0' });
        }

        private void WriteVersion2(EepromBinaryWriter writer)
        {
            writer.Write((Single)this.adcPipelinePatchDurationToApply);
            writer.Write((Single)this.adcPipelinePatchFilterBandwidth);
            writer.Write((int)this.adcPipelinePatchTriggerLevel);
            writer.Write((Single)this.relativeGlitchAmplitude);
            writer.Write((Single)this.highSnrMaximumTraceDistortion);
            char[] modelChars = new char[30];
            this.adcModel.CopyTo(0, modelChars, 0, Math.Min(this.adcModel.Length, modelChars.Length));
            writer.Write(modelChars);
        }

        #endregion
    }

    #endregion
}
