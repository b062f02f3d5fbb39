/*
 * Sealed, memberless attribute class with only an empty parameterless constructor.
 */
using System;

namespace Microsoft.CodeAnalysis
{
	internal sealed class EmbeddedAttribute : Attribute
	{
		public EmbeddedAttribute()
		{
		}
	}
}
