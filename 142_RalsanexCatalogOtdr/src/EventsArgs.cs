/*
 * Event-argument types for OTDR notifications: value changes, result loading, single events, trace
 * direction, trace files and batches of trace changes. Most are simple holders whose parameterless
 * constructors supply a non-null default. The involved part is the trace-change batch.
 * TraceAndTraceInfoArgs pairs a trace with its display info, its direction and an action.
 * TraceAndTraceInfoCollectionArgs merges repeated notices for the same trace instead of appending
 * each one.
 */
using System;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr
{
    public class ChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are held as object, so value-type arguments are boxed; neither value is
        /// checked for null.
        /// </summary>
        public ChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object NewValue { get; private set; }

        public object OldValue { get; private set; }
    }

    public class ResultLoadedEventArgs : EventArgs
    {
        /// <summary>
        /// Short form with no exception and an empty, non-null result name.
        /// </summary>
        public ResultLoadedEventArgs(ResultLoadedStatus resultLoadedStatus) : this(resultLoadedStatus, null, string.Empty) { }

        public ResultLoadedEventArgs(ResultLoadedStatus resultLoadedStatus, Exception exception, string resultName)
        {
            this.ResultLoadedStatus = resultLoadedStatus;
            this.Exception = exception;
            this.ResultName = resultName;
        }

        public ResultLoadedStatus ResultLoadedStatus
        {
            get;
            private set;
        }

        public Exception Exception
        {
            get;
            private set;
        } 

        public string ResultName
        {
            get;
            private set;
        }
    }

    public class OtdrEventEventArgs : EventArgs
    {
        #region Attributes

        private Event otdrEvent;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Starts with a fresh Event, so Event is non-null until a caller replaces it.
        /// </summary>
        public OtdrEventEventArgs()
        {
            this.otdrEvent = new Event();
        }

        public OtdrEventEventArgs(Event otdrEvent)
        {
            this.otdrEvent = otdrEvent;
        }

        #endregion Constructors

        #region Properties
        public Event Event
        {
            get
            {
                return otdrEvent;
            }
            set
            {
                otdrEvent = value;
            }
        }
	    #endregion Properties
	
    }

    public class TraceAndTraceInfoEventArgs : EventArgs
    {
        #region Attributes

        private TraceAndTraceInfoCollectionArgs traceAndTraceInfoCollection;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Starts with an empty collection, so handlers can add to it without a null check.
        /// </summary>
        public TraceAndTraceInfoEventArgs()
        {
            traceAndTraceInfoCollection = new TraceAndTraceInfoCollectionArgs();
        }

        #endregion Constructors

        #region Properties

        [CLSCompliant(false)]
        public TraceAndTraceInfoCollectionArgs TraceAndTraceInfoCollection
        {
            get
            {
                return traceAndTraceInfoCollection;
            }
            set
            {
                traceAndTraceInfoCollection = value;
            }
        }

        #endregion Properties
    }

    public class TraceAndTraceInfoCollectionArgs : System.Collections.ObjectModel.Collection<TraceAndTraceInfoArgs>
    {
        public TraceAndTraceInfoCollectionArgs() : base()
        {
        }

        public TraceAndTraceInfoCollectionArgs(System.Collections.Generic.IList<TraceAndTraceInfoArgs> list)
            : base(list)
        {
        }

        /// <summary>
        /// Merges the incoming entry with any entry that has the same trace, direction and info. If
        /// the actions are the same, nothing changes. If either action is Changed or
        /// ChangedButTheTraceIsTheSame, the existing entry keeps the lower enum value and nothing
        /// is added. For example, existing 4 with incoming 3 becomes 3, existing 3 with incoming
        /// Added (1) becomes 1, and existing Added with incoming 4 stays Added.
        /// </summary>
        public void AddInCollectionIfNotThere(TraceAndTraceInfoArgs traceAndTraceInfoArgs)
        {
            foreach (TraceAndTraceInfoArgs otdrCarriageDefBinArgs in this)
            {
                if (otdrCarriageDefBinArgs.EqualsWitoutEventAction(traceAndTraceInfoArgs))
                {
                    // An identical notice that is already queued is dropped.
                    if (otdrCarriageDefBinArgs.LaunchEventAction == traceAndTraceInfoArgs.LaunchEventAction)//We don't need to did anything
                    {
                        return;
                    }
                    if (otdrCarriageDefBinArgs.LaunchEventAction >= TraceAndTraceInfoArgs.LaunchEventActionEnum.Changed ||
                        traceAndTraceInfoArgs.LaunchEventAction >= TraceAndTraceInfoArgs.LaunchEventActionEnum.Changed)
                    {
                        // Lowering the action in place mutates the object already in the
                        // collection, so anyone holding that entry sees the new action.
                        if (otdrCarriageDefBinArgs.LaunchEventAction > traceAndTraceInfoArgs.LaunchEventAction)
                        {
                            otdrCarriageDefBinArgs.LaunchEventAction = traceAndTraceInfoArgs.LaunchEventAction;
                        }
                        return;
                    }
                }
            }
            // Reached when no entry matched, or when only entries whose Added/Deleted action
            // differed were found. In that case Added and Deleted for one trace can sit side by
            // side, and an empty collection always appends.
            Add(traceAndTraceInfoArgs);
        }
    }

    public class TraceAndTraceInfoArgs : IEquatable<TraceAndTraceInfoArgs>
    {
        /// <summary>
        /// Values are compared by magnitude when batches merge. Changed and
        /// ChangedButTheTraceIsTheSame must stay the two highest values, and the lower value wins,
        /// so renumbering changes which action survives.
        /// </summary>
        public enum LaunchEventActionEnum
        {
            Added = 1,
            Deleted = 2,
            Changed = 3,
            ChangedButTheTraceIsTheSame = 4
        }

        #region Attributes

        private SinglePulseTrace singlePulseTrace;
        private TraceInfo traceInfo;
        private TraceDirectionMode traceDirectionMode;
        private LaunchEventActionEnum launchEventAction;

        #endregion Attributes

        #region Constructors

        public TraceAndTraceInfoArgs(SinglePulseTrace singlePulseTrace, TraceInfo traceInfo, TraceDirectionMode traceDirectionMode, LaunchEventActionEnum launchEventAction)
        {
            this.singlePulseTrace = singlePulseTrace;
            this.traceInfo = traceInfo;
            this.traceDirectionMode = traceDirectionMode;
            // traceInfo must not be null because it is read here; a hidden trace is always
            // recorded as Deleted, whatever action was passed.
            this.launchEventAction = traceInfo.Visible ? launchEventAction : LaunchEventActionEnum.Deleted;
        }

        #endregion Constructors

        #region Properties

        public SinglePulseTrace SinglePulseTrace
        {
            get
            {
                return singlePulseTrace;
            }
            set
            {
                singlePulseTrace = value;
            }
        }

        public TraceInfo TraceInfo
        {
            get
            {
                return traceInfo;
            }
            set
            {
                traceInfo = value;
            }
        }


        public TraceDirectionMode TraceDirectionMode
        {
            get
            {
                return traceDirectionMode;
            }
            set
            {
                traceDirectionMode = value;
            }
        }

        [CLSCompliant(false)]
        public LaunchEventActionEnum LaunchEventAction
        {
            get
            {
                return launchEventAction;
            }
            set
            {
                launchEventAction = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Full equality including the action. A null trace or null info on both sides counts as a
        /// match, and a null argument gives false.
        /// </summary>
        public bool Equals(TraceAndTraceInfoArgs other)
        {
            if (other != null)
            {
                if ((other.SinglePulseTrace == null && SinglePulseTrace == null) ||
                     (other.SinglePulseTrace != null && other.SinglePulseTrace.Equals(SinglePulseTrace)))
                {
                    if (other.TraceDirectionMode.Equals(TraceDirectionMode))
                    {
                        if ((other.TraceInfo == null && TraceInfo == null) ||
                             (other.TraceInfo != null && other.TraceInfo.Equals(TraceInfo)))
                        {
                            if (other.LaunchEventAction.Equals(LaunchEventAction))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same test as Equals but without the action; the collection uses it to find the entry
        /// that a new notice should merge with.
        /// </summary>
        public bool EqualsWitoutEventAction(TraceAndTraceInfoArgs other)
        {
            if (other != null)
            {
                if ((other.SinglePulseTrace == null && SinglePulseTrace == null) ||
                     (other.SinglePulseTrace != null && other.SinglePulseTrace.Equals(SinglePulseTrace)))
                {
                    if (other.TraceDirectionMode.Equals(TraceDirectionMode))
                    {
                        if ((other.TraceInfo == null && TraceInfo == null) ||
                             (other.TraceInfo != null && other.TraceInfo.Equals(TraceInfo)))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion Methods

    }

    public class TraceDirectionModeEventArgs : EventArgs
    {
        #region Attributes

        private TraceDirectionMode traceDirectionMode;

        #endregion Attributes

        #region Constructors

        public TraceDirectionModeEventArgs()
        {
            // Defaults to Bidirectional when no mode is given.
            this.traceDirectionMode = TraceDirectionMode.Bidirectional;
        }

        public TraceDirectionModeEventArgs(TraceDirectionMode traceDirectionMode)
        {
            this.traceDirectionMode = traceDirectionMode;
        }
        #endregion Constructors

        #region Properties
        public TraceDirectionMode TraceDirectionMode
        {
            get
            {
                return traceDirectionMode;
            }
            set
            {
                traceDirectionMode = value;
            }
        }
        #endregion Properties

    }

    public class TracesFileCollectionEventArgs : EventArgs
    {
        #region Attributes

        private TracesFileCollection tracesFileCollection;

        #endregion Attributes

        #region Constructors

        public TracesFileCollectionEventArgs()
        {
            // Starts with an empty file collection rather than null.
            this.tracesFileCollection = new TracesFileCollection();
        }

        [CLSCompliant(false)]
        public TracesFileCollectionEventArgs(TracesFileCollection tracesFileCollection)
        {
            this.tracesFileCollection = tracesFileCollection;
        }

        #endregion Constructors

        #region Properties
        [CLSCompliant(false)]
        public TracesFileCollection TracesFileCollection
        {
            get
            {
                return tracesFileCollection;
            }
            set
            {
                tracesFileCollection = value;
            }
        }
        #endregion Properties

    }
}
