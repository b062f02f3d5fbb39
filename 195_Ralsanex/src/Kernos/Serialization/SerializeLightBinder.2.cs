/*
 * Abstract type binder: subclasses resolve assembly and type names to a Type, and the default
 * BindToName leaves both names null.
 */
using System;

namespace Ralsanex.Kernos.Serialization {
	internal abstract class SerializeLightBinder {
		public abstract Type BindToType(string assemblyName, string typeName);
		public virtual void BindToName(Type serializedType, out string assemblyName, out string typeName) {
			assemblyName = null;
			typeName = null;
		}
	}
}
