#region Using Directives

using System.Collections.Generic;
using Ralsanex.Umm;

#endregion

namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    internal class ProbeFileSettings
    {
        /// <summary>
        /// The static constructor fills the list once, so every reader sees it already populated
        /// with CH.
        /// </summary>
        static ProbeFileSettings()
        {
            ProbeSupportedMeasurement = new List<MeasureType>();
            InitSupportedMeasurementTypes();
        }

        #region Properties

        public static List<MeasureType> ProbeSupportedMeasurement { get; }

        #endregion

        #region Methods

        private static void InitSupportedMeasurementTypes()
        {
            // The inspection measures (180's CmaxV2Measure) set no measure type of their own: theirs is None.
            ProbeSupportedMeasurement.Add(MeasureType.None);
        }

        #endregion
    }
}
