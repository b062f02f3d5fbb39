/*
 * Describes a unit whose casing defaults to None and whose development phase defaults to
 * Production. It adds no serialized state of its own: both serialization paths pass straight to
 * UnitManifest through the SerializationInfoWrapper adapter, and it only changes the text that
 * ToString produces.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace Ralsanex.Kernos.Platform.Detection
{
    [Serializable]
    public class OthUnitManifest : UnitManifest
    {
        public OthUnitManifest()
        {
            // These defaults apply only to new instances; the deserialization constructors take
            // whatever UnitManifest restores.
            this.Casing = ModuleCasing.None;
            this.DevelopmentPhase = Kernos.DevelopmentPhase.Production;
        }

        #region Implement ISerializable

        [CLSCompliant(false)]
        protected OthUnitManifest(ISerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info,
                StreamingContext context)
        {
            // Writes only what the base class writes, so the base deserialization constructor can
            // read back everything this type has.
            base.GetObjectData(info, context);
        }
        #endregion

        public override string ToString()
        {
            // Produces text such as "{Address} Name:{ModelName} {Name} S/N:{SerialNumber}",
            // formatted with the current culture; a null value appears as an empty segment.
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} Name:{1} {2} S/N:{3}",
                 this.Address, this.ModelName, this.Name, this.SerialNumber);
        }

        #region Implement ISerializable

        protected OthUnitManifest(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
}
