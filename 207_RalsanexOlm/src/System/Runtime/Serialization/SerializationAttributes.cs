/*
 * Declares internal attribute classes in the System.Runtime.Serialization namespace for data
 * contract markup: CollectionDataContract, DataContract, DataMember, EnumMember, IgnoreDataMember
 * and KnownType. Each one only stores the values set on it in plain properties, with no other
 * logic, and code in this file never reads them back.
 */
using System;
using System.Resources;
using System.Security.Permissions;
namespace System.Runtime.Serialization
{
	/// <summary>
	/// Applies once per class or struct and is not inherited; every property starts at false or
	/// null until it is set in the attribute usage.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false, AllowMultiple = false)]
	internal sealed class CollectionDataContractAttribute : Attribute
	{
		private bool isReference;
		private string itemName;
		private string keyName;
		private string name;
		private string @namespace;
		private string valueName;

		public CollectionDataContractAttribute()
		{
		}

		public bool IsReference
		{
			get { return isReference; }
			set { isReference = value; }
		}

		public string ItemName
		{
			get { return itemName; }
			set { itemName = value; }
		}

		public string KeyName
		{
			get { return keyName; }
			set { keyName = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Namespace
		{
			get { return @namespace; }
			set { @namespace = value; }
		}

		public string ValueName
		{
			get { return valueName; }
			set { valueName = value; }
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false, AllowMultiple = false)]
	internal sealed class DataContractAttribute : Attribute
	{
		private bool isReference;
		private string name;
		private string @namespace;

		public DataContractAttribute()
		{
		}

		public bool IsReference
		{
			get { return isReference; }
			set { isReference = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Namespace
		{
			get { return @namespace; }
			set { @namespace = value; }
		}

	}

	[AttributeUsage(
		AttributeTargets.Property | AttributeTargets.Field,
		Inherited = false,
		AllowMultiple = false)]
	internal sealed class DataMemberAttribute : Attribute
	{
		private bool isRequired;
		private string name;
		private int order;
		private bool emitDefaultValue = true;

		public DataMemberAttribute()
		{
		}

		public bool EmitDefaultValue
		{
			get { return emitDefaultValue; }
			set { emitDefaultValue = value; }
		}

		public bool IsRequired
		{
			get { return isRequired; }
			set { isRequired = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public int Order
		{
			get { return order; }
			set { order = value; }
		}
	}

	[AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
	internal sealed class EnumMemberAttribute : Attribute
	{
		private string value;

		public EnumMemberAttribute()
		{
		}

		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}
	}

	/// <summary>
	/// A marker for properties and fields that carries no state.
	/// </summary>
	[
		AttributeUsage(
			AttributeTargets.Property | AttributeTargets.Field,
			Inherited = false,
			AllowMultiple = false)
	]
	internal sealed class IgnoreDataMemberAttribute : Attribute
	{
		public IgnoreDataMemberAttribute()
		{
		}
	}


	/// <summary>
	/// The only attribute here that is inherited and may be applied more than once. Each
	/// constructor fills just one of methodName or type, leaving the other null, and neither
	/// property has a setter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true, AllowMultiple = true)]
	internal sealed class KnownTypeAttribute : Attribute
	{
		private string methodName;
		private Type type;

		public KnownTypeAttribute(string methodName)
		{
			this.methodName = methodName;
		}

		public KnownTypeAttribute(Type type)
		{
			this.type = type;
		}

		public string MethodName
		{
			get { return methodName; }
		}

		public Type Type
		{
			get { return type; }
		}
	}
}
