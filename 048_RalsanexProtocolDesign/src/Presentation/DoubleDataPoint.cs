namespace Ralsanex.Protocol.Design.Presentation
{
	#region XY axis float data points

	/// <summary>
	/// A data point consisting of a X coordinate, Y coordinate and a label
	/// </summary>
	public class DoubleDataPoint
	{
		#region member data

		private double	xCord;
		private double	yCord;
		private string	label;

		#endregion

		#region member properties

		/// <summary>
		/// X Coordinate
		/// </summary>
		public double XCoordinate
		{
			get
			{
				return xCord;
			}
		}

		/// <summary>
		/// Y Coordinate
		/// </summary>
		public double YCoordinate
		{
			get
			{
				return yCord;
			}
		}

		/// <summary>
		/// Label
		/// </summary>
		public string Label
		{
			get
			{
				return label;
			}
		}

		#endregion

		#region constructors

		/// <summary>
		/// Construct a data point
		/// </summary>
		/// <param name="xCoordinate">X Coordinate</param>
		/// <param name="yCoordinate">Y Coordinate</param>
		/// <param name="label">A label</param>
		public DoubleDataPoint(double xCoordinate, double yCoordinate, string label)
		{
			xCord = xCoordinate;
			yCord = yCoordinate;
			this.label = label;
		}

		#endregion
	}
	#endregion
}
