using System;

namespace Ralsanex.Kernos.Platform
{
   /// <summary>
   /// Holds the state and features of a platform option.
   /// </summary>
   [Serializable]
   public abstract class Option : ICloneable, ISerializableInfo
   {
      /// <summary>
      /// Description of this option
      /// </summary>
      public abstract string Description
      {
         get;
      }

      /// <summary>
      /// Descriptive name for this option.
      /// </summary>
      public abstract string Name
      {
         get;
      }
      /// <summary>
      /// The status of this option. When true the option is available.
      /// </summary>
      public abstract bool Status
      {
         get;
      }

      /// <summary>
      /// A unique identifier for this option. This value must never change at runtime.
      /// </summary>
      public abstract string ID
      {
         // Because ID and OptionIndex must stay fixed at runtime, a clone or a deserialized
         // instance reports the same values as its source.
         get;
      }

      /// <summary>
      /// An index for this option. This value must never change at runtime.
      /// </summary>
      public abstract int OptionIndex
      {
         get;
      }

      /// <summary>
      /// Update the state of this option based on the content of the platform and its modules. 
      /// </summary>
      public abstract void UpdateStatus();

      /// <summary>
      /// The default cstor.
      /// </summary>
      public Option()
      {}

      /// <summary>
      /// Deserializing cstor
      /// </summary>
      [CLSCompliant(false)]
      protected Option(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      {
      }


      /// <summary>
      /// Full Serializing method. Used by modular platforms to serialize local information
      /// </summary>
      [CLSCompliant(false)]
      public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      {
      }

      /// <summary>
      /// Clone an option
      /// </summary>
      public virtual object Clone()
      {
         // MemberwiseClone copies fields shallowly, so reference fields would still be shared with
         // the original until CloneReferenceMembers replaces them.
         Option clone = (Option)MemberwiseClone();
         // This runs on the copy, never on the original, so an override must give the clone its
         // own instances of its reference members.
         clone.CloneReferenceMembers();
         return clone;
      }

      /// <summary>
      /// Derived class clone overrides are required to clone their reference members to support
      /// proper copy semantics.
      /// </summary>
      protected virtual void CloneReferenceMembers()
      {}

      /// <summary>
      /// Indicates if this an internal option or a regular one visible to users.
      /// </summary>
      public virtual bool Visible
      {
         get
         {
            // Options count as visible unless a derived class overrides this to mark itself as
            // internal.
            return true;
         }
      }
   }
}
