/*
 * Describes a symbol that holds other symbols, recording the Type whose members those symbols come
 * from and whether it stands for a collection of that type.
 */
using System;
using System.Reflection;

namespace Ralsanex.Cfw.Core
{
	internal class SymbolContainer : SymbolElement
	{
		private bool collection;
		private Type type;

		internal SymbolContainer(
			string name,
			MemberInfo memberInfo,
			MemberInfo inCollectionMemberInfo,
			SymbolElement parent) 
			: base(name + ((inCollectionMemberInfo != null) ? "[]" : string.Empty), memberInfo, parent)
		{
			// Collections get "[]" appended to the name and take the element type; otherwise the
			// type is the member itself when it is a Type, a property's PropertyType, or stays
			// null.
			if( inCollectionMemberInfo != null)
			{
				this.collection = true;
				this.type = inCollectionMemberInfo as Type;
			}
			else
			{
				this.collection = false;

				Type type = memberInfo as Type;
				if (type != null)
				{
					this.type = type;
				}
				else
				{
					PropertyInfo property = memberInfo as PropertyInfo;
					if (property != null)
					{
						this.type = property.PropertyType;
					}
				}
			}
		}

		internal Type Type
		{
			get 
			{
				return this.type;
			}
		}

		internal bool IsCollection
		{
			get
			{
				return this.collection;
			}
		}
		
	}
}
