using Ralsanex.Kernos.Optical;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.Serialization.CmaxV2
{
	#region Serializer
	/// <summary>
	/// Provides support for serialization/deserialization of CmaxV2 files
	/// </summary>
	internal class CmaxV2Serializer : SerializerBase
	{
		#region Constants
		internal const string FileHeader = "cmax_ralsanex_fip";	
		#endregion

		#region Initialisation
		/// <summary>
		/// Construct the CmaxV2Serializer for the given OpticalData
		/// </summary>
		/// <param name="opticalData">Data to be serialized</param>
		public CmaxV2Serializer(OpticalData opticalData) : 
			base(FileHeader, opticalData, new SerializableInfoSurrogate(), new CmaxV2Binder())
		{}

		/// <summary>
		/// Construct the CmaxV2Serializer to serialize the analysis results of the given CmaxV2Measure
		/// </summary>
		/// <param name="measure">CmaxV2Measure to be serialized</param>
		public CmaxV2Serializer(CmaxV2Measure measure) : this(measure.AsOpticalData())
		{}			
		#endregion
	}

    internal class MFSerializer : SerializerBase
    {
        #region Constants
        internal const string FileHeader = "cmax_ralsanex_fip";
        #endregion

        #region Initialisation
        /// <summary>
        /// Construct the MFSerializer for the given OpticalData
        /// </summary>
        /// <param name="opticalData">Data to be serialized</param>
        public MFSerializer(OpticalData opticalData, ImageEncoding imgEnconding) :
            base(FileHeader, opticalData, new SerializableInfoSurrogate(), new CmaxV2Binder())
        {}
        #endregion
    }
	#endregion
    internal class ImageEncodingType
    {
        public ImageEncoding ImgEnconding { get; private set; }

        public ImageEncodingType(ImageEncoding encondingType)
        {
            this.ImgEnconding = encondingType;
        }
    }
}
