/*
 * Application exception with the fixed message "Invalid Parameter" only.
 */
using System;

namespace Ralsanex.Compression.LzmaCore
{
	class InvalidParamException : ApplicationException
	{
		public InvalidParamException() : base("Invalid Parameter")  { }
	}
}
