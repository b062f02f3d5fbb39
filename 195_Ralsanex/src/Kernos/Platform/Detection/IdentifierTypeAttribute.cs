/*
 * Assembly-level attribute, repeatable, naming a type that the registry loader inspects instead of
 * scanning every type in the assembly.
 */
using System;

namespace Ralsanex.Kernos.Platform.Detection
{
	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	internal sealed class IdentifierTypeAttribute : Attribute
	{
		private Type value;

		public IdentifierTypeAttribute(Type value)
		{
			this.value = value;
		}

		public Type Value
		{
			get
			{
				return this.value;
			}
		}
	}
}
