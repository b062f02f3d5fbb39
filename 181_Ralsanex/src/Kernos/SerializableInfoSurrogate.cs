using System;
using System.Runtime.Serialization;
using System.Reflection;


namespace Ralsanex.Kernos {

	/// <summary>
	/// This class provides the ability to serialize classes
	/// that derive from the ISerializableInfo interface.
	/// </summary>
    public sealed class SerializableInfoSurrogate : SurrogateSelector, ISerializationSurrogate {
    
        /// <summary>
        /// Parameter types of the deserialization constructor that SetObjectData looks up on each
        /// type it restores.
        /// </summary>
        private readonly Type[] constructorTypes = new Type[] {
                typeof(ISerializationInfo),
                typeof(StreamingContext)
            };

        // Returns a surrogate selector for the type of the format
        public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector) {
            // Any type implementing ISerializableInfo is claimed by this selector; every other
            // type falls through to the base selector chain.
            if (typeof(ISerializableInfo).IsAssignableFrom(type)) {
                selector = this;
                return this;
            }
            return base.GetSurrogate(type, context, out selector);
        }

        // Method called to serialize the ISerializableInfo object.
        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context) {
            ((ISerializableInfo) obj).GetObjectData(new SerializationInfoWrapper(info), context);
        }

        // Method called to deserialize the ISerializableInfo object.
        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector) {
            // The object arrives uninitialized, so its (ISerializationInfo, StreamingContext)
            // constructor is run on it in place. A type without one leaves constructorInfo null
            // and Invoke throws.
            ConstructorInfo constructorInfo = obj.GetType().GetConstructor(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, constructorTypes, null);
            constructorInfo.Invoke(obj, new object[] {new SerializationInfoWrapper(info), context});
            return obj;
        }
	}
}
