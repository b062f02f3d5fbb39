/*
 * Failure raised by huge-list code; internal constructors keep creation within this assembly.
 */
using System;

namespace Ralsanex.Kernos
{
	public class HugeListException : Exception
	{
        internal HugeListException(string message) : base(message) { }
        internal HugeListException(string message, Exception innerException) : base(message, innerException) { }
	}
}
