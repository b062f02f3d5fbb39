/*
 * Rebuilds OpticalData from a stream with BinaryFormatter. A non-null result is then fixed up: its
 * custom ID collections are always updated. It is finalized when its first measure is a
 * CmaxV2MultiMeasures3Images, or has its measure info synchronised when the data itself is a
 * CmaxV2MultiMeasures.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Ralsanex.Kernos.Optical;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Extensions;

namespace Ralsanex.Fip.Serialization.CmaxV2
{
	#region FileReader

	internal class CmaxV2FileReader : FileReaderBase
	{
		#region Fields
		private readonly StreamingContext _streamingContext;
		#endregion

		#region Builders
		public CmaxV2FileReader(Stream stream, bool disposeStream, StreamingContext streamingContext) : base(stream, disposeStream)
		{
			_streamingContext = streamingContext;
		}
		#endregion

		#region FileReaderBase Overrrides
		public override OpticalData Read()
		{
			// The surrogate handles ISerializableInfo types and receives the context given to the
			// constructor.
			BinaryFormatter formatter = new BinaryFormatter(new SerializableInfoSurrogate(), _streamingContext) { Binder = new CmaxV2Binder() };

			// A deserialized object that is not OpticalData gives null rather than a cast
			// exception.
			OpticalData result = formatter.Deserialize(Stream) as OpticalData;
			if (result == null)
				return null;

			result.UpdateCustomIDCollections();
			if (result.Measures.Count > 0)
			{
				// Only the first measure decides; when it matches, the CmaxV2MultiMeasures check
				// below is skipped.
				CmaxV2MultiMeasures3Images cmaxMeasure = result.Measures[0] as CmaxV2MultiMeasures3Images;
				if (cmaxMeasure != null)
				{
					FinalizeDeserialization(cmaxMeasure);
					return result;
				}
			}

			CmaxV2MultiMeasures mfMeasures = result as CmaxV2MultiMeasures;
			if (mfMeasures != null)
			{
				mfMeasures.SynchroniseMeasuresInfo();
				return mfMeasures;
			}

			return result;
		}
		#endregion

		#region Helpers
		private void FinalizeDeserialization(CmaxV2MultiMeasures3Images cmaxMeasure)
		{
			cmaxMeasure.UpdateNoneField();
			cmaxMeasure.SetupImagesGeneration();

			if (cmaxMeasure.FiberResults != null)
			{
				foreach (FiberResult fr in cmaxMeasure.FiberResults)
				{
					// One fiber result with zone analysis results is enough to add the inspection
					// flag, so the loop stops there.
					if (fr.MFAnalysisResults != null && fr.MFAnalysisResults.FiberZoneAnalysisResults.Count > 0)
					{
						cmaxMeasure.MFConnectorInfo.AnalysisConfiguration |= AnalysisConfiguration.InspectionAnalysis;
						break;
					}
				}
			}
		}
		#endregion 
	}
	#endregion
}
