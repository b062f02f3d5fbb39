/*
 * Holds the CD/PMD acquisition settings and reads or writes them as XML. SaveXml appends an
 * Acquisition element with CDPMD, CD and PMD children under the given node. LoadXml expects to be
 * handed such an Acquisition element and reads the same child elements by name, so element order
 * inside each group does not matter. Range values pass through AppModel.SetupInfo conversions on
 * both paths.
 */
using System;
using System.Xml;
using Ralsanex.Kernos.Optical;
using System.Globalization;

namespace Ralsanex.Otdr.Seda.AppModel
{
    /// <summary>
    /// acquisition setup classe.
    /// </summary>
    public class SetupAcquisition : ICloneable
    {
        private bool measurementRange;
        private bool analysisRange;

        private FiberCouplingType fiberUsage;
        private double maximumMeasurementRange;
        private double minimumMeasurementRange;
        private double maximumAnalysisRange;
        private double minimumAnalysisRange;
        /// <summary>
        /// Serialized under the element name Accuracy inside PMD, not NumberOfTests.
        /// </summary>
        private int numberOfTests;
        private bool aerialFiber;

		public SetupAcquisition()
		{
			
		}

		public bool MeasurementRange
		{
			get
			{
				return measurementRange;
			}
			set
			{
				measurementRange = value;
			}
		}

		public bool AnalysisRange
		{
			get
			{
				return analysisRange;
			}
			set
			{
				analysisRange = value;
			}
		}

		public double MinimumMeasurementRange
		{
			get
			{
                return minimumMeasurementRange;
			}
			set
			{
                minimumMeasurementRange= value;
			}
		}
        
        public double MaximumMeasurementRange
		{
			get
			{
                return maximumMeasurementRange;
			}
			set
			{
                maximumMeasurementRange = value;
			}
		}

        public double MinimumAnalysisRange
		{
			get
			{
                return minimumAnalysisRange;
			}
			set
			{
                minimumAnalysisRange = value;
			}
		}

        public double MaximumAnalysisRange
		{
			get
			{
                return maximumAnalysisRange;
			}
			set
			{
                maximumAnalysisRange = value;
			}
		}

		public int NumberOfTests
		{
			get
			{
				return numberOfTests;
			}
			set
			{
				numberOfTests = value;
			}
		}

		public FiberCouplingType FiberUsage
		{
			get
			{
				return fiberUsage;
			}
			set
			{
				fiberUsage = value;
			}
		}

		public bool AerialFiber
		{
			get
			{
				return aerialFiber;
			}
			set
			{
				aerialFiber = value;
			}
		}

		/// <summary>
		/// A missing child element makes the lookup return null and the following member access
		/// throws NullReferenceException; Convert.ToBoolean accepts the "True"/"False" text that
		/// SaveXml writes.
		/// </summary>
		public void LoadXml(XmlNode acqNode)
		{
			XmlNode node = acqNode["CDPMD"];
			MeasurementRange = Convert.ToBoolean(node.SelectSingleNode("MeasurementRange").InnerText);
			// Ranges are loaded through AppModel.SetupInfo.ConvertToM and saved through
			// AppModel.SetupInfo.ConvertToNm, so those two must stay inverses for a save and load round
			// trip to keep the value.
			minimumMeasurementRange = AppModel.SetupInfo.ConvertToM(Convert.ToDouble(node.SelectSingleNode("MinimumMeasurementRange").InnerText));
            maximumMeasurementRange = AppModel.SetupInfo.ConvertToM(Convert.ToDouble(node.SelectSingleNode("MaximumMeasurementRange").InnerText));
			
			node = acqNode["CD"];
			AnalysisRange = Convert.ToBoolean(node.SelectSingleNode("AnalysisRange").InnerText);
			MinimumAnalysisRange = AppModel.SetupInfo.ConvertToM(Convert.ToDouble(node.SelectSingleNode("MinimumAnalysisRange").InnerText));
            maximumAnalysisRange = AppModel.SetupInfo.ConvertToM(Convert.ToDouble(node.SelectSingleNode("MaximumAnalysisRange").InnerText));

            node = acqNode["PMD"];
            // Matches the enum names that SaveXml writes through FiberUsage.ToString(); any other
            // text leaves FiberUsage at its previous value.
            switch (node["FiberUsage"].InnerText)
			{
				case "PolarizationMaintaining":
					FiberUsage = FiberCouplingType.PolarizationMaintaining;
					break;
				case "Telecom":
					FiberUsage = FiberCouplingType.Telecom;
					break;
				case "Unknown":
					FiberUsage = FiberCouplingType.Unknown;
					break;
			}
			NumberOfTests = Convert.ToInt32(node["Accuracy"].InnerText);
			AerialFiber = Convert.ToBoolean(node["AerialFiber"].InnerText);
		}

