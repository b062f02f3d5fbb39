using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Olm
{
   /// <summary>
   /// Encapsulates an array of profile points which describe a profile series.
   /// </summary>
   [Serializable]
   [DataContract(Name = "OlmProfileSeries")]
   public class OlmProfileSeries : ICloneable, ISerializableInfo
   {
      /// <summary>
      /// Values may be null; serialization, cloning and the accessors all allow for this.
      /// </summary>
      private Point[] values;
      private double xMin;
      private double xMax;
      private double yMin;
      private double yMax;

      /// <summary>Initializes a new instance of the <see cref="OlmProfileSeries" /> class.</summary>
      public OlmProfileSeries()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="OlmProfileSeries" /> class
      /// with serialized data.
      /// </summary>
      /// <param name="info">An object that contains the serialized object data.</param>
      /// <param name="context">The source and destination of the serialized stream.</param>
      /// <exception cref="ArgumentNullException"><paramref name="info" /> is <c>null</c>.</exception>
      [CLSCompliant(false)]
      protected OlmProfileSeries(
         ISerializationInfo info,
         StreamingContext context)
      {
         if (info == null)
            throw new ArgumentNullException("info");

         // A SerializationException is swallowed so that a stream missing some entries still
         // loads. Fields read before the failing entry keep their values, and the rest stay at
         // null or 0.
         try
         {
            values = (Point[])info.GetValue("values", typeof(Point[]));
            xMin = info.GetDouble("xMin");
            xMax = info.GetDouble("xMax");
            yMin = info.GetDouble("yMin");
            yMax = info.GetDouble("yMax");
         }
         catch (SerializationException)
         {
         }
      }

      /// <summary>Accepts a serialization manager object.</summary>
      /// <param name="info">Contains the information required to serialize the object.</param>
      /// <param name="context">Describes the source and destination of the serialized stream specified by info.</param>
      /// <exception cref="ArgumentNullException"><paramref name="info" /> is <c>null</c>.</exception>
      [CLSCompliant(false)]
      public virtual void GetObjectData(
         ISerializationInfo info,
         StreamingContext context)
      {
         if (info == null)
            throw new ArgumentNullException("info");

         // The key names here must match the ones read in the deserialization constructor.
         info.AddValue("values", values);
         info.AddValue("xMin", xMin);
         info.AddValue("xMax", xMax);
         info.AddValue("yMin", yMin);
         info.AddValue("yMax", yMax);
      }

      /// <summary>
      /// Creates an exact copy of this <see cref="OlmProfileSeries" /> object.
      /// </summary>
      public virtual object Clone()
      {
         // MemberwiseClone copies the four limits by value; only the array reference must be
         // replaced afterwards.
         OlmProfileSeries clone = (OlmProfileSeries)MemberwiseClone();
         // Without this step the clone would share the same Point array, and editing an element
         // through either object would change both.
         clone.CloneReferenceMembers();

         return clone;
      }

      /// <summary>
      /// Clones the reference members of this instance.
      /// </summary>
      protected virtual void CloneReferenceMembers()
      {
         // Cloning the array is enough to make a deep copy, because Point is a struct: its
         // elements are copied by value.
         if (values != null)
            values = (Point[])values.Clone();
      }

      /// <summary>
      /// Gets or sets the array of points describing this series.
      /// </summary>
      [DataMember(IsRequired = false)]
      public Point[] Values
      {
         get
         {
            return values;
         }
         set
         {
            values = value;
         }
      }

      /// <summary>
      /// Gets or sets the minimum value of independent series values (usually, wavelengths).
      /// </summary>
      [DataMember(IsRequired = false)]
      public double XMin
      {
         get
         {
            return xMin;
         }
         set
         {
            xMin = value;
         }
      }

      /// <summary>
      /// Gets or sets the maximum value of independent series values (usually, wavelengths).
      /// </summary>
      [DataMember(IsRequired = false)]
      public double XMax
      {
         get
         {
            return xMax;
         }
         set
         {
            xMax = value;
         }
      }

      /// <summary>
      /// Gets or sets the minimum value of dependent series values (usually, optical power).
      /// </summary>
      [DataMember(IsRequired = false)]
      public double YMin
      {
         get
         {
            return yMin;
         }
         set
         {
            yMin = value;
         }
      }

      /// <summary>
      /// Gets or sets the maximum value of dependent series values (usually, optical power).
      /// </summary>
      [DataMember(IsRequired = false)]
      public double YMax
      {
         get
         {
            return yMax;
         }
         set
         {
            yMax = value;
         }
      }

      /// <summary>Represents a point in an OLM profile series.</summary>
      [Serializable]
      [DataContract(Name = "OlmProfilePoint")]
      public struct Point : ICloneable, ISerializableInfo
      {
         private double x;
         private double y;

         /// <summary>
         /// Initializes a new instance of the <see cref="OlmProfileSeries.Point" />
         /// struct with the specified independent and dependent values.
         /// </summary>
         /// <param name="x">The point's independent value (usually, wavelength).</param>
         /// <param name="y">The point's dependent value (usually, optical power).</param>
         public Point(
            double x,
            double y)
         {
            this.x = x;
            this.y = y;
         }

         /// <summary>
         /// Initializes a new instance of the <see cref="OlmProfileSeries.Point" />
         /// struct with serialized data.
         /// </summary>
         /// <param name="info">An object that contains the serialized object data.</param>
         /// <param name="context">The source and destination of the serialized stream.</param>
         /// <exception cref="ArgumentNullException"><paramref name="info" /> is <c>null</c>.</exception>
         internal Point(
            ISerializationInfo info,
            StreamingContext context)
         {
            if (info == null)
               throw new ArgumentNullException("info");

            // A struct constructor must assign every field before the try block, so x and y
            // default to 0 when the stream lacks them.
            x = 0.0;
            y = 0.0;

            // If "x" is present but "y" is missing, x keeps the value read and y stays 0.
            try
            {
               x = info.GetDouble("x");
               y = info.GetDouble("y");
            }
            catch (SerializationException)
            {
            }
         }

         /// <summary>Accepts a serialization manager object.</summary>
         /// <param name="info">Contains the information required to serialize the object.</param>
         /// <param name="context">Describes the source and destination of the serialized stream specified by info.</param>
         /// <exception cref="ArgumentNullException"><paramref name="info" /> is <c>null</c>.</exception>
         [CLSCompliant(false)]
         public void GetObjectData(
            ISerializationInfo info,
            StreamingContext context)
         {
            if (info == null)
               throw new ArgumentNullException("info");

            info.AddValue("x", x);
            info.AddValue("y", y);
         }

         /// <summary>
         /// Creates an exact copy of this <see cref="OlmProfileSeries.Point" /> instance.
         /// </summary>
         public object Clone()
         {
            // Boxes a copy of the struct. Since both fields are doubles, this copy is complete.
            return MemberwiseClone();
         }

         /// <summary>
         /// Gets or sets the independent value (usually, wavelength) of the point.
         /// </summary>
         [DataMember(IsRequired = false)]
         public double X
         {
            get
            {
               return x;
            }
            set
            {
               x = value;
            }
         }

         /// <summary>
         /// Gets or sets the dependent value (usually, optical power) of the point.
         /// </summary>
         [DataMember(IsRequired = false)]
         public double Y
         {
            get
            {
               return y;
            }
            set
            {
               y = value;
            }
         }
      }
   }
}
