using System;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Encapsulates a trace wavelength and its display information.
    /// </summary>
    public class TraceInfo : IComparable, ICloneable
    {
        #region Variables membres

        private object tagFastLine = null;
        private readonly double wavelength;
        private OtdrTracePermission tracePermission;
        /// <summary>
        /// A new trace starts visible.
        /// </summary>
        private bool visible = true;
        #endregion

        #region Constructeurs et destructeur

        /// <summary>
        /// Instantiates an instance of the TraceInfo class.
        /// </summary>
        /// <param name="wavelength">The wavelength of the trace.</param>
        public TraceInfo(double wavelength)
        {
            this.wavelength = wavelength;
        }

        #endregion Constructeurs et destructeur

        #region Méthodes publiques

        /// <summary>
        /// Compares the wavelength of the current instance to another object.
        /// </summary>
        /// <param name="value">
        /// Another instance of a TraceInfo object to compare to.
        /// </param>
        /// <returns>
        /// A 32-bit signed integer that indicates whether the current
        /// instance precedes, follows, or appears in the same position in the
        /// sort order as the value object. <list type="text">
        /// <item>Less than 0 : This instance precedes value.</item>
        /// <item>0 : This instance and value have the same sort order.</item>
        /// <item>Greater than 0 : This instance follows value.</item>
        /// </list></returns>
        public int CompareTo(object value)
        {
            // Anything that is not a TraceInfo, null included, counts as null and sorts before
            // this instance.
            TraceInfo traceInfo=value as TraceInfo ; 
            return CompareTo(traceInfo);
        }


        public int CompareTo(TraceInfo traceInfo)
        {
            if (traceInfo == null)
            {
                // A non-null instance sorts after null.
                return 1;
            }
            return this.wavelength.CompareTo(traceInfo.Wavelength);
        }

        #endregion Méthodes publiques

        #region Propriétés

        [CLSCompliant(false)]
        public object TagFastLine
        {
            get
            {
                return tagFastLine;
            }
            set
            {
                tagFastLine = value;
            }
        }

        /// <summary>
        /// Indicates if the trace is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }

        /// <summary>
        /// Gets the wavelength of the trace.
        /// </summary>
        public double Wavelength
        {
            get
            {
                return wavelength;
            }
        }

        public OtdrTracePermission Permission
        {
            get
            {
                return tracePermission;
            }
            set
            {
                tracePermission = value;
            }
        }
        #endregion Propriétés

        /// <summary>
        /// Method that return the first PhysicalEvent : PhysicalEvent or FiberSection
        /// </summary>
        /// <param name="nearestEvent">
        /// A selected (nearest of A or B cursor) Event taken from EventDiplayPosition
        /// </param>
        /// <param name="eventTable">
        /// A collection contains all the event of an trace
        /// </param>
        /// <returns>
        /// nPhysicalEvent : A PhysicalEvent which determine the current section.
        /// </returns>
        static internal PhysicalEvent GetNearestPhysicalEvent(Event nearestEvent, EventCollection eventTable)
        {
            PhysicalEvent nPhysicalEvent;
            FiberSection fiberSection = nearestEvent as FiberSection;
            if (fiberSection != null)
            {
                for (int i = eventTable.IndexOf(fiberSection); i >= 0; --i)
                {
                    nPhysicalEvent = eventTable[i] as PhysicalEvent;
                    if (nPhysicalEvent != null)
                        return nPhysicalEvent;
                }
                return null;
            }
            else
                return nearestEvent as PhysicalEvent;
        }

        public object Clone()
        {
            // Shallow copy: TagFastLine, Permission and Colors are shared with the original.
            return this.MemberwiseClone();
        }


        public interface ISerieColor
        {
            int ColorActive { get; set; }
            int ColorOppositeDirection { get; set; }
            int ColorLine { get; set; }
        }

        public ISerieColor Colors { get; set; }
    }
}
