/*
 * Connects .NET formatter serialization to types implementing ISerializableInfo. The selector
 * claims those types. Serialization passes their data through a SerializationInfoWrapper, and
 * deserialization runs their (ISerializationInfo, StreamingContext) constructor on the object the
 * formatter has already allocated.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;

namespace Ralsanex.Selnerix {

	/// <summary>
	/// Surrogate selector for classes that implement <see cref="ISerializableInfo"/>.
	/// </summary>
	internal sealed class SerializableInfoSurrogate : SurrogateSelector, ISerializationSurrogate {
		readonly Type[] constructorTypes = {typeof(ISerializationInfo), typeof(StreamingContext)};

	#region Methods

		public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector) {
			// IsAssignableFrom matches implementers and their subclasses, while other types fall
			// through to the base selector chain.
			if (typeof(ISerializableInfo).IsAssignableFrom(type)) {
				selector = this;
				return this;
			}
			else
				return base.GetSurrogate(type, context, out selector);
		}

		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context) {
			ISerializableInfo si = (ISerializableInfo)obj;
			si.GetObjectData(new SerializationInfoWrapper(info), context);
		}

		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector) {
			// Nonpublic constructors are searched too, so the deserialization constructor may be
			// private or protected.
			ConstructorInfo ci = obj.GetType().GetConstructor(
				BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance,
				null, constructorTypes, null);
			// Invoking with a target runs the constructor on the existing instance rather than
			// creating a new one, so the same obj is returned filled.
			ci.Invoke(obj, new object[]{new SerializationInfoWrapper(info), context});
			return obj;
		}

	#endregion //Methods

	} //SerializableInfoSurrogate

} //Ralsanex.Selnerix namespace
