/*
 * Abstract base for a surface imperfection that keeps its outline points, its minimum and maximum
 * distance from center, its real area and its angular position. Subclasses supply Clone and the
 * runtime GetObjectData. They can reuse the copy constructor here, as well as the
 * ISerializationInfo constructor and writer, which share five short keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Fip.Serialization;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
    [Serializable]
    public abstract class Imperfection : ISerializableInfo, ICloneable, ISerializable
    {
        #region Properties

        /// <summary>
        /// A plain list of points, which the setter replaces without copying.
        /// </summary>
        private List<Point> _coordinates;
        private double _minDistanceFromCenter;
        private double _maxDistanceFromCenter;
        private double _realArea;
        private double _angularPosition;

        #endregion

        #region Constructors

        protected Imperfection()
        {
            _coordinates = new List<Point>();
        }

        /// <summary>
        /// Point is a struct, so each Add copies the value, and the new list does not share points
        /// with the original.
        /// </summary>
        protected Imperfection(Imperfection original)
            : this()
        {
            foreach (Point p in original.Coordinates)
            {
                _coordinates.Add(p);
            }

            _minDistanceFromCenter = original.MinDistanceFromCenter;
            _maxDistanceFromCenter = original.MaxDistanceFromCenter;
            _realArea = original.RealArea;
            _angularPosition = original.AngularPosition;
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// Creates the object from the content of info.
        /// </summary>
        /// <param name="info">The content of the object.</param>
        /// <param name="context">Description of the source and destination of the serialization.</param>
        protected Imperfection(ISerializationInfo info, StreamingContext context)
        {
            // Reads the same keys that GetObjectData writes, and because nothing is caught, a
            // failed read aborts the whole object.
            _coordinates = info.GetPoints("lp");
            _minDistanceFromCenter = info.GetDouble("md");
            _maxDistanceFromCenter = info.GetDouble("xd");
            _realArea = info.GetDouble("ra");
            _angularPosition = info.GetDouble("ap");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each subclass decides how to copy itself.
        /// </summary>
        public abstract object Clone();

        /// <summary>
        /// Virtual so that subclasses can add their own keys, calling this method to keep the
        /// shared ones.
        /// </summary>
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.SavePoints("lp", _coordinates);
            info.AddValue("md", _minDistanceFromCenter);
            info.AddValue("xd", _maxDistanceFromCenter);
            info.AddValue("ra", _realArea);
            info.AddValue("ap", _angularPosition);
        }

        #endregion

        
        #region ISerializable Members
        /// <summary>
        /// Abstract, so each subclass decides how the runtime SerializationInfo is handled.
        /// </summary>
        public abstract void GetObjectData(SerializationInfo info, StreamingContext context);
        
        #endregion

        #region Public Accessor
        /// <summary>
        /// Returns the live list, so callers that edit it change this object.
        /// </summary>
        public List<Point> Coordinates { get { return _coordinates; } set { _coordinates = value; } }
        public double MinDistanceFromCenter { get { return _minDistanceFromCenter; } set { _minDistanceFromCenter = value; } }
        public double MaxDistanceFromCenter { get { return _maxDistanceFromCenter; } set { _maxDistanceFromCenter = value; } }
        public double RealArea { get { return _realArea; } set { _realArea = value; } }
        public double AngularPosition { get { return _angularPosition; } set { _angularPosition = value; } }
        #endregion

        
    }
}
