using System.Collections.Generic;
using System.Text;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Loopback.Classes
{
    /// <summary>
    /// Holds details of a pair of measurements (A and B) which can be used to create a loopback measurement.
    /// </summary>
    public class LoopbackMeasurementPair
    {
        #region Public
        #region properties
        /// <summary>
        /// Fastest Measurement object of one of the pair.
        /// </summary>
        public IMeasurement Measurement1 
        { 
            get { 
                return measurement1; 
            }
            set 
            {
                measurement1 = value;
                // Assumes the measurement holds an "Identification" data entry with an
                // "Identifiers" group; assigning null or a measurement without them throws.
                Group identifiersGroup = measurement1.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")];
                // Identifiers are refilled on every assignment, so they always follow the current
                // measurement.
                this.Measurement1Identifiers = FillIdentifier(identifiersGroup);
            } 
        }

        /// <summary>
        /// Fastest Measurement object of one of the pair.
        /// </summary>
        public IMeasurement Measurement2
        {
            get
            {
                return measurement2; 
            }
            set 
            {
                measurement2 = value;
                // Same lookup as Measurement1, with the same requirement on the measurement data.
                Group identifiersGroup = measurement2.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")];
                this.Measurement2Identifiers = FillIdentifier(identifiersGroup);
            }
        }

        /// <summary>
        /// Starts at -1 so a pair can be told apart from one given a real group id.
        /// </summary>
        internal int GroupId { get; set; } = -1;


        /// <summary>
        /// Pairing Id number in a list of pairs.
        /// Paired measurements generally have same PairId value
        /// </summary>
        public int PairId { get; set; }

        /// <summary>
        /// None fastest Measurement object associated with Measurement1 ,
        /// when the original file is read into fastest.
        /// </summary>
        public object Measurement1OriginalObject { get; set; }

        /// <summary>
        /// None fastest Measurement object associated with Measurement2 ,
        /// when the original file is read into fastest.
        /// </summary>
        public object Measurement2OriginalObject { get; set; }

        /// <summary>
        /// Identifiers information of Measurement1
        /// </summary>
         public IdentifiersDetails Measurement1Identifiers { get; set; }

        /// <summary>
        /// Identifiers information of Measurement2
        /// </summary>
         public IdentifiersDetails Measurement2Identifiers { get; set; }

        /// <summary>
        /// Collection of wavelengths associated with Measurement1 
        /// </summary>
         public List<string> Measurement1Wavelength { get; set; }

        /// <summary>
        /// Collection of wavelengths associated with Measurement2 
        /// </summary>
         public List<string> Measurement2Wavelength { get; set; }

        /// <summary>
        /// Dictionary of file name , and  LoopbackFileInfo(file name, measurement direction, original file name of file pair AB, original file name of file pair BA)<br/>
        /// Dictionary object to store loopback file name (file pair AB) and loopback pair info.
        /// </summary>
        public Dictionary<string, LoopbackFileInfo> DestinationFile1 { get; set; } = new Dictionary<string, LoopbackFileInfo>();

        /// <summary>
        /// Dictionary of file name , and  LoopbackFileInfo(file name, measurement direction, original file name of file pair AB, original file name of file pair BA)<br/>
        /// Dictionary object to store loopback file name (file pair BA) and loopback pair info .
        /// </summary>
        public Dictionary<string, LoopbackFileInfo> DestinationFile2 { get; set; } = new Dictionary<string, LoopbackFileInfo>();

        /// <summary>
        /// Constructor of the class. Initializes common values of all objects.
        /// </summary>
        public LoopbackMeasurementPair() { }
        #endregion
        #region Constructors
        /// <summary>
        /// To create a new loopback measurement pair object 
        /// </summary>
        /// <param name="measurement1">Fastest measurement object</param>
        /// <param name="measurement2">Second fastest measurement object </param>
        public LoopbackMeasurementPair(IMeasurement measurement1, IMeasurement measurement2 )
        {
            // Fields are set directly here, so the property setters, which throw on null, are
            // bypassed.
            this.measurement1 = measurement1;
            this.measurement2 = measurement2;

            Group identifiersGroup=null;

            // Either measurement may be null, for example an unmatched entry; its identifiers then
            // stay null.
            if (measurement1 != null)
            {
                identifiersGroup = measurement1.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")];
                this.Measurement1Identifiers = FillIdentifier(identifiersGroup);
            }

            if (measurement2 != null)
            {
                identifiersGroup = measurement2.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")];
                this.Measurement2Identifiers = FillIdentifier(identifiersGroup);
            }

            
        }
        #endregion
        #endregion
        #region Private
        private IMeasurement measurement1;
        private IMeasurement measurement2;

        /// <summary>
        /// Function to fill identifiers information 
        /// </summary>
        /// <param name="identifiersGroup"></param>
        /// <returns></returns>
        private IdentifiersDetails FillIdentifier(Group identifiersGroup)
        {
            IdentifiersDetails identifierDetails = new IdentifiersDetails();

            // Only the first five fields are mapped; any extra fields are ignored, and missing
            // ones leave their identifiers null.
            for (int position = 0; position < identifiersGroup.Fields.Count; position++)
            {
                string caption = identifiersGroup.Fields[position].Caption;
                // The display value is taken, so the text matches what the user sees.
                string value = identifiersGroup.Fields[position].DisplayValue;

                if (position == 0)
                {
                    identifierDetails.Identifier1Caption = caption;
                    identifierDetails.Identifier1Value = value;
                }
                else if (position == 1)
                {
                    identifierDetails.Identifier2Caption = caption;
                    identifierDetails.Identifier2Value = value;
                }
                else if (position == 2)
                {
                    identifierDetails.Identifier3Caption = caption;
                    identifierDetails.Identifier3Value = value;
                }
                else if (position == 3)
                {
                    identifierDetails.Identifier4Caption = caption;
                    identifierDetails.Identifier4Value = value;
                }
                else if (position == 4)
                {
                    identifierDetails.Identifier5Caption = caption;
                    identifierDetails.Identifier5Value = value;
                }
            }
            return identifierDetails;
        }

        #endregion Private
    }
}
