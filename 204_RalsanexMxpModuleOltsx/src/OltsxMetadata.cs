/*
 * Extends the common Metadata store with three OLTSX settings: the FasTesT reference unit, whether
 * duplex fibers are split, and an output field flag value. Each property reads and writes through
 * the base GetField and SetField, keyed by the enum member's name and given its own default. The
 * two-dictionary constructor passes the first dictionary to the base, then copies the three
 * settings from lower-case keys in the second. The one-dictionary constructor, which
 * OltsxFileBuilder uses, only passes the dictionary to the base.
 */
using System.Collections.Generic;

using Ralsanex.Kernos;
using Ralsanex.Mxp.Module.Common;

namespace Ralsanex.Mxp.Module.Oltsx
{
    public class OltsxMetadata : Metadata
    {
        /// <summary>
        /// Member names become the storage keys through ToString, so renaming a member changes the
        /// key under which its value is read and written.
        /// </summary>
        private enum EOltsxMetadataField
        {
            FasTesTReferenceUnit,
            SplitFibers,
            OutputFieldFlags
        }

        public OltsxMetadata()
        {
        }

        public OltsxMetadata(Dictionary<string, string> commonSettings)
            : base(commonSettings)
        {
        }

        public OltsxMetadata(Dictionary<string, object> commonSettings, Dictionary<string, object> oltsxSettings)
            : base(commonSettings)
        {
            // oltsxSettings must not be null, because ContainsKey throws on it. Each setting is
            // written even when its key is absent, so the defaults end up stored.
            UpdateFasTesTReferenceUnit(oltsxSettings);
            UpdateSplitFibers(oltsxSettings);
            UpdateOutputFieldFlags(oltsxSettings);
        }

        public Unit FasTesTReferenceUnit
        {
            get
            {
                // Reads as Unit.None when the field has never been set.
                return GetField(EOltsxMetadataField.FasTesTReferenceUnit, Unit.None);
            }
            set
            {
                SetField(EOltsxMetadataField.FasTesTReferenceUnit, value);
            }
        }

        public bool SplitFibers
        {
            get
            {
                // The default is true, matching UpdateSplitFibers when the key is absent, so
                // duplex fibers are split unless this is turned off.
                return GetField(EOltsxMetadataField.SplitFibers, true);
            }
            set
            {
                SetField(EOltsxMetadataField.SplitFibers, value);
            }
        }

        public int OutputFieldFlags
        {
            get
            {
                return GetField(EOltsxMetadataField.OutputFieldFlags, 1);
            }
            set
            {
                SetField(EOltsxMetadataField.OutputFieldFlags, value);
            }
        }

        private T GetField<T>(EOltsxMetadataField field, T defaultValue)
        {
            return base.GetField(field.ToString(), defaultValue);
        }

        private void SetField<T>(EOltsxMetadataField field, T value)
        {
            base.SetField(field.ToString(), value);
        }

        private void UpdateFasTesTReferenceUnit(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("fastestreferenceunit"))
            {
                object value;
                settings.TryGetValue("fastestreferenceunit", out value);
                // A null value becomes Unit.None; a value of another type fails the cast.
                FasTesTReferenceUnit = value != null ? (Unit)value : Unit.None;
            }
            else
            {
                FasTesTReferenceUnit = Unit.None;
            }
        }

        private void UpdateSplitFibers(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("splitfibers"))
            {
                object value;
                settings.TryGetValue("splitfibers", out value);
                // Unlike the reference unit, null is not mapped to the default here. Unboxing null
                // or a non-bool value throws.
                SplitFibers = (bool)value;
            }
            else
            {
                SplitFibers = true;
            }
        }

        private void UpdateOutputFieldFlags(Dictionary<string, object> settings)
        {
            if (settings.ContainsKey("outputfieldflags"))
            {
                object value;
                settings.TryGetValue("outputfieldflags", out value);
                // Unboxing needs an exact int: a boxed long such as 1L throws InvalidCastException
                // even though its value fits.
                OutputFieldFlags = (int)value;
            }
            else
            {
                OutputFieldFlags = 1;
            }
        }
    }
}
