/*
 * Shows SONET/SDH and DSn/PDH alarm and error panels on one page and exposes each panel through a
 * view-interface property. The constructor builds the designer controls and registers them with
 * the base page. OnWrapControlsInViewItems then publishes each control through its property, and
 * OnUnwrapControlsFromViewItems sets them back to null, so the properties hold panels only between
 * a wrap and the next unwrap. UpdateLayout changes visibility and positions after construction: it
 * shows one tributary panel for the mapping and switches between a compact zoom-in layout and a
 * detailed layout depending on loEnable, using the static Point fields declared in the designer
 * half of the class.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	///  <summary>
	/// This Application Page is used to view and control the alarms and errors of the
	/// SONET/SDH and DSn/PDH Application Model by using the view objects.
	///  </summary>
	public partial class SonetSdhDsnPdhAlarmErrorPage : AlarmErrorPage, ISonetSdhDsnPdhAlarmErrorView
	{
		public SonetSdhDsnPdhAlarmErrorPage()
		{
			// This must run before the registrations below, because they pass the designer fields,
			// which are null until InitializeComponent creates them.
			InitializeComponent();

			// Register ALL application controls
			RegisterApplicationControl( (IApplicationControl)m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl );
			// Each control is explicitly cast to IApplicationControl, so a control type that does
			// not implement it throws InvalidCastException when the page is constructed.
			RegisterApplicationControl( (IApplicationControl)m_interfaceAlarmsErrorsDetailedAppControl );
			RegisterApplicationControl( (IApplicationControl)m_rsMsAlarmsErrorsDetailedDisplay2AppControl );
			RegisterApplicationControl( (IApplicationControl)m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl );
			RegisterApplicationControl( (IApplicationControl)m_hopAlarmsErrorsZoomInBoxAppControl );
			RegisterApplicationControl( (IApplicationControl)m_lopAlarmsErrorsZoomInBoxAppControl );
			RegisterApplicationControl( (IApplicationControl)m_patternSinglePortAlarmsErrorsAppControl );
			RegisterApplicationControl( (IApplicationControl)m_e1AlarmsErrorsZoomInBoxAppControl );
			RegisterApplicationControl( (IApplicationControl)m_e3AlarmsErrorsZoomInBoxAppControl );
			RegisterApplicationControl( (IApplicationControl)m_e4AlarmsErrorsZoomInBoxAppControl );
			RegisterApplicationControl( (IApplicationControl)m_ds3AlarmsErrorsZoomInBoxAppControl );
			RegisterApplicationControl( (IApplicationControl)m_ds1AlarmsErrorsZoomInBoxAppControl );
		}

		#region IApplicationViewContent interface implementation
		/// <summary>
		/// This method is called at the time the AlarmErrorPage instance is wrapped by 
		/// use of the Wrap method.
		/// <br>
		/// It is used to map all controls that form the Application View.
		/// </br>
		/// </summary>
		protected override void OnWrapControlsInViewItems( IApplicationUIFactory applicationUIFactory )
		{
			// Wrap ALL View Items
			InterfaceAndRsMsAlarmsErrorsZoomInBoxView = m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl;
			// Each assignment compiles only because the concrete control implements the matching
			// view interface. The properties have private setters, so within this class only the
			// wrap and unwrap hooks write them.
			InterfaceAlarmsErrorsView = m_interfaceAlarmsErrorsDetailedAppControl;
			RsMsAlarmsErrorsView = m_rsMsAlarmsErrorsDetailedDisplay2AppControl;
			InterfaceAndRsMsAlarmsErrorsZoomInBoxView = m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl;
			HopAlarmsErrorsZoomInBoxView = m_hopAlarmsErrorsZoomInBoxAppControl;
			LopAlarmsErrorsZoomInBoxView = m_lopAlarmsErrorsZoomInBoxAppControl;
			PatternSinglePortAlarmsErrorsView = m_patternSinglePortAlarmsErrorsAppControl;
			E1AlarmsErrorsZoomInBoxView = m_e1AlarmsErrorsZoomInBoxAppControl;
			E3AlarmsErrorsZoomInBoxView = m_e3AlarmsErrorsZoomInBoxAppControl;
			E4AlarmsErrorsZoomInBoxView = m_e4AlarmsErrorsZoomInBoxAppControl;
			DS3AlarmsErrorsZoomInBoxView = m_ds3AlarmsErrorsZoomInBoxAppControl;
			DS1AlarmsErrorsZoomInBoxView = m_ds1AlarmsErrorsZoomInBoxAppControl;
		}

		/// <summary>
		/// This method is called when the AlarmErrorPage instance is unwrapped by 
		/// use of the Unwrap method.
		/// </summary>
		protected override void OnUnwrapControlsFromViewItems()
		{
			// Unwrap all View Items
			InterfaceAndRsMsAlarmsErrorsZoomInBoxView = null;
			// After unwrap every view property reads null, so callers can use the views only
			// between a wrap and the next unwrap.
			InterfaceAlarmsErrorsView = null;
			RsMsAlarmsErrorsView = null;
			HopAlarmsErrorsZoomInBoxView = null;
			LopAlarmsErrorsZoomInBoxView = null;
			PatternSinglePortAlarmsErrorsView = null;
			E1AlarmsErrorsZoomInBoxView = null;
			E3AlarmsErrorsZoomInBoxView = null;
			E4AlarmsErrorsZoomInBoxView = null;
			DS3AlarmsErrorsZoomInBoxView = null;
			DS1AlarmsErrorsZoomInBoxView = null;
		}

		#endregion

		#region ISonetSdhDsnPdhAlarmErrorView Members

		/// <summary>
		/// This is null before the first wrap as well, since auto-properties start at their default
		/// value.
		/// </summary>
		public IInterfaceAndRsMsAlarmsErrorsZoomInBoxView InterfaceAndRsMsAlarmsErrorsZoomInBoxView { get; private set; }

		public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView { get; private set; }

		public IRsMsAlarmsErrorsView RsMsAlarmsErrorsView { get; private set; }

		public IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView { get; private set; }

		public IHopAlarmsErrorsZoomInBoxView HopAlarmsErrorsZoomInBoxView { get; private set; }

		public ILopAlarmsErrorsZoomInBoxView LopAlarmsErrorsZoomInBoxView { get; private set; }

		public IDS3AlarmsErrorsZoomInBoxView DS3AlarmsErrorsZoomInBoxView { get; private set; }

		public IDS1AlarmsErrorsZoomInBoxView DS1AlarmsErrorsZoomInBoxView { get; private set; }

		public IE1AlarmsErrorsZoomInBoxView E1AlarmsErrorsZoomInBoxView { get; private set; }

		public IE3AlarmsErrorsZoomInBoxView E3AlarmsErrorsZoomInBoxView { get; private set; }

		public IE4AlarmsErrorsZoomInBoxView E4AlarmsErrorsZoomInBoxView { get; private set; }

		/// <summary>
		/// Shows one tributary panel for the mapping and then arranges the SONET/SDH panels for the
		/// loEnable setting. For None, E2 or any other value, the tributary panels keep
		/// whatever visibility the previous call left them with.
		/// </summary>
		public void UpdateLayout( Boolean loEnable, DsnPdhMapping dsnPdhMapping )
		{
			// Ds3, E3 and E4 are moved to 522,3 when loEnable is true or to 498,3 when it is
			// false. Ds1 and E1 get no location here, so they keep the position they were given in
			// InitializeComponent, which is 522,3.
			switch ( dsnPdhMapping )
			{
				case DsnPdhMapping.Ds3:
					{
						m_ds3AlarmsErrorsZoomInBoxAppControl.Visible = true;
						m_ds1AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e1AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e3AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e4AlarmsErrorsZoomInBoxAppControl.Visible = false;
						// With loEnable set, the zoom box spans 3 to 138, HOP spans 148 to 326 and
						// LOP spans 335 to 513, so 522 leaves a 9-pixel gap. Without LOP, the
						// detailed panels end at 308 and HOP spans 314 to 492, so 498 leaves a
						// 6-pixel gap.
						m_ds3AlarmsErrorsZoomInBoxAppControl.Location = loEnable ? DSN_PDH_CONTROLS_LOCAION : DSN_PDH_CONTROLS_LOCAION_WHEN_LO_NOT_ENABLE;
						break;
					}

				case DsnPdhMapping.Ds1:
					{
						m_ds3AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_ds1AlarmsErrorsZoomInBoxAppControl.Visible = true;
						m_e1AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e3AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e4AlarmsErrorsZoomInBoxAppControl.Visible = false;
						break;
					}

				case DsnPdhMapping.E1:
					{
						m_ds3AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_ds1AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e1AlarmsErrorsZoomInBoxAppControl.Visible = true;
						m_e3AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e4AlarmsErrorsZoomInBoxAppControl.Visible = false;
						break;
					}

				case DsnPdhMapping.E3:
					{
						m_ds3AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_ds1AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e1AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e3AlarmsErrorsZoomInBoxAppControl.Visible = true;
						m_e4AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e3AlarmsErrorsZoomInBoxAppControl.Location = loEnable ? DSN_PDH_CONTROLS_LOCAION : DSN_PDH_CONTROLS_LOCAION_WHEN_LO_NOT_ENABLE;
						break;
					}

				case DsnPdhMapping.E4:
					{
						m_ds3AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_ds1AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e1AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e3AlarmsErrorsZoomInBoxAppControl.Visible = false;
						m_e4AlarmsErrorsZoomInBoxAppControl.Visible = true;
						m_e4AlarmsErrorsZoomInBoxAppControl.Location = loEnable ? DSN_PDH_CONTROLS_LOCAION : DSN_PDH_CONTROLS_LOCAION_WHEN_LO_NOT_ENABLE;
						break;
					}

				// None and E2 change no tributary panel, so a panel shown by an earlier call stays
				// visible. For example, Ds3 followed by None leaves the DS3 panel on screen.
				case DsnPdhMapping.None:
					break;
				case DsnPdhMapping.E2:
					break;
				default:
					{
						break;
					}
			}

			// LOP visibility follows loEnable directly, and this runs for every mapping, including
			// None and E2.
			m_lopAlarmsErrorsZoomInBoxAppControl.Visible = loEnable;
			// loEnable chooses between the combined zoom-in box at 3,3 and the two detailed panels
			// stacked at 3,0 and 3,162. The pattern panel at 314,304 is never touched here and
			// keeps its designer placement in both layouts.
			if ( loEnable )
			{
				m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl.Visible = true;
				m_interfaceAlarmsErrorsDetailedAppControl.Visible = false;
				m_rsMsAlarmsErrorsDetailedDisplay2AppControl.Visible = false;
				// HOP returns to 148 so it sits between the 135-wide zoom box and the LOP panel at
				// 335.
				m_hopAlarmsErrorsZoomInBoxAppControl.Location = HOP_LOCAION;
			}
			else
			{
				m_interfaceAndRsMsAlarmsErrorsZoomInBoxAppControl.Visible = false;
				m_interfaceAlarmsErrorsDetailedAppControl.Visible = true;
				m_rsMsAlarmsErrorsDetailedDisplay2AppControl.Visible = true;
				// HOP moves right to 314 to clear the 305-wide detailed panels, and it takes the
				// space the hidden LOP panel used.
				m_hopAlarmsErrorsZoomInBoxAppControl.Location = HOP_LOCAION_WHEN_LO_NOT_ENABLE;
			}
		}

		#endregion
	}
}
