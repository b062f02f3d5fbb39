using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.SignalProcessing
{
   /// <summary>
   /// Exception thrown when a measurement cannot be performed (the data aren't adequate, an error occurred, ...).
   /// </summary>
   [Serializable]
   public class UnableToMeasureException : Exception, ISerializableInfo
   {
      /// <summary>
      /// Only this flag is written by the ISerializableInfo path; the length unit and auto-scale
      /// settings are marked NonSerialized and come back as their defaults after deserialization.
      /// </summary>
      private bool defaultMessage;

      /// <summary>
      /// Copy constructor for serialization.
      /// </summary>
      [CLSCompliant(false)]
      protected UnableToMeasureException(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
         : base (((SerializationInfoWrapper)info).SerializationInfo, context)
      {
         // This check runs only after the base constructor has already cast and unwrapped info, so
         // a null info fails there before reaching this line.
         if (info == null)
         {
            throw new ArgumentNullException("info");
         }

         // The key must match the one written in GetObjectData, or deserialization fails.
         this.defaultMessage = info.GetBoolean("defaultMessage");
      }

      /// <summary>
      /// Writes only this class's own state; the base Exception state is written by the
      /// SerializationInfo overload below.
      /// </summary>
      [CLSCompliant(false)]
      public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      {
         if (info == null)
         {
            throw new ArgumentNullException("info");
         }

         info.AddValue("defaultMessage", this.defaultMessage);
      }

      /// <summary>
      /// Wrapping the standard SerializationInfo routes the standard serialization path through the
      /// ISerializationInfo constructor.
      /// </summary>
      protected UnableToMeasureException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
         : this(new SerializationInfoWrapper(info), context)
      {
      }

      [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
      public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      {
         // The base data must be written first, then the flag; the matching constructor reads them
         // in the same split.
         base.GetObjectData(info, context);
         this.GetObjectData(new SerializationInfoWrapper(info), context);
      }


      /// <summary>
      /// Unit.None, the default, means the unit is chosen from the current region whenever it is
      /// read.
      /// </summary>
      [NonSerialized]
      private Unit unitOfLength;
      [NonSerialized]
      private bool autoScaleUnitOfLength = true;

      #region Constructors

      /// <summary>
      /// Initialize a new instance of the UnableToMeasureException class.
      /// </summary>
      public UnableToMeasureException()
      {
         // Set the default localized message
         this.defaultMessage = true;
      }

      /// <summary>
      /// Initialize a new instance of the UnableToMeasureException class with a specified error message.
      /// </summary>
      /// <param name="message">The error message.</param>
      public UnableToMeasureException(string message)
         : base(message)
      {
         if (message == null)
         {
            this.defaultMessage = true;
         }
      }

      /// <summary>
      /// Initialize a new instance of the UnableToMeasureException class with a specified error message and an inner exception.
      /// </summary>
      /// <param name="message">The error message.</param>
      /// <param name="inner">The Exception that is the cause of this Exception, or a null reference if no inner exception is specified.</param>
      public UnableToMeasureException(string message, Exception inner)
         : base(message, inner)
      {
         if (message == null)
         {
            this.defaultMessage = true;
         }
      }

      #endregion

      /// <summary>
      /// Gets or sets the unit used to express lengths in the message of the exception. The default unit depends on the current region.
      /// </summary>
      [CLSCompliant(false)]
      public Unit UnitOfLength
      {
         get
         {
            // An unset unit is resolved on each read, so the result follows the thread's current
            // region rather than being fixed at construction.
            if (this.unitOfLength == Unit.None)
            {
               if (System.Globalization.RegionInfo.CurrentRegion.IsMetric)
               {
                  return Unit.m;
               }
               else
               {
                  // Generally the United States, Liberia and Myanmar use non-metric units
                  return Unit.@in;
               }
            }

            return this.unitOfLength;
         }

         set
         {
            this.unitOfLength = value;
         }
      }

      /// <summary>
      /// True if the unit used to express lengths in the message of the exception is automatically chosen
      /// so that the displayed distance value is as readable as possible.
      /// </summary>
      public bool AutoScaleUnitOfLength
      {
         get
         {
            return this.autoScaleUnitOfLength;
         }

         set
         {
            this.autoScaleUnitOfLength = value;
         }
      }

      /// <summary>
      /// The value is taken to be in meters. With auto-scaling, the converter may return a unit
      /// other than UnitOfLength, reported through unitUsed, so callers must label the number with
      /// unitUsed.
      /// </summary>
      [CLSCompliant(false)]
      protected double ConvertLengthValue(double value, out Unit unitUsed)
      {
         if (this.autoScaleUnitOfLength)
         {
            return Ralsanex.Kernos.Convert.ToUnit(value, Unit.m, this.UnitOfLength, out unitUsed);
         }
         else
         {
            unitUsed = this.UnitOfLength;
            return Ralsanex.Kernos.Convert.ToUnit(value, Unit.m, unitUsed);
         }
      }

      /// <summary>
      /// True if the contained message is the one provided by this class.
      /// </summary>
      protected bool DefaultMessage
      {
         get
         {
            return this.defaultMessage;
         }

         set
         {
            this.defaultMessage = value;
         }
      }

      /// <summary>
      /// Gets the detailed message describing the error.
      /// </summary>
      public override string Message
      {
         get
         {
            // When the flag is set, any message passed in is ignored and the localized resource
            // text is shown instead.
            if (this.defaultMessage)
            {
               return global::Ralsanex.Otdr.SignalProcessing.Properties.Resources.UnableToMeasureExceptionMessage;
            }
            else
            {
               return base.Message;
            }
         }
      }

      /// <summary>
      /// Data.Add throws if the exception already holds a "messageKey" entry, so this can be called
      /// only once per exception.
      /// </summary>
      protected internal static void AddMessageKey(Exception exception, string messageKeyString)
      {
         exception.Data.Add("messageKey", messageKeyString);
      }
   }
}
