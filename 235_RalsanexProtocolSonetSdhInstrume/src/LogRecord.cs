using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// <para>
    /// This class provides convenience wrappers around and types taken from
    /// the COM interface that the underlying SDK uses to interface between .NET and the
    /// componentware.  The wrappers added are primarily around time, durations and
    /// other such times that may be represent as 64-bit integers.
    /// </para>
    /// </summary>
    [Serializable]
    public class LogRecord : ICloneable, ComLogRecord, ILogRecord
    {
        private readonly string source;
        private readonly string field;
        private readonly long count;
        private readonly double rate;
        private readonly int identifier;
        private readonly int time;
        private readonly int duration;
        private readonly ELogRecordType type;
        private readonly EAlarmState status;

        /// <summary>
        /// Constructor for <see cref="LogRecord"/> that performs a copy of the supplied object and releases
        /// the COM object from memory.
        /// </summary>
        /// <param name="objectToCopy">Object to copy</param>
        public LogRecord(ILogRecord objectToCopy)
            : this(objectToCopy, true)
        {
        }
        
        /// <summary>
        /// Advanced constructor for <see cref="LogRecord"/> that performs a copy of the supplied object and
        /// allows delegation of the COM object cleanup to the object owner.
        /// </summary>
        /// <param name="objectToCopy">Object to be copied</param>
        /// <param name="releaseComObject">If true, the COM object will be released from memory</param>
        public LogRecord(ILogRecord objectToCopy, bool releaseComObject)
        {
            this.source = objectToCopy.Source;
            this.field = objectToCopy.Field;
            // Count arrives as an object and is normalized here so that the field is always a
            // long.
            this.count = Utility.ConvertComCurrencyToInt64(objectToCopy.Count);
            this.rate = objectToCopy.Rate;
            this.identifier = objectToCopy.Identifier;
            this.time = objectToCopy.Time;
            this.duration = objectToCopy.Duration;
            this.type = objectToCopy.Type;
            this.status = objectToCopy.Status;
            // Every field must be copied above this point, because the loop below drives the
            // wrapper's reference count to zero and the COM object cannot be used afterwards.
            // Marshal.ReleaseComObject returns the remaining count, so looping until 0 frees all
            // references, including any held elsewhere in this process.
            if (releaseComObject)
            {
                while (Marshal.ReleaseComObject(objectToCopy) != 0) ;
            }
        }

        #region ICloneable Members

        /// <summary>
        /// <para>
        /// This method was added to facilitate COM object garbage collection problems related
        /// to .NET implementing polymorphism on types passed to custom objects.  If a CLR type
        /// is maintained entirely within a .NET custom object, then the COM type may be
        /// explicitly released.  In cases where we are dealing with methods specifying for
        /// example <see cref="System.Collections.ICollection.CopyTo"/>, the polymorphic type is moved into .NET,
        /// but there is no way to positively control the scope (and their associated lifetimes)
        /// of the types being copied so we have to leave the cleanup to the .NET garbage
        /// collector and not attempt to force anything.
        /// </para>
        /// </summary>
        /// <returns>A cloned object</returns>
        public object Clone()
        {
            // Passing false is required: this is a managed object, and Marshal.ReleaseComObject
            // throws ArgumentException for an object that is not a COM object.
            return new LogRecord(this, false);
        }

        #endregion

        #region LogRecord Properties

        /// <summary>
        /// Source field identifying the source that triggered this log record.
        /// </summary>
        public string Source
        {
            get { return this.source; }
        }

        /// <summary>
        /// Field (value or behavior) that triggered this log.
        /// </summary>
        public string Field
        {
            get { return this.field; }
        }

        /// <summary>
        /// Returns the boxed long, so a clone passes a long, not the original COM value, to the
        /// count conversion.
        /// </summary>
        object ILogRecord.Count
        {
            get { return this.Count; }
        }

        /// <summary>
        /// Count of the number of times this log record has occurred.
        /// </summary>
        public long Count
        {
            get { return this.count; }
        }

        /// <summary>
        /// Rate (in milliseconds) since the last log report.
        /// </summary>
        public double Rate
        {
            get { return this.rate; }
        }

        /// <summary>
        /// Gets the range-based identifier associated with this log record that allows distinction
        /// between specific instances of the same log conditions.
        /// </summary>
        public int Identifier
        {
            get { return this.identifier; }
        }

        /// <summary>
        /// The constructor reads through ILogRecord, so cloning copies this raw integer rather than
        /// the converted DateTime.
        /// </summary>
        int ILogRecord.Time
        {
            get { return this.time; }
        }

        /// <summary>
        /// Gets a <see cref="DateTime"/> structure that represents the time at which a condition
        /// was logged
        /// </summary>
        public System.DateTime Time
        {
            // Only the raw integer is stored, so the conversion runs on every read.
            get { return Utility.ConvertInt32ToDateTime(this.time); }
        }

        /// <summary>
        /// The raw seconds value is exposed here so that a clone receives it unchanged.
        /// </summary>
        int ILogRecord.Duration
        {
            get { return this.duration; }
        }

        /// <summary>
        /// Gets a <see cref="TimeSpan"/> structure representing the duration at which a condition
        /// was logged.  This value is only applicable to certain classes of log types.
        /// </summary>
        public TimeSpan Duration
        {
            // The raw value is in seconds. The int is widened to long before the multiply, so it
            // cannot overflow. For example, 90 gives 900,000,000 ticks, or 1 min 30 s.
            get { return new TimeSpan(this.duration * TimeSpan.TicksPerSecond); }
        }

        /// <summary>
        /// Gets an enumeration indicating the classification of this log record.
        /// </summary>
        public ELogRecordType Type
        {
            get { return this.type; }
        }

        /// <summary>
        /// Gets an enumeration indicating the alarm severity of this event
        /// </summary>
        public EAlarmState Status
        {
            get { return this.status; }
        }

        #endregion
    }
}
