/*
 * Data contract identifying a unit by model name, serial number and platform serial number, each
 * an optional string.
 */
using System;
using Ralsanex.Fip.Models.DataContract;
using System.Runtime.Serialization;
namespace Ralsanex.Fip.Models.DataContract
{
	[Serializable]
	[DataContract(Name = "Unit")]
	public class Unit
	{
		public Unit()
		{
		}
		[DataMember(IsRequired = false)]

		public string ModelName { get; set;}

		[DataMember(IsRequired = false)]

		public string SerialNumber { get; set;}

		[DataMember(IsRequired = false)]

		public string PlatformSerialNumber { get; set; }
	}
}
