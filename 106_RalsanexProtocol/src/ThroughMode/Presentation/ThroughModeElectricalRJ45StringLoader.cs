using Ralsanex.Kernos;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ThroughMode.Presentation
{
	/// <summary>
	/// Defines the extended string loader interface required by
	/// <see cref="ThroughModeElectricalRJ45PageModel"/>.
	/// </summary>
	/// <remarks>
	/// Using this interface with the <see cref="ThroughModeElectricalRJ45PageModel"/> class will
	/// allow the PageModel to obtain the required Protocol specific product strings for operation.
	/// </remarks>
	public interface IThroughModeElectricalRJ45StringLoader : IStringLoader
	{
		/// <summary>
		/// Label text shared by the frequency value and the frequency alarm on the page.
		/// </summary>
		string Frequency { get; }
	}

	/// <summary>
	/// Defines standard string loader for the through mode ElectricalRJ45 Page.  This
	/// loader defines the overridable sting extensions of the presentation logic
	/// <see cref="ThroughModeElectricalRJ45PageModel"/>.
	/// </summary>
	public class ThroughModeElectricalRJ45StringLoader : StringLoader, IThroughModeElectricalRJ45StringLoader
	{
		/// <summary>
		/// Creates a new instance of ThroughModeElectricalRJ45StringLoader.
		/// </summary>
		/// <param name="globalizationServices">Globalization services from which to build instance.</param>
		public ThroughModeElectricalRJ45StringLoader(IGlobalizationServices globalizationServices)
			: base(globalizationServices)
		{ }

		#region IThroughModeElectricalRJ45StringLoader Members
		/// <summary>
		/// Get the string for Frequency
		/// </summary>
		public string Frequency 
		{
			get
			{
				// Reuses the electrical language resource's RX frequency alarm text, so the value
				// label and the alarm label read the same.
				return GetString(LanguageElectrical.ID, "Electrical.Alarms.ElectConnAlarmTypeRxFrequency"); 
			}
		}

		#endregion
	}
}
