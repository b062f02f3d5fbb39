/*
 * Data contract pairing a name with a version number, both kept as optional strings.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Fip.Models.DataContract;
namespace Ralsanex.Fip.Models.DataContract
{
	[Serializable]
	[DataContract(Name = "Version")]
	public class Version
	{
		public Version()
		{
		}
		[DataMember(IsRequired = false)]

		public string Name { get; set;}

		[DataMember(IsRequired = false)]

		public string VersionNumber { get; set; }
	}
}
