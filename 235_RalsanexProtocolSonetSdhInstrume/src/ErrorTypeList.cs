using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Serializable]
	public class ErrorTypeList : IntList, ComErrorTypeList
	{

		/// <summary>
		/// Required, because the COM object cannot be serialized and passed.
		/// </summary>
		/// <param name="listToCopy">COM object to be serialized</param>
		public ErrorTypeList(IErrorTypeList listToCopy) : base(listToCopy.Count)
		{
			// The COM list is 1-based and the copy is 0-based. For example, Count 3 maps indices
			// 1, 2 and 3 to 0, 1 and 2. An empty list copies nothing.
			for (int i = 1; i <= listToCopy.Count; i++)
			{
				SetValue(i - 1, listToCopy[i]);
			}
			// The COM list is fully released after copying. The caller must not use listToCopy
			// afterwards.
			do
			{
			} while (Marshal.ReleaseComObject(listToCopy) != 0);
		}
	}
} // ErrorTypeList
