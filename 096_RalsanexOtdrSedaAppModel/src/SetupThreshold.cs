/*
 * Holds one named set of CD and PMD limits, each value paired with a flag that switches that check
 * on, plus Editable and Default markers. LoadXml fills it from a Threshold element with
 * ThresholdCd and ThresholdPmd children, converting file values into in-memory units; SaveXml
 * appends the same layout, converting back. The Set...ThresholdValues methods copy a given
 * threshold onto a Fiber's acquisition thresholds. LimitMin and LimitMax are not read, written or
 * copied by these methods.
 */
using System;
using System.Globalization;
using System.Xml;
using Ralsanex.Kernos;
using Convert = System.Convert;

namespace Ralsanex.Otdr.Seda.AppModel
{
	public class SetupThreshold : ICloneable
	{
		#region Fields
		private bool editable;
		private double dispersion1550;
		private double cdCoefficient1550;
		private double dispersionMax;
		private bool dispersionMaxActive;
		private double limitMin;
		private double limitMax;
		private double pmd;
		private double pmdCoefficient;
		private bool pmdActive;
		private bool pmdCoefficientActive;
		private bool dispersion1550Active;
		private bool cdCoefficientActive;
		private bool isDefault;
		private string name;
		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every number at 0, every flag false and Name null until the setters or LoadXml
		/// fill them.
		/// </summary>
		public SetupThreshold()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Each element read here must exist: a missing node makes SelectSingleNode or the indexer
		/// return null and the access throw NullReferenceException, and text that is not a boolean
		/// or number throws FormatException. Properties assigned before the failing line keep their
		/// new values, so a failed load leaves the object partly updated.
		/// </summary>
		public void LoadXml(XmlNode threshNode)
		{
			Name = threshNode.SelectSingleNode("Name").InnerText;
			Editable = Convert.ToBoolean(threshNode["Editable"].InnerText);
			IsDefault = Convert.ToBoolean(threshNode["Default"].InnerText);

			XmlNode pmdNode = threshNode.SelectSingleNode("ThresholdPmd");
			XmlNode cdNode = threshNode.SelectSingleNode("ThresholdCd");

			// Numbers are parsed with the invariant culture, matching the invariant formatting in
			// SaveXml, so a file reads the same whatever the machine's decimal separator; ToString
			// on the InnerText string returns it unchanged.
			Dispersion1550 = AppModel.SetupInfo.ConvertToSByM(Convert.ToDouble(cdNode["Dispersion1550"].InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
			Dispersion1550Active = Convert.ToBoolean(cdNode["Dispersion1550Active"].InnerText.ToString(CultureInfo.InvariantCulture));
			// The coefficient goes through ConvertToSByMM, while Dispersion1550 and DispersionMax
			// use ConvertToSByM; SaveXml pairs these with ConvertToPsByNmKm and ConvertToPsByNm.
			CdCoefficient1550 = AppModel.SetupInfo.ConvertToSByMM(Convert.ToDouble(cdNode["CdCoefficient1550"].InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
			CdCoefficient1550Active = Convert.ToBoolean(cdNode["CdCoefficient1550Active"].InnerText.ToString(CultureInfo.InvariantCulture));

			DispersionMax = AppModel.SetupInfo.ConvertToSByM(Convert.ToDouble(cdNode["DispersionMax"].InnerText.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
			DispersionMaxActive = Convert.ToBoolean(cdNode["DispersionMaxActive"].InnerText.ToString(CultureInfo.InvariantCulture));

			// Pmd is read as a plain number and passed to Kernos.Convert.ToUnit with Unit.ps and
			// Unit.PsPerKmValue; SaveXml writes it through UnitConverterTools.ConvertToPs instead.
			Pmd = Kernos.Convert.ToUnit(double.Parse(pmdNode.SelectSingleNode("Pmd").InnerText, CultureInfo.InvariantCulture), Unit.ps, Unit.PsPerKmValue);
			PmdActive = Convert.ToBoolean(pmdNode.SelectSingleNode("PmdActive").InnerText.ToString(CultureInfo.InvariantCulture));

			PmdCoefficient = AppModel.SetupInfo.ConvertToSBySqrtM(double.Parse(pmdNode.SelectSingleNode("PmdCoefficient").InnerText, CultureInfo.InvariantCulture));
			PmdCoefficientActive = Convert.ToBoolean(pmdNode.SelectSingleNode("PmdCoefficientActive").InnerText.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Each call appends a new Threshold element under thresholds, so saving twice into one
		/// parent leaves two entries. ThresholdPmd and ThresholdCd are appended before Name,
		/// Editable and Default; LoadXml looks children up by name, so this order does not affect
		/// reading. doc must own thresholds, or AppendChild throws.
		/// </summary>
		public void SaveXml(XmlDocument doc, XmlNode thresholds)
		{
			XmlNode threshold = doc.CreateElement("Threshold");
			thresholds.AppendChild(threshold);
			XmlNode pmdNode = doc.CreateElement("ThresholdPmd");
			threshold.AppendChild(pmdNode);
			XmlNode cdNode = doc.CreateElement("ThresholdCd");
			threshold.AppendChild(cdNode);

			XmlElement xml = doc.CreateElement("Name");
			// A null Name throws NullReferenceException here, after the Threshold, ThresholdPmd
			// and ThresholdCd elements are already attached.
			xml.InnerText = Name.ToString(CultureInfo.InvariantCulture);
			threshold.AppendChild(xml);

			xml = doc.CreateElement("Editable");
			// Booleans are written as True or False, which Convert.ToBoolean in LoadXml reads
			// back.
			xml.InnerText = Editable.ToString(CultureInfo.InvariantCulture);
			threshold.AppendChild(xml);

			xml = doc.CreateElement("Default");
			xml.InnerText = IsDefault.ToString(CultureInfo.InvariantCulture);
			threshold.AppendChild(xml);

			xml = doc.CreateElement("Pmd");
			xml.InnerText = UnitConverterTools.ConvertToPs(Pmd).ToString(CultureInfo.InvariantCulture);
			pmdNode.AppendChild(xml);

			xml = doc.CreateElement("PmdActive");
			xml.InnerText = PmdActive.ToString(CultureInfo.InvariantCulture);
			pmdNode.AppendChild(xml);

			xml = doc.CreateElement("PmdCoefficient");
			xml.InnerText = AppModel.SetupInfo.ConvertToPsBySqrtKm(PmdCoefficient).ToString(CultureInfo.InvariantCulture);
			pmdNode.AppendChild(xml);

			xml = doc.CreateElement("PmdCoefficientActive");
			xml.InnerText = PmdCoefficientActive.ToString(CultureInfo.InvariantCulture);
			pmdNode.AppendChild(xml);

			xml = doc.CreateElement("Dispersion1550");
			xml.InnerText = AppModel.SetupInfo.ConvertToPsByNm(Dispersion1550).ToString(CultureInfo.InvariantCulture);
			cdNode.AppendChild(xml);

			xml = doc.CreateElement("Dispersion1550Active");
			xml.InnerText = Dispersion1550Active.ToString(CultureInfo.InvariantCulture);
			cdNode.AppendChild(xml);

			xml = doc.CreateElement("CdCoefficient1550");
			xml.InnerText = AppModel.SetupInfo.ConvertToPsByNmKm(CdCoefficient1550).ToString(CultureInfo.InvariantCulture);
			cdNode.AppendChild(xml);

			xml = doc.CreateElement("CdCoefficient1550Active");
			xml.InnerText = CdCoefficient1550Active.ToString(CultureInfo.InvariantCulture);
			cdNode.AppendChild(xml);

			xml = doc.CreateElement("DispersionMax");
			xml.InnerText = AppModel.SetupInfo.ConvertToPsByNm(DispersionMax).ToString(CultureInfo.InvariantCulture);
			cdNode.AppendChild(xml);

			xml = doc.CreateElement("DispersionMaxActive");
			xml.InnerText = DispersionMaxActive.ToString(CultureInfo.InvariantCulture);
			cdNode.AppendChild(xml);
		}
		#endregion

		#region Properties
		public bool Editable
		{
			get
			{
				return editable;
			}
			set
			{
				editable = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public double Dispersion1550
		{
			get
			{
				return dispersion1550;
			}
			set
			{
				dispersion1550 = value;
			}
		}

		public double CdCoefficient1550
		{
			get
			{
				return cdCoefficient1550;
			}
			set
			{
				cdCoefficient1550 = value;
			}
		}

		public double DispersionMax
		{
			get
			{
				return dispersionMax;
			}
			set
			{
				dispersionMax = value;
			}
		}

		public bool DispersionMaxActive
		{
			get
			{
				return dispersionMaxActive;
			}
			set
			{
				dispersionMaxActive = value;
			}
		}

		public double LimitMin
		{
			get
			{
				return limitMin;
			}
			set
			{
				limitMin = value;
			}
		}

		public double LimitMax
		{
			get
			{
				return limitMax;
			}
			set
			{
				limitMax = value;
			}
		}

		public double Pmd
		{
			get
			{
				return pmd;
			}
			set
			{
				pmd = value;
			}
		}

		public double PmdCoefficient
		{
			get
			{
				return pmdCoefficient;
			}
			set
			{
				pmdCoefficient = value;
			}
		}

		public bool PmdActive
		{
			get
			{
				return pmdActive;
			}
			set
			{
				pmdActive = value;
			}
		}

		public bool PmdCoefficientActive
		{
			get
			{
				return pmdCoefficientActive;
			}
			set
			{
				pmdCoefficientActive = value;
			}
		}

		public bool Dispersion1550Active
		{
			get
			{
				return dispersion1550Active;
			}
			set
			{
				dispersion1550Active = value;
			}
		}

		public bool CdCoefficient1550Active
		{
			get
			{
				return cdCoefficientActive;
			}
			set
			{
				cdCoefficientActive = value;
			}
		}

		public bool IsDefault
		{
			get
			{
				return isDefault;
			}
			set
			{
				isDefault = value;
			}
		}
		#endregion
		
		public enum EThreshold
		{
			N_2_5_Gbits,
			N_10_Gbits,
			N_40_Gbits,
			Custom,
		}
		
		#region ICloneable Members
		/// <summary>
		/// MemberwiseClone copies each field; as they are all bools, doubles or an immutable
		/// string, the copy and the original share no state that either can change.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}
		#endregion
		/// <summary>
		/// Returns the name field, which is null until Name is set or LoadXml runs.
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Copies from the threshold argument, not from this instance. Reading the fields directly
		/// gives the same values as the properties, whose getters return those fields.
		/// currentFiber.AcquisitionCd and its Thresholds must be non-null.
		/// </summary>
		public void SetCDThresholdValues(Fiber currentFiber, SetupThreshold threshold)
		{
			currentFiber.AcquisitionCd.Thresholds.CoefficientEnabled = threshold.CdCoefficient1550Active;
			currentFiber.AcquisitionCd.Thresholds.DispersionEnabled = threshold.Dispersion1550Active;
			currentFiber.AcquisitionCd.Thresholds.MaximumDispersionEnabled = threshold.DispersionMaxActive;
			currentFiber.AcquisitionCd.Thresholds.Name = threshold.name;
			currentFiber.AcquisitionCd.Thresholds.Coefficient = threshold.CdCoefficient1550;
			currentFiber.AcquisitionCd.Thresholds.Dispersion = threshold.dispersion1550;
			currentFiber.AcquisitionCd.Thresholds.MaximumDispersion = threshold.dispersionMax;
		}

		/// <summary>
		/// Copies the PMD flags, name and values from threshold; like the CD copy, it leaves
		/// Editable, IsDefault, LimitMin and LimitMax behind.
		/// </summary>
		public void SetPMDThresholdValues(Fiber currentFiber, SetupThreshold threshold)
		{
			currentFiber.AcquisitionPmd.Thresholds.PmdEnabled = threshold.PmdActive;
			currentFiber.AcquisitionPmd.Thresholds.PmdCoefficientEnabled = threshold.PmdCoefficientActive;
			currentFiber.AcquisitionPmd.Thresholds.Name = threshold.name;
			currentFiber.AcquisitionPmd.Thresholds.Pmd = threshold.pmd;
			currentFiber.AcquisitionPmd.Thresholds.PmdCoefficient = threshold.pmdCoefficient;
		}

		/// <summary>
		/// Applies the PMD group first, then the CD group, both from the same threshold argument.
		/// </summary>
		public void SetCDPMDThresholdValues(Fiber currentFiber, SetupThreshold threshold)
		{
			SetPMDThresholdValues(currentFiber, threshold);
			SetCDThresholdValues(currentFiber, threshold);
		}
	}
}
