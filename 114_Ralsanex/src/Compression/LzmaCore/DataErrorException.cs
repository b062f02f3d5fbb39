/*
 * Application exception with the fixed message "Data Error" only.
 */
using System;

namespace Ralsanex.Compression.LzmaCore
{
	class DataErrorException : ApplicationException
	{
		public DataErrorException() : base("Data Error")  { }
	}
}