		/// <summary>
		/// Numbers are written with InvariantCulture, so the decimal separator is a period whatever
		/// the user's culture.
		/// </summary>
		public void SaveXml(XmlDocument doc, XmlNode node)
		{
			// A new Acquisition element is created on every call, so saving twice into the same
			// node gives two Acquisition children.
			XmlNode acqNode = doc.CreateElement("Acquisition");
			node.AppendChild(acqNode);
			XmlNode cdpmdNode = doc.CreateElement("CDPMD");
			acqNode.AppendChild(cdpmdNode);
			XmlElement mrNode = doc.CreateElement("MeasurementRange");
			mrNode.InnerText = MeasurementRange.ToString(CultureInfo.InvariantCulture);
			cdpmdNode.AppendChild(mrNode);
			mrNode = doc.CreateElement("MinimumMeasurementRange");
            mrNode.InnerText = AppModel.SetupInfo.ConvertToNm(minimumMeasurementRange).ToString(CultureInfo.InvariantCulture);
			cdpmdNode.AppendChild(mrNode);
            mrNode = doc.CreateElement("MaximumMeasurementRange");
            mrNode.InnerText = AppModel.SetupInfo.ConvertToNm(maximumMeasurementRange).ToString(CultureInfo.InvariantCulture);
			cdpmdNode.AppendChild(mrNode);
			
			XmlNode cdNode = doc.CreateElement("CD");
			acqNode.AppendChild(cdNode);
			mrNode = doc.CreateElement("AnalysisRange");
			mrNode.InnerText = AnalysisRange.ToString(CultureInfo.InvariantCulture);
			cdNode.AppendChild(mrNode);
			mrNode = doc.CreateElement("MinimumAnalysisRange");
            mrNode.InnerText = AppModel.SetupInfo.ConvertToNm(MinimumAnalysisRange).ToString(CultureInfo.InvariantCulture);
			cdNode.AppendChild(mrNode);
            mrNode = doc.CreateElement("MaximumAnalysisRange");
            mrNode.InnerText = AppModel.SetupInfo.ConvertToNm(maximumAnalysisRange).ToString(CultureInfo.InvariantCulture);
			cdNode.AppendChild(mrNode);
			
			XmlNode pmdNode = doc.CreateElement("PMD");
			acqNode.AppendChild(pmdNode);
			mrNode = doc.CreateElement("Accuracy");
			mrNode.InnerText = NumberOfTests.ToString(CultureInfo.InvariantCulture);
			pmdNode.AppendChild(mrNode);
			mrNode = doc.CreateElement("FiberUsage");
			// The enum names written here must stay in step with the case labels in LoadXml.
			mrNode.InnerText = FiberUsage.ToString();
			pmdNode.AppendChild(mrNode);
			mrNode = doc.CreateElement("AerialFiber");
			mrNode.InnerText = AerialFiber.ToString();
			pmdNode.AppendChild(mrNode);
		}

	    /// <summary>
	    /// A shallow copy is a full copy here because every field is a bool, double, int or enum
	    /// value.
	    /// </summary>
	    public object Clone()
	    {
	        return MemberwiseClone();
	    }
    }
}
