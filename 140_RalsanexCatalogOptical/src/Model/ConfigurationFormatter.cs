/*
 * Wraps a BinaryFormatter whose surrogate selector routes every type implementing
 * ISerializableInfo through that type's own GetObjectData and its (ISerializationInfo,
 * StreamingContext) constructor. Each receives a SerializationInfoWrapper around the formatter's
 * SerializationInfo. Other types fall back to the base SurrogateSelector, which has no surrogates
 * added here, so the formatter handles them in its default way.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Ralsanex.Kernos;
using Ralsanex.Catalog.Optical.Model.Elements;

namespace Ralsanex.Catalog.Optical.Model
{
	public class ConfigurationFormatter
	{	
		private readonly BinaryFormatter _formatter;
		
		public ConfigurationFormatter()
		{
			_formatter = new BinaryFormatter 
			{ 
				SurrogateSelector = new ConfigurationSurrogate()
			};
		}
		
        public void Serialize(Stream stream, object graph)
		{
			_formatter.Serialize(stream, graph);
		}
		
		public object Deserialize(Stream stream)
		{
			return _formatter.Deserialize(stream);
		}
		
		private class ConfigurationSurrogate : SurrogateSelector, ISerializationSurrogate
		{
			public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
			{
				if(typeof(ISerializableInfo).IsAssignableFrom(type))
				{
					// The selector returns itself both as the surrogate and as the selector that
					// found it.
					selector = this;
					return this;
				}
				
			    return base.GetSurrogate(type, context, out selector);
			}
			
			[System.Diagnostics.DebuggerNonUserCode()]
			public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
			{
				var sinfo = (ISerializableInfo)obj;
				sinfo.GetObjectData(new SerializationInfoWrapper(info), context);
			}
			
			/// <summary>
			/// The formatter supplies an allocated but unconstructed obj. The matching constructor,
			/// public or not, is found by reflection and invoked on that existing instance to fill
			/// it.
			/// </summary>
			public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
			{
				var type = obj.GetType();
				ConstructorInfo cinfo = null;
				
				if(_ctors.ContainsKey(type))
				{
					cinfo = _ctors[type];
				}
				else
				{
					cinfo = type.GetConstructor(
						BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, 
						null, 
						ConstructorTypes,
						null);
					// The lookup result is cached per type, including a null result, so a type
					// without the constructor is searched only once.
					_ctors[type] = cinfo;
				}
				
				// Without a matching constructor the method returns null instead of throwing.
				if(cinfo == null)
				{
					return null;
				}
				
				cinfo.Invoke(obj, new object[]{ new SerializationInfoWrapper(info), context});
				
				return obj;
			}
			
			private static readonly Type[] ConstructorTypes = new Type[]{ typeof(ISerializationInfo), typeof(StreamingContext)};
			private readonly Dictionary<Type, ConstructorInfo> _ctors = new Dictionary<Type, ConstructorInfo>();      

		}
	}
	
}
