/*
 * Serializes and deserializes configuration graphs with one BinaryFormatter. Its surrogate sends
 * any ISerializableInfo type through its own GetObjectData, and restores it through a
 * (ISerializationInfo, StreamingContext) constructor. Both sides receive the raw SerializationInfo
 * wrapped in SerializationInfoWrapper. CmaxV2Binder handles type resolution. Serialize and
 * Deserialize forward to that one formatter, so an instance shares its surrogate and constructor
 * cache across all calls.
 */
using Ralsanex.Fip.Serialization.CmaxV2;
using Ralsanex.Kernos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Ralsanex.Fip.Serialization
{
    public class ConfigurationFormatter
    {
        private readonly BinaryFormatter _formatter;

        public ConfigurationFormatter()
        {
            _formatter = new BinaryFormatter
            {
                SurrogateSelector = new ConfigurationSurrogate(),
                Binder = new CmaxV2Binder()
            };
        }

        public void Serialize(Stream stream, Object graph)
        {
            _formatter.Serialize(stream, graph);
        }

        public Object Deserialize(Stream stream)
        {
            return _formatter.Deserialize(stream);
        }

        /// <summary>
        /// Acts as its own selector and surrogate, handing back itself for every matching type.
        /// </summary>
        private class ConfigurationSurrogate : SurrogateSelector, ISerializationSurrogate
        {
            public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
            {
                // IsAssignableFrom also accepts derived classes and structs that implement the
                // interface. Other types go through the base selector.
                if (typeof(ISerializableInfo).IsAssignableFrom(type))
                {
                    selector = this;
                    return this;
                }
                return base.GetSurrogate(type, context, out selector);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                ((ISerializableInfo)obj).GetObjectData(new SerializationInfoWrapper(info), context);
            }

            /// <summary>
            /// Caches the lookup per concrete type, including a null result, so reflection runs
            /// once per type.
            /// </summary>
            private readonly Dictionary<System.Type, ConstructorInfo> _ctors = new Dictionary<System.Type, System.Reflection.ConstructorInfo>();
            private static readonly System.Type[] ConstructorTypes = new System.Type[] {
                typeof(ISerializationInfo),
                typeof(StreamingContext) };
            
            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                var objType = obj.GetType();
                ConstructorInfo constructor;
                if (_ctors.ContainsKey(objType))
                    constructor = _ctors[objType];
                else
                {
                    // NonPublic is included so that protected deserialization constructors, such
                    // as those of ProbeInfo and ProbeConfiguration, are found. Parameter types
                    // must match exactly.
                    constructor = objType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, ConstructorTypes, null);
                    _ctors[objType] = constructor;
                }

                // Without a matching constructor, no code runs on the object the formatter
                // allocated.
                if (constructor == null)
                    return null;

                // Invoking a ConstructorInfo on an existing instance runs the constructor body on
                // the object the formatter already allocated, instead of creating a new one.
                constructor.Invoke(obj, new object[] {new SerializationInfoWrapper(info), context});
                return obj;
            }
        }
    }
}
