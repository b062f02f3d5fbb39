/*
 * Holds eight on/off options for how trace events are analysed and shown: span start and end loss,
 * keeping span ends, reflective end-of-fiber detection, fiber sections, injection level and
 * comment tooltips. Every option is written under a key equal to its field name and read back with
 * the same key. Reading tolerates incomplete data by keeping whatever was read before the first
 * failure. Clone copies the object memberwise and then calls a hook that subclasses can use to
 * copy their reference fields.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.F200.UI.Configuration
{
    /// <summary>
    /// Every flag is false on a new instance until a property or deserialization sets it.
    /// </summary>
    public class Event : ISerializableInfo, ICloneable
    {
        private bool includeSpanEndLoss;
        private bool includeSpanStartLoss;
        private bool keepSpanEnd;
        private bool keepSpanStart;
        private bool reflectiveEndOfFiberDetection;
        private bool showFiberSections;
        private bool showInjectionLevel;
        private bool showCommentToolTip;

        public Event()
        {
        }

        [CLSCompliant(false)]
        protected Event(ISerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            // Reads stop at the first SerializationException. Fields read before it keep their
            // values and the rest stay false, so data missing later keys still loads instead of
            // failing.
            try
            {
                includeSpanEndLoss = info.GetBoolean("includeSpanEndLoss");
                includeSpanStartLoss = info.GetBoolean("includeSpanStartLoss");
                keepSpanEnd = info.GetBoolean("keepSpanEnd");
                keepSpanStart = info.GetBoolean("keepSpanStart");
                reflectiveEndOfFiberDetection = info.GetBoolean("reflectiveEndOfFiberDetection");
                showFiberSections = info.GetBoolean("showFiberSections");
                showInjectionLevel = info.GetBoolean("showInjectionLevel");
                showCommentToolTip = info.GetBoolean("showCommentToolTip");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            // These keys must match the names read in the serialization constructor; a mismatched
            // key would silently read back as false because of the catch there.
            info.AddValue("includeSpanEndLoss", includeSpanEndLoss);
            info.AddValue("includeSpanStartLoss", includeSpanStartLoss);
            info.AddValue("keepSpanEnd", keepSpanEnd);
            info.AddValue("keepSpanStart", keepSpanStart);
            info.AddValue("reflectiveEndOfFiberDetection", reflectiveEndOfFiberDetection);
            info.AddValue("showFiberSections", showFiberSections);
            info.AddValue("showInjectionLevel", showInjectionLevel);
            info.AddValue("showCommentToolTip", showCommentToolTip);
        }

        public virtual object Clone()
        {
            // MemberwiseClone copies all eight flags by value, and the hook then runs on the
            // clone, not on the original.
            Event clone = (Event)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Nothing to copy here because every field is a bool; subclasses with reference fields
        /// override this to give the clone its own copies.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        public bool IncludeSpanEndLoss
        {
            get
            {
                return includeSpanEndLoss;
            }
            set
            {
                includeSpanEndLoss = value;
            }
        }

        public bool IncludeSpanStartLoss
        {
            get
            {
                return includeSpanStartLoss;
            }
            set
            {
                includeSpanStartLoss = value;
            }
        }

        public bool KeepSpanEnd
        {
            get
            {
                return keepSpanEnd;
            }
            set
            {
                keepSpanEnd = value;
            }
        }

        public bool KeepSpanStart
        {
            get
            {
                return keepSpanStart;
            }
            set
            {
                keepSpanStart = value;
            }
        }

        public bool ReflectiveEndOfFiberDetection
        {
            get
            {
                return reflectiveEndOfFiberDetection;
            }
            set
            {
                reflectiveEndOfFiberDetection = value;
            }
        }

        public bool ShowFiberSections
        {
            get
            {
                return showFiberSections;
            }
            set
            {
                showFiberSections = value;
            }
        }

        public bool ShowInjectionLevel
        {
            get
            {
                return showInjectionLevel;
            }
            set
            {
                showInjectionLevel = value;
            }
        }

        public bool ShowCommentToolTip
        {
            get
            {
                return showCommentToolTip;
            }
            set
            {
                showCommentToolTip = value;
            }
        }
    }
}
