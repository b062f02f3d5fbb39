/*
 * Holds a multiple-fiber result read from the CmaxV1 format and turns it into a
 * CmaxV2MultiMeasures container. Deserialization enters through the SerializationInfo constructor,
 * which wraps the info and passes it to the base OpticalData constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
	[Serializable]
	internal class MultipleFiberOpticalData : OpticalData
	{
		public MultipleFiberOpticalData() { }
		protected MultipleFiberOpticalData(ISerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>
		/// Only Measures of type CmaxV1Measure are kept, and other entries are dropped. ToList
		/// converts all of them with the same convertParams before any is added, and each is stored
		/// under the identifier GetIdentifier derives from it.
		/// </summary>
		public Ralsanex.Kernos.Optical.OpticalData Convert(ConvertParams convertParams)
		{
			IEnumerable<CmaxV2Measure> resultsToAdd = Measures.OfType<CmaxV1Measure>().Select(cmaxV1Measure => cmaxV1Measure.Convert(convertParams)).ToList();
			var result = new CmaxV2MultiMeasures();
			foreach(var cmaxV2Measure in resultsToAdd)
			{
				result.AddMeasure(cmaxV2Measure, CmaxV2MultiMeasures.GetIdentifier(cmaxV2Measure));
			}
			return result;
		}

		protected MultipleFiberOpticalData(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context) { }
	}
}
