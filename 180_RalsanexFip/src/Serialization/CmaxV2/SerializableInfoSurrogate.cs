using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization;

using Ralsanex.Kernos;

namespace Ralsanex.Fip.Serialization.CmaxV2
{
	/// <summary>
	/// Provides support for serialization of objects of a type inheriting from ISerializableInfo
	/// </summary>
	public class SerializableInfoSurrogate : SurrogateSelector, ISerializationSurrogate
	{
		#region Fields
		private static readonly Type[] ConstructorTypes = new Type[] { typeof(ISerializationInfo), typeof(StreamingContext) };

		// Performance caching
		private readonly Dictionary<Type, ConstructorInfo> _ctors = new Dictionary<Type, ConstructorInfo>();
		#endregion

		/// <inheritdoc />
		public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
		{
			if (typeof(ISerializableInfo).IsAssignableFrom(type))
			{
				selector = this;
				return this;
			}
			else
			{
				return base.GetSurrogate(type, context, out selector);
			}
		}

		/// <inheritdoc />
		[DebuggerNonUserCode]
		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			((ISerializableInfo)obj).GetObjectData(new Kernos.SerializationInfoWrapper(info), context);
		}

		/// <inheritdoc />
		public Object SetObjectData(Object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			Type type = obj.GetType();
			ConstructorInfo constructor = null;

			// Check the cache for the constructor info (this is an optimisation to prevent multiple reflection calls for the constructor)
			if (_ctors.ContainsKey(type))
			{
				constructor = _ctors[type];
			}
			else
			{
				// Retrieve the constructor, taking into account non-public constructors
				constructor = type.GetConstructor(
					BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, ConstructorTypes, null);

				// Store the constructor info
				_ctors[type] = constructor;
			}

			if (constructor == null)
			{
				return null;
			}
			else
			{
				try
				{
					constructor.Invoke(obj, new Object[] { new Kernos.SerializationInfoWrapper(info), context });
				}
				catch (Exception)
				{
					if (Debugger.IsAttached)
					{
						Debugger.Break();
					}
					throw;
				}
				return obj;
			}
		}
	}
}
