/*
 * Serializable optical data container for OLTS results. XmlInclude registers the simplex and
 * duplex measurement types so XmlSerializer can handle them where an OpticalData member is
 * declared with a base type.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.EepromSections;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx.Properties;

namespace Ralsanex.Oltsx
{
	[Serializable]
	[XmlInclude(typeof(OltsMeasurement))]
	[XmlInclude(typeof(OltsDuplexMeasurement))]
	public class OltsData : OpticalData
	{
		public OltsData() : base() { }

		[CLSCompliant(false)]
		protected OltsData(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Throws ArgumentNullException named "info" when no serialization info is passed.
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
		}
	}
}
