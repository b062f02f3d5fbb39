/*
 * Sets up text entry for an IPv6 address, or for its first half only, checked against a minimum
 * and maximum given as strings. The constructor chain stores the bounds, label, presets and
 * half-address flag, then calls Initialize. The overridden factories build a
 * MaskRangeTextInputSettings, a MaskTree from that settings' mask, and one of two forms together
 * with its edition and range presenters. CreateTextInputSettings must run before CreateMaskTree,
 * because the mask tree reads the settings field it sets. ReleaseViewsAndPresenter closes and
 * disposes whichever form was built and clears the presenter fields.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
	/// <summary>
	/// Provides a text input form that enables an IPv6 Address to be input within a given range.
	/// </summary>
	internal sealed class Ipv6AddressTextInputManager
		: TextInputManager, IConfigurableTextInputManager<IMaskRangeTextInputSettings>, ITextInputManager
	{
		#region Member Variables

		/// <summary>
		/// A single call of CreateViewsAndPresenters sets only one of these two form fields, chosen
		/// by m_firstHalfAddressEditionMode.
		/// </summary>
		private Ipv6AddressTextInputForm						m_ipv6AddressTextInputForm;
		private Ipv6HalfAddressTextInputForm					m_ipv6HalfAddressTextInputForm;
		/// <summary>
		/// Both form variants share this presenter field and the range presenter below, so these
		/// fields belong to whichever form was built last.
		/// </summary>
		private Ipv6AddressEditionControlPresenter				m_ipv6AddressEditionControlPresenter;
		private RangeInputInformationControlPresenter			m_rangeInputInformationControlPresenter;
		/// <summary>
		/// CreateTextInputSettings sets this field, and CreateMaskTree, the view factories and
		/// Settings read it. It is null until then.
		/// </summary>
		private MaskRangeTextInputSettings						m_MaskRangeTextInputSettings;
		/// <summary>
		/// The bounds are kept as the caller's strings and only passed on to the settings object.
		/// They are not parsed here.
		/// </summary>
		private readonly string									m_minValue;
		private readonly string									m_maxValue;

		private readonly string           						m_textInputValueLabel;
		/// <summary>
		/// May be null, because the constructors without a preset list pass null.
		/// </summary>
		private readonly ITextInputPresets 						m_textInputPresets;

		/// <summary>
		/// Chooses both the mask (full or left-part IPv6) and which form is built. Constructors
		/// without this flag pass false.
		/// </summary>
		private readonly bool									m_firstHalfAddressEditionMode;

		#endregion

		/// <summary>
		/// Constructs a Ipv6AddressTextInputManager object without a preset list.
		/// </summary>
		/// <param name="minValue">The minimum value IPv6Address</param>
		/// <param name="maxValue">The maximum value IPv6Address</param>
		/// <param name="textInputValueLabel">Text input value label</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Constructors should be generally considered a new method. This one cannot be refactored any further.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification="Standard classes like System.Windows.Forms.Form, by nature of being part of the .NET framework, have a high depth of inheritance." )]
		public Ipv6AddressTextInputManager(
			string minValue,
			string maxValue,
			string textInputValueLabel,
			TextInputValidationMethod textInputValidationMethod)
			: this(minValue, maxValue, textInputValueLabel, null, textInputValidationMethod)
		{
		}

		/// <summary>
		/// Same as the constructor above, but lets the caller choose half-address mode. Presets and
		/// help action are passed on as null.
		/// </summary>
		public Ipv6AddressTextInputManager(
			string minValue,
			string maxValue,
			bool firstHalfAddressEditionMode,
			string textInputValueLabel,
			TextInputValidationMethod textInputValidationMethod)
			: this(minValue, maxValue, firstHalfAddressEditionMode, textInputValueLabel, null, textInputValidationMethod)
		{
		}

		/// <summary>
		/// Constructs a Ipv6AddressTextInputManager object without a preset list.
		/// </summary>
		/// <param name="textInputValidationMethod">The text input method to use to validate input</param>
		/// <param name="helpAction">Help action callback</param>
		/// <param name="minValue">The minimum value IPv6Address</param>
		/// <param name="maxValue">The maximum value IPv6Address</param>
		/// <param name="textInputValueLabel">Text input value label</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Constructors should be generally considered a new method. This one cannot be refactored any further.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification="Standard classes like System.Windows.Forms.Form, by nature of being part of the .NET framework, have a high depth of inheritance." )]
		public Ipv6AddressTextInputManager(
			string minValue,
			string maxValue,
			string textInputValueLabel,
			TextInputValidationMethod textInputValidationMethod,
			Ralsanex.Kernos.Framework.Core.Action helpAction)
			: this(minValue, maxValue, textInputValueLabel, null, textInputValidationMethod, helpAction)
		{
		}

		/// <summary>
		/// Half-address variant of the help-action constructor, with presets passed as null.
		/// </summary>
		public Ipv6AddressTextInputManager(
			string minValue,
			string maxValue,
			bool firstHalfAddressEditionMode,
			string textInputValueLabel,
			TextInputValidationMethod textInputValidationMethod,
			Ralsanex.Kernos.Framework.Core.Action helpAction)
			: this(minValue, maxValue, firstHalfAddressEditionMode, textInputValueLabel, null, textInputValidationMethod, helpAction)
		{
		}

		/// <summary>
		/// Constructs a Ipv6AddressTextInputManager object with a preset list.
		/// </summary>
		/// <param name="minValue">The minimum value IPv6Address</param>
		/// <param name="maxValue">The maximum value IPv6Address</param>
		/// <param name="textInputValueLabel">Text input value label</param>
		/// <param name="textInputPresets">Preset provider interface</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification="Standard classes like System.Windows.Forms.Form, by nature of being part of the .NET framework, have a high depth of inheritance.")]
		public Ipv6AddressTextInputManager(
			string minValue,
			string maxValue,
			string textInputValueLabel,
			ITextInputPresets textInputPresets,
			TextInputValidationMethod textInputValidationMethod)
			: this(minValue, maxValue, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
		{
		}

		/// <summary>
		/// Half-address variant with presets, with the help action passed as null.
		/// </summary>
		public Ipv6AddressTextInputManager(
			string minValue,
			string maxValue,
			bool firstHalfAddressEditionMode,
			string textInputValueLabel,
			ITextInputPresets textInputPresets,
			TextInputValidationMethod textInputValidationMethod)
			: this(minValue, maxValue, firstHalfAddressEditionMode, textInputValueLabel, textInputPresets, textInputValidationMethod, null)
		{
		}

		/// <summary>
		/// Constructs a Ipv6AddressTextInputManager object with a preset list.
		/// </summary>
		/// <param name="minValue">The minimum value IPv6Address</param>
		/// <param name="maxValue">The maximum value IPv6Address</param>
		/// <param name="textInputValueLabel">Text input value label</param>
		/// <param name="textInputPresets">Preset provider interface</param>
		/// <param name="textInputValidationMethod">The text input method to use to validate input</param>
		/// <param name="helpAction">Help action callback</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification="Standard classes like System.Windows.Forms.Form, by nature of being part of the .NET framework, have a high depth of inheritance.")]
		public Ipv6AddressTextInputManager(
			string minValue,
			string maxValue,
			string textInputValueLabel,
			ITextInputPresets textInputPresets,
			TextInputValidationMethod textInputValidationMethod,
			Ralsanex.Kernos.Framework.Core.Action helpAction)
			: this(minValue, maxValue, false, textInputValueLabel, textInputPresets, textInputValidationMethod, helpAction)
		{
		}

		/// <summary>
		/// Every other constructor ends here. The validation method and help action go to the base
		/// class, and the rest is stored in fields.
		/// </summary>
		public Ipv6AddressTextInputManager(
			string minValue,
			string maxValue,
			bool firstHalfAddressEditionMode,
			string textInputValueLabel,
			ITextInputPresets textInputPresets,
			TextInputValidationMethod textInputValidationMethod,
			Ralsanex.Kernos.Framework.Core.Action helpAction)
			: base(textInputValidationMethod, helpAction)
		{
			Guard.ThrowIfParamNull(textInputValidationMethod, "textInputValidationMethod");

			m_minValue = minValue;
			m_maxValue = maxValue;

			m_textInputValueLabel = textInputValueLabel;
			m_textInputPresets = textInputPresets;

			m_firstHalfAddressEditionMode = firstHalfAddressEditionMode;

			// CreateTextInputSettings and the view factories read the fields above, so they are
			// assigned before Initialize runs.
			Initialize();
		}

		protected override MaskTree CreateMaskTree()
		{
			// Enforces the order: settings first, mask tree second. Calling this before
			// CreateTextInputSettings raises an ApplicationException.
			if ( m_MaskRangeTextInputSettings == null )
			{
				Guard.Throw(new ApplicationException("Trying to create a mask tree with no access to valid text input settings."));
			}

			var maskTree = new MaskTree();
			// The tree follows whichever mask CreateTextInputSettings chose, full or left-part.
			maskTree.MaskString = m_MaskRangeTextInputSettings.MaskString;
			return maskTree;
		}

		protected override ITextInputSettings CreateTextInputSettings()
		{
			var mask = MaskStrings.IpV6AddressMask;

			// Half-address mode swaps in the left-part mask; otherwise the full address mask is
			// used.
			if (m_firstHalfAddressEditionMode)
			{
				mask = MaskStrings.IpV6LeftPartAddressMask;
			}

			// The settings are kept in a field as well as returned, because CreateMaskTree, the
			// presenters and Settings read them later.
			m_MaskRangeTextInputSettings = new MaskRangeTextInputSettings(
				mask, m_minValue, m_maxValue, m_textInputPresets, m_textInputValueLabel);
			
			return m_MaskRangeTextInputSettings;
		}

		protected override ITextInputForm CreateViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
		{
			ITextInputForm textInputForm;
			
			// The same readonly flag that picked the mask picks the form, so for one instance the
			// mask and the form always match.
			if (m_firstHalfAddressEditionMode)
			{
				textInputForm = CreateIpv6HalfViewsAndPresenters(out editionControlPresenter);
			}
			else
			{
				textInputForm = CreateIpv6ViewsAndPresenters(out editionControlPresenter);
			}

			return textInputForm;
		}

		/// <summary>
		/// Each form is closed, disposed and nulled only if present. A second call therefore does
		/// nothing more, and the factories can build fresh views afterwards.
		/// </summary>
		protected override void ReleaseViewsAndPresenter()
		{
			if (m_ipv6AddressTextInputForm != null)
			{
				m_ipv6AddressTextInputForm.Close();
				m_ipv6AddressTextInputForm.Dispose();
				m_ipv6AddressTextInputForm = null;
			}

			if (m_ipv6HalfAddressTextInputForm != null)
			{
				m_ipv6HalfAddressTextInputForm.Close();
				m_ipv6HalfAddressTextInputForm.Dispose();
				m_ipv6HalfAddressTextInputForm = null;
			}

			// The presenters are dropped, not disposed. m_MaskRangeTextInputSettings is kept.
			m_ipv6AddressEditionControlPresenter = null;
			m_rangeInputInformationControlPresenter = null;
		}

		private ITextInputForm CreateIpv6ViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
		{
			m_ipv6AddressTextInputForm = new Ipv6AddressTextInputForm();

			// The presenter works on the form's edition control with the shared MaskTree and
			// settings, so edits land in the tree the base class exposes.
			m_ipv6AddressEditionControlPresenter =
				new Ipv6AddressEditionControlPresenter(
				MaskTree,
				m_ipv6AddressTextInputForm.Ipv6AddressEditionControl,
				m_MaskRangeTextInputSettings,
				KeypadMap.MacAddress
				);

			// Shows the range information from the same settings on the form's range control.
			m_rangeInputInformationControlPresenter =
				new RangeInputInformationControlPresenter(m_ipv6AddressTextInputForm.RangeInputInformationControl, m_MaskRangeTextInputSettings);

			// The presenter goes back through the out parameter, so the caller receives it along
			// with the form.
			editionControlPresenter = m_ipv6AddressEditionControlPresenter;

			return m_ipv6AddressTextInputForm;
		}

		private ITextInputForm CreateIpv6HalfViewsAndPresenters(out IEditionControlPresenter editionControlPresenter)
		{
			// Mirrors CreateIpv6ViewsAndPresenters, but uses the half-address form and its
			// Ipv6HalfAddressEditionControl.
			m_ipv6HalfAddressTextInputForm = new Ipv6HalfAddressTextInputForm();

			m_ipv6AddressEditionControlPresenter =
				new Ipv6AddressEditionControlPresenter(
				MaskTree,
				m_ipv6HalfAddressTextInputForm.Ipv6HalfAddressEditionControl,
				m_MaskRangeTextInputSettings,
				KeypadMap.MacAddress
				);

			m_rangeInputInformationControlPresenter =
				new RangeInputInformationControlPresenter(m_ipv6HalfAddressTextInputForm.RangeInputInformationControl, m_MaskRangeTextInputSettings);

			editionControlPresenter = m_ipv6AddressEditionControlPresenter;

			return m_ipv6HalfAddressTextInputForm;
		}

		/// <summary>
		/// Returns null until CreateTextInputSettings has run. After that it returns the same
		/// object the presenters were built with.
		/// </summary>
		public IMaskRangeTextInputSettings Settings
		{
			get { return m_MaskRangeTextInputSettings; }
		}
	}
}
