using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	/// <summary>
	/// Contains a threshold item for a specified unit
	/// </summary>
	[Serializable]
	public class ThresholdUnitItem : IThresholdUnitItem
	{
		/// <summary>
		/// The three values start at 0. Nothing here ensures that Min is at most Max or that Value
		/// lies between them.
		/// </summary>
		private double m_value;
		private double m_min;
		private double m_max;

		public ThresholdUnitItem()
		{
		}

		/// <summary>
		/// Value
		/// </summary>
		public double Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		/// <summary>
		/// Min
		/// </summary>
		public double Min
		{
			get { return m_min; }
			set { m_min = value; }
		}

		/// <summary>
		/// Max
		/// </summary>
		public double Max
		{
			get { return m_max; }
			set { m_max = value; }
		}
	};
}
