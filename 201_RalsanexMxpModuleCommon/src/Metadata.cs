/*
 * Keeps report settings as strings in a dictionary whose keys ignore case and exposes them as
 * typed properties. Each property uses its EMetadataField member name as the key, writes with
 * ToString and reads back through GetField, which converts the text or returns a default when the
 * key is missing or empty. The protected constructor reads a fixed set of lowercase keys from an
 * object-valued map, casts each value and stores it through the properties, filling in defaults.
 * The public constructors copy a string map or start empty. Dispose empties the store, and the
 * object must not be used afterwards.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos;

namespace Ralsanex.Mxp.Module.Common
{
    public class Metadata : IDisposable
    {
        private bool disposed;
        /// <summary>
        /// Because case is ignored, a caller's "filename" key and the "FileName" key used by the
        /// properties are the same entry.
        /// </summary>
        protected Dictionary<string, string> metadata;

        /// <summary>
        /// Each update call writes a different key, so after construction every one of these
        /// settings is present, holding either the passed value or its default.
        /// </summary>
        protected Metadata(Dictionary<string, Object> commonSettings)
        {
            metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            UpdateReportMode(commonSettings);
            UpdateType(commonSettings);
            UpdateFilename(commonSettings);
            UpdateDistanceUnit(commonSettings);
            UpdateTimeZone(commonSettings);
            UpdateDateFormat(commonSettings);
            UpdateTimeFormat(commonSettings);
            UpdateImage(commonSettings);
            UpdateSecondImage(commonSettings);
            UpdateSplitMeasures(commonSettings);
            UpdateFiberSections(commonSettings);
            UpdateCumulativeLoss(commonSettings);
            UpdatePowerUnit(commonSettings);
        }

        public Metadata(Dictionary<string, string> commonSettings)
        {
            // Copies the caller's entries, so later changes to either dictionary do not affect the
            // other. A null map throws ArgumentNullException, and two keys that differ only in
            // case throw ArgumentException during the copy.
            metadata = new Dictionary<string, string>(commonSettings, StringComparer.OrdinalIgnoreCase);
        }

        public Metadata()
        {
            metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        public string FileName
        {
            get { return GetField(EMetadataField.FileName, String.Empty); }
            set { SetField(EMetadataField.FileName, value); }
        }

        public ReportMode ReportMode
        {
            get { return GetField(EMetadataField.ReportType, ReportMode.Standard); }
            set { SetField(EMetadataField.ReportType, value); }
        }

        public String Type
        {
            get { return GetField(EMetadataField.Type, String.Empty); }
            set { SetField(EMetadataField.Type, value); }
        }

        public EDistanceUnit DistanceUnit
        {
            get { return GetField(EMetadataField.DistanceUnit, EDistanceUnit.Km); }
            set { SetField(EMetadataField.DistanceUnit, value); }
        }

        public String DateFormat
        {
            // An empty stored value reads as the default. So the empty string the constructor
            // stores when "dateformat" is missing reads back as "yyyy/MM/dd", and the same holds
            // for "HH:mm:ss".
            get { return GetField(EMetadataField.DateFormat, "yyyy/MM/dd"); }
            set { SetField(EMetadataField.DateFormat, value); }
        }

        public String TimeFormat
        {
            get { return GetField(EMetadataField.TimeFormat, "HH:mm:ss"); }
            set { SetField(EMetadataField.TimeFormat, value); }
        }

        public Int64 TimeZoneTicks
        {
            get { return GetField(EMetadataField.TimeZoneTicks, (Int64)0); }
            set { SetField(EMetadataField.TimeZoneTicks, value); }
        }

        public Boolean GenerateImage
        {
            get { return GetField(EMetadataField.GenerateImage, true); }
            set { SetField(EMetadataField.GenerateImage, value); }
        }

        public Boolean GenerateSplitMeasures
        {
            get { return GetField(EMetadataField.GenerateSplitMeasures, true); }
            set { SetField(EMetadataField.GenerateSplitMeasures, value); }
        }

        public Boolean GenerateSecondImage
        {
            get { return GetField(EMetadataField.GenerateSecondImage, true); }
            set { SetField(EMetadataField.GenerateSecondImage, value); }
        }

        public bool FiberSections
        {
            get { return GetField(EMetadataField.FiberSections, true); }
            set { SetField(EMetadataField.FiberSections, value); }
        }

        public bool CumulativeLoss
        {
            get { return GetField(EMetadataField.CumulativeLoss, true); }
            set { SetField(EMetadataField.CumulativeLoss, value); }
        }

        public Unit PowerUnit
        {
            get { return GetField(EMetadataField.PowerUnit, default(Unit)); }
            set { SetField(EMetadataField.PowerUnit, value); }
        }

        /// <summary>
        /// The key is the member name; for example, EMetadataField.FileName gives "FileName".
        /// </summary>
        private T GetField<T>(EMetadataField field, T defaultValue)
        {
            return GetField(field.ToString(), defaultValue);
        }

        private void SetField<T>(EMetadataField field, T value)
        {
            SetField(field.ToString(), value);
        }

        /// <summary>
        /// Unlike the typed reader, this throws KeyNotFoundException for a missing key instead of
        /// returning a default. Key matching ignores case.
        /// </summary>
        public string GetField(string field)
        {
            return metadata[field];
        }

        /// <summary>
        /// A missing key or empty text yields defaultValue. For an enum, the text must equal a
        /// member name exactly, because Enum.IsDefined compares names with case, so "km" falls back
        /// to the default although Parse would accept it; numeric text such as "1" falls back too.
        /// Other types go through Convert.ChangeType, so "True" reads as true, and text that cannot
        /// be converted throws FormatException.
        /// </summary>
        public T GetField<T>(string field, T defaultValue)
        {
            string tmp;
            if (metadata.TryGetValue(field, out tmp) && !String.IsNullOrEmpty(tmp))
            {
                Type type = typeof(T);
                if (type.IsEnum)
                {
                    return Enum.IsDefined(type, tmp) ? (T) Enum.Parse(type, tmp, true) : defaultValue;
                }

                return (T) System.Convert.ChangeType(tmp, type);
            }

            return defaultValue;
        }

        /// <summary>
        /// Stores value.ToString(), so an enum keeps its member name and GetField can parse it
        /// back. A null reference-type value throws NullReferenceException.
        /// </summary>
        public void SetField<T>(string key, T value)
        {
            metadata[key] = value.ToString();
        }

        /// <summary>
        /// Returns the live store, not a copy. Writes through it change what the properties read,
        /// and Dispose empties it for every holder.
        /// </summary>
        public Dictionary<string, string> AsDictionary()
        {
            return metadata;
        }

        /// <summary>
        /// Only the type and file name are supplied; every other setting receives the default
        /// written by its update method.
        /// </summary>
        public static Metadata CreateFromData(string type, String filename)
        {
            var settings = new Dictionary<string, object>
                               {
                                   {"type", type},
                                   {"measurementfile", filename}
                               };

            return new Metadata(settings);
        }

        /// <summary>
        /// The value is unboxed, so it must be a boxed ReportMode; a string such as "Standard"
        /// throws InvalidCastException. A null value or a missing key stores Standard.
        /// </summary>
        private void UpdateReportMode(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("reportmode"))
            {
                object o;
                settings.TryGetValue("reportmode", out o);
                ReportMode = (o != null) ? (ReportMode) o : ReportMode.Standard;
            }
            else
            {
                ReportMode = ReportMode.Standard;
            }
        }

        /// <summary>
        /// Any object is accepted and stored through ToString. A null value or a missing key stores
        /// an empty string.
        /// </summary>
        private void UpdateType(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("type"))
            {
                object o;
                settings.TryGetValue("type", out o);
                Type = (o == null) ? String.Empty : o.ToString();
            }
            else
            {
                Type = String.Empty;
            }
        }

        private void UpdateFilename(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("measurementfile"))
            {
                object o;
                settings.TryGetValue("measurementfile", out o);
                FileName = (o == null) ? String.Empty : o.ToString();
            }
            else
            {
                FileName = String.Empty;
            }
        }

        /// <summary>
        /// As with the report mode, the value must be a boxed EDistanceUnit. A null value or a
        /// missing key gives Km.
        /// </summary>
        private void UpdateDistanceUnit(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("distanceunit"))
            {
                object o;
                settings.TryGetValue("distanceunit", out o);
                DistanceUnit = (o != null) ? (EDistanceUnit) o : EDistanceUnit.Km;
            }
            else
            {
                DistanceUnit = EDistanceUnit.Km;
            }
        }

        /// <summary>
        /// The unboxing cast needs a boxed Int64, so a boxed Int32 such as 3600 throws
        /// InvalidCastException even though the number fits. A null value or a missing key gives 0.
        /// </summary>
        private void UpdateTimeZone(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("timezoneticks"))
            {
                object o;
                settings.TryGetValue("timezoneticks", out o);
                TimeZoneTicks = (o != null) ? (Int64) o : 0;
            }
            else
            {
                TimeZoneTicks = 0;
            }
        }

        private void UpdateDateFormat(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("dateformat"))
            {
                object o;
                settings.TryGetValue("dateformat", out o);
                DateFormat = (o == null) ? String.Empty : o.ToString();
            }
            else
            {
                DateFormat = String.Empty;
            }
        }

        private void UpdateTimeFormat(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("timeformat"))
            {
                object o;
                settings.TryGetValue("timeformat", out o);
                TimeFormat = (o == null) ? String.Empty : o.ToString();
            }
            else
            {
                TimeFormat = String.Empty;
            }
        }

        /// <summary>
        /// Only an explicit false turns the flag off; a null value or a missing key gives true, and
        /// a value that is not a bool throws InvalidCastException. The flag is stored as "True" or
        /// "False" and converted back by GetField.
        /// </summary>
        private void UpdateImage(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("image"))
            {
                object o;
                settings.TryGetValue("image", out o);
                GenerateImage = o == null || (bool) o;
            }
            else
            {
                GenerateImage = true;
            }
        }

        /// <summary>
        /// Uses the same rule as UpdateImage: null or absent means true.
        /// </summary>
        private void UpdateSecondImage(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("secondimage"))
            {
                object o;
                settings.TryGetValue("secondimage", out o);
                GenerateSecondImage = o == null || (bool) o;
            }
            else
            {
                GenerateSecondImage = true;
            }
        }

        /// <summary>
        /// Uses the same rule as UpdateImage: null or absent means true.
        /// </summary>
        private void UpdateSplitMeasures(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("splitmeasures"))
            {
                object o;
                settings.TryGetValue("splitmeasures", out o);
                GenerateSplitMeasures = o == null || (bool) o;
            }
            else
            {
                GenerateSplitMeasures = true;
            }
        }

        /// <summary>
        /// Uses the same rule as UpdateImage: null or absent means true.
        /// </summary>
        private void UpdateFiberSections(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("fibersections"))
            {
                object o;
                settings.TryGetValue("fibersections", out o);
                FiberSections = o == null || (bool) o;
            }
            else
            {
                FiberSections = true;
            }
        }

        /// <summary>
        /// Uses the same rule as UpdateImage: null or absent means true.
        /// </summary>
        private void UpdateCumulativeLoss(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("cumulativeloss"))
            {
                object o;
                settings.TryGetValue("cumulativeloss", out o);
                CumulativeLoss = o == null || (bool) o;
            }
            else
            {
                CumulativeLoss = true;
            }
        }

        /// <summary>
        /// The value is unboxed to Unit. A null value or a missing key stores default(Unit), which
        /// is also the default used when reading.
        /// </summary>
        private void UpdatePowerUnit(Dictionary<string, Object> settings)
        {
            if (settings.ContainsKey("powerunit"))
            {
                object o;
                settings.TryGetValue("powerunit", out o);
                PowerUnit = (o == null) ? default(Unit) : (Unit) o;
            }
            else
            {
                PowerUnit = default(Unit);
            }
        }

        /// <summary>
        /// The store is cleared before it is dropped, so a dictionary obtained from AsDictionary is
        /// left empty. Later property reads find no store and throw NullReferenceException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (metadata == null)
                {
                    return;
                }

                metadata.Clear();
                metadata = null;
            }

            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
