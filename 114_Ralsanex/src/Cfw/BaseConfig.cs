namespace Ralsanex.Cfw
{
	using System;
	using System.Collections.Generic;

	using Ralsanex.Cfw.Core;

	/// <summary>
	/// Base config
	/// </summary>
	[Serializable]
	public abstract class BaseConfig: IConfig, ICloneable
	{
		/// <summary>
		/// Config types
		/// </summary>
		private Type configType;
		
		/// <summary>
		/// Key-value map of the actual config
		/// This dictionary does not require locking because it represents
		/// a config - if more than one user uses a same config to runnables
		/// simultaneously, that is a bug :)
		/// </summary>
		[NonSerialized]
		private PropertiesDictionary properties;
		
		#region Construction
		/// <summary>
		/// Constructor
		/// </summary>
		protected BaseConfig(Type type)
		{
			// Kept so the property map can be built lazily from this type.
			configType = type;
		}
		#endregion
		
		#region IConfig Members
		/// <summary>
		/// <see cref="IConfig.ConfigElements"/>
		/// </summary>
		public IDictionary<string, object> ConfigElements
		{
			get 
			{
				// The property map is not serialized. It is built on first access and rebuilt
				// after deserialization.
				if (properties == null) properties = new PropertiesDictionary(configType, this);
				return properties;
			}
		}
		#endregion
		#region IClone Members
		///<summary>
		///Clones this object
		///</summary>
		public virtual object Clone()
		{
			BaseConfig clone = (BaseConfig)this.MemberwiseClone();
			clone.properties = null;
			return clone;
		}
		
		#endregion
		
		/// <summary>
		/// The empty config. This isn't actually a null pointer, to avoid null pointer checks everywhere.
		/// </summary>
		public readonly static IConfig Empty = new EmptyImpl();

		/// <summary>
		/// The empty implementation of the base config. Doesn't allow any values. Used as a terminator.
		/// </summary>
		[Serializable]
		internal class EmptyImpl: BaseConfig
		{
			/// <summary>
			/// The empty config describes its own type.
			/// </summary>
			internal EmptyImpl(): base(typeof(EmptyImpl))
			{
			}
		}

		/// <summary>
		/// Determines if the config passed is empty.
		/// </summary>
		public static bool IsEmpty(IConfig config)
		{
			// Null and Empty both count as empty. The comparison is by reference, so any other
			// EmptyImpl instance does not count.
			return config == null || config == Empty;
		}
	}
}
