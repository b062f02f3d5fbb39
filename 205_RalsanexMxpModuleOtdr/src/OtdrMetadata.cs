/*
 * Gives typed access to OTDR settings kept in the base Metadata key/value store, each stored under
 * the name of an EOtdrMetadataField member. The two-dictionary constructor loads the common
 * settings first. It then copies five OTDR options from a second dictionary with lowercase keys,
 * writing a default for any option that is missing or null, so all five fields end up set
 * explicitly.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Mxp.Module.Common;

namespace Ralsanex.Mxp.Module.Otdr
{
    public class OtdrMetadata : Metadata
    {
        public OtdrMetadata()
        {
        }

        public OtdrMetadata(Dictionary<string, string> commonSettings)
            : base(commonSettings)
        {
        }

        public OtdrMetadata(Dictionary<string, object> commonSettings, Dictionary<string, object> otdrSettings)
            : base(commonSettings)
        {
            UpdatePulseWidth(otdrSettings);
            UpdateTraceDisplayMode(otdrSettings);
            UpdateMarkers(otdrSettings);
            UpdateInjectionLevel(otdrSettings);
            UpdateTemporaryFolder(otdrSettings);
        }

        /// <summary>
        /// These are enum-keyed wrappers over the base string-keyed accessors. The key is the
        /// member's name, for example "PulseWidth".
        /// </summary>
        T GetField<T>(EOtdrMetadataField field, T defaultValue)
        {
            return GetField(field.ToString(), defaultValue);
        }

        void SetField<T>(EOtdrMetadataField field, T value)
        {
            SetField(field.ToString(), value);
        }


        public EPulseWidth PulseWidth
        {
            get { return GetField(EOtdrMetadataField.PulseWidth, EPulseWidth.Time); }
            set { SetField(EOtdrMetadataField.PulseWidth, value); }
        }


        public ETraceDisplayMode TraceDisplayMode
        {
            get { return GetField(EOtdrMetadataField.TraceDisplayMode, ETraceDisplayMode.Complete); }
            set { SetField(EOtdrMetadataField.TraceDisplayMode, value); }
        }


        public bool IncludeMarkers
        {
            get { return GetField(EOtdrMetadataField.Markers, true); }
            set { SetField(EOtdrMetadataField.Markers, value); }
        }


        public bool IncludeInjectionLevel
        {
            get { return GetField(EOtdrMetadataField.InjectionLevel, true); }
            set { SetField(EOtdrMetadataField.InjectionLevel, value); }
        }

        public string TemporaryFolder
        {
            // The default is the user's Personal folder. The setter writes straight into the base
            // metadata dictionary instead of going through SetField.
            get { return GetField(EOtdrMetadataField.TemporaryFolder, Environment.GetFolderPath(Environment.SpecialFolder.Personal)); }
            set { metadata[EOtdrMetadataField.TemporaryFolder.ToString()] = value; }
        }


        void UpdatePulseWidth(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("otdrpulsewidth"))
            {
                object value;
                settings.TryGetValue("otdrpulsewidth", out value);

                // The stored object must be a boxed EPulseWidth or a boxed value of its underlying
                // type, or the unboxing cast throws InvalidCastException.
                PulseWidth = (value == null ? EPulseWidth.Time : (EPulseWidth)value);
            }
            else
            {
                PulseWidth = EPulseWidth.Time;
            }
        }


        void UpdateTraceDisplayMode(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("otdrtracedisplaymode"))
            {
                object value;
                settings.TryGetValue("otdrtracedisplaymode", out value);

                // Same rule as pulse width: a missing or null value gives Complete, and a value of
                // another boxed type makes the cast throw.
                TraceDisplayMode = (value == null ? ETraceDisplayMode.Complete : (ETraceDisplayMode)value);
            }
            else
            {
                TraceDisplayMode = ETraceDisplayMode.Complete;
            }
        }


        void UpdateMarkers(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("markers"))
            {
                object value;
                settings.TryGetValue("markers", out value);

                // Only an explicit false turns markers off, because a missing key and a null value
                // both mean true.
                IncludeMarkers = (value == null || (bool)value);
            }
            else
            {
                IncludeMarkers = true;
            }
        }


        void UpdateInjectionLevel(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("injectionlevel"))
            {
                object value;
                settings.TryGetValue("injectionlevel", out value);

                // Same rule as markers: anything but an explicit false includes the injection
                // level.
                IncludeInjectionLevel = (value == null || (bool)value);
            }
            else
            {
                IncludeInjectionLevel = true;
            }
        }


        void UpdateTemporaryFolder(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("temporaryfolder"))
            {
                object value;
                settings.TryGetValue("temporaryfolder", out value);

                // A missing or null value stores an empty string instead of leaving the key unset,
                // and a non-string value makes the cast throw.
                TemporaryFolder = (value == null ? string.Empty : (string)value);
            }
            else
            {
                TemporaryFolder = string.Empty;
            }
        }
    }
}
