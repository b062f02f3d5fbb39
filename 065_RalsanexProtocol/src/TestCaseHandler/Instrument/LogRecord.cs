/*
 * Holds a copy of one test log record taken from an instrument ILogRecord. The constructor reads
 * every field, converting the COM currency Count to a long, and by default releases the source
 * afterward. The class also implements ILogRecord itself: its explicit members return the raw
 * stored values, while the public Time, Duration and Count properties present them as DateTime,
 * TimeSpan and long. Field is the only value that can change after construction.
 */
using System;
using System.Runtime.InteropServices;

using Instr = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    /// <summary>
    /// Summary description for LogRecord.
    /// </summary>
    public class LogRecord : Instr.ILogRecord, Instr.ComLogRecord, ICloneable
    {
        #region Local attributs
        
        private readonly string	source;
        /// <summary>
        /// Not readonly because the Field setter changes it.
        /// </summary>
        private string	field;
        private readonly long		count;
        private readonly double	rate;
        private readonly int		identifier;
        private readonly int		time;
        private readonly int     duration;
        private readonly string details;
        private readonly string description;
        private readonly Instr.ELogRecordType	type;
        private readonly Instr.EAlarmState status;
        
        #endregion			
			
        #region Constructor

        public LogRecord (Instr.ILogRecord objectToCopy) :
            this (objectToCopy, true) {}

        /// <summary>
        /// releaseComObject lets the caller keep the source alive; Clone passes false because its
        /// source is this managed object, not an interop one.
        /// </summary>
        public LogRecord (Instr.ILogRecord objectToCopy, bool releaseComObject)
        {
            source = objectToCopy.Source;
            field = objectToCopy.Field;
            count = Design.Instrument.Utility.ConvertComCurrencyToInt64 (objectToCopy.Count);
            rate = objectToCopy.Rate;
            identifier = objectToCopy.Identifier;
            time = objectToCopy.Time;
            duration = objectToCopy.Duration;
            type = objectToCopy.Type;
            status = objectToCopy.Status;
            details = objectToCopy.Details;
            description = objectToCopy.Description;

            // Free object
            if (releaseComObject)
                while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release (objectToCopy) != 0);
        }
        #endregion

        #region ICloneable Members
            public object Clone ()
            {
                // The copy reads through this object's ILogRecord members, so it receives the raw
                // int time and duration and the boxed long count, not the DateTime and TimeSpan
                // views.
                return new LogRecord (this, false);
            }
        #endregion

        #region Properties

        public string Source
        {
            get {return source;}
        }

        public string Field
        {
            get {return field;}
            set {field = value;}
        }

        /// <summary>
        /// Returns the already converted long, boxed as object.
        /// </summary>
        object Instr.ILogRecord.Count
        {
            get {return Count;}
        }

        /// <summary>
        /// Current count or error (reset at start of appliance).
        /// </summary>
        public long Count
        {
            get {return count;}
        }

        /// <summary>
        /// Rate in BPS.
        /// </summary>
        public double Rate
        {
            get {return rate;}
        }

        /// <summary>
        /// Test iteratation count (increments on each call to
        /// DataLinkAlarm::SetAlarm() and DataLinkError::Inject()).
        /// </summary>
        public int Identifier
        {
            get {return identifier;}
        }

        int Instr.ILogRecord.Time
        {
            get {return time;}
        }

        /// <summary>
        /// Time in (UTC) seconds since 1970 each error or alarm was created
        /// or matured.
        /// </summary>
        public DateTime Time
        {
            // The stored seconds are converted on every read; TimeInInt and the explicit
            // ILogRecord.Time give the raw value.
            get {return Design.Instrument.Utility.ConvertInt32ToDateTime (time);}
        }

        public int TimeInInt
        {
            get {return time;}
        }

        int Instr.ILogRecord.Duration
        {
            get {return duration;}
        }

        /// <summary>
        /// Duration in seconds of each error or alarm.
        /// </summary>
        public TimeSpan Duration
        {
            // TimeSpan normalises the seconds, e.g. 3725 becomes 1 hour, 2 minutes and 5 seconds.
            get {return new TimeSpan (0, 0, 0, duration);}
        }

        /// <summary>
        /// Type of data pair (alarm, error, other).
        /// </summary>
        public Instr.ELogRecordType Type
        {
            get {return type;}
        }

        public Instr.EAlarmState Status
        {
            get {return status;}
        }

        public string Details
        {
            get {return details;}
        }

        public string Description
        {
            get {return description;}
        }
        #endregion
    }
}
