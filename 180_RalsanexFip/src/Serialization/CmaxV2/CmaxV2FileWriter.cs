/*
 * Adds nothing to FileWriterBase; its two constructors let a CmaxV2Serializer or an MFSerializer
 * drive the write.
 */
using System.Runtime.Serialization.Formatters.Binary;

using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Serialization.CmaxV2
{
	#region FileWriter

	internal class CmaxV2FileWriter : FileWriterBase
	{
		public CmaxV2FileWriter(CmaxV2Serializer serializer) : base(serializer) { }
		public CmaxV2FileWriter(MFSerializer serializer) : base(serializer) { }
	}
	#endregion
}
