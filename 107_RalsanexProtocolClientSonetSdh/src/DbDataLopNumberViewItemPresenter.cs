/*
 * Shows a low-order position container as text and lets the user edit it with a SONET or SDH
 * virtual keyboard, chosen by the mode. SetupText shows the container's printable position.
 * SetupInputManager builds a position util over the container, gives that same util to the active
 * keyboard's settings and installs the keyboard. When input is confirmed,
 * ValidateSonetSdhTextInput writes the entered digits into that shared util and passes its
 * container to the operation handler. The util must therefore already exist, set by SetupText or
 * SetupInputManager, before validation runs.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
	using System;

	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework.TextInput;
	using Ralsanex.Kernos.Windows.Controls;

	using Ralsanex.Protocol.Application.FrameworkTypes;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Application.ModelServices.Properties;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;
	using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

	internal sealed class DbDataLopNumberViewItemPresenter : DbDataValueTextViewItemPresenter<ITFSonetSdhLoPositionContainer>, IDbDataLopNumberViewItemPresenter
	{
		/// <summary>
		/// Keyboard for Sonet mode; it and the SDH keyboard are created only by the constructor
		/// that calls CreateKeyboard.
		/// </summary>
		private IConfigurableTextInputManager<IVtNumberTextInputSettings> m_sonetInputSettings;
		private IConfigurableTextInputManager<ITuNumberTextInputSettings> m_sdhInputSettings;
		private SonetSdhMode m_mode;
		/// <summary>
		/// Shared with the active keyboard's settings and read back during validation; each
		/// SetupInputManager call replaces it.
		/// </summary>
		private ITFSonetSdhLoPositionUtil m_sonetSdhLoPositionUtil;
		
		public DbDataLopNumberViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, SonetSdhMode mode, PresenterOpHandler<ITFSonetSdhLoPositionContainer> operationHandler)
			: base(textViewItem, dataStateManagementHelper, userInputBlocker, operationHandler)
		{
			Guard.ThrowIfParamNull(mode, "mode");

			m_mode = mode;
			CreateKeyboard();
		}

		public DbDataLopNumberViewItemPresenter(ITextViewItem textViewItem, IViewItemPresenterDataStateManagementHelper dataStateManagementHelper, IUserInputBlocker userInputBlocker, SonetSdhMode mode)
			: base(textViewItem, dataStateManagementHelper, userInputBlocker)
		{
			Guard.ThrowIfParamNull(mode, "mode");
			m_mode = mode;
		}
		
		protected override void SetupText(IDbData<ITFSonetSdhLoPositionContainer> dbData)
		{
			// The util is built once here and replaced by every SetupInputManager call; the
			// text always comes from the current container.
			if (m_sonetSdhLoPositionUtil == null)
			{
				m_sonetSdhLoPositionUtil = new TFSonetSdhLoPositionUtil(dbData.Value as TFSonetSdhLoPositionContainer);
			}
			ViewItem.Text = ((ITFSonetSdhLoPositionUtil)new TFSonetSdhLoPositionUtil(dbData.Value as TFSonetSdhLoPositionContainer)).PrintablePosition;
		}

		protected override void SetupInputManager(IDbData<ITFSonetSdhLoPositionContainer> dbData)
		{
			// m_mode is read at call time, so a value set through Mode takes effect at the next
			// setup; any value other than Sonet or Sdh throws.
			if (m_mode == SonetSdhMode.Sonet)
			{
				UpdateSonetKeyboardSettings(dbData);
			}
			else if (m_mode == SonetSdhMode.Sdh)
			{
				UpdateSdhKeyboardSettings(dbData);
			}
			else
			{
				Guard.Throw(new ApplicationException("Unexpected SonetSdhMode" + m_mode));
			}
		}
		
		/// <summary>
		/// Any exception from the digits entered or the operation marks the input invalid and shows an error box,
		/// so a value out of the keyboard's range or one the handler rejects is never accepted.
		/// </summary>
		private void ValidateSonetSdhTextInput(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			try
			{
				// The digits entered (K, L, M as the keyboard shows them, L and M alone without K) go to the util
				// once more: one past its range throws, as the keyboard kept the util's last valid digit.
				string[] fields = textInputValidationArgs.EnteredValue.Split('.', ',');
				TFSonetSdhLoPositionContainer position = m_sonetSdhLoPositionUtil.PositionContainer;
				DbDataValidRange<uint>[] digits = { position.KValue, position.LValue, position.MValue };
				Action<uint>[] setters = { v => m_sonetSdhLoPositionUtil.KValue = v, v => m_sonetSdhLoPositionUtil.LValue = v, v => m_sonetSdhLoPositionUtil.MValue = v };
				// The fields are aligned to the right of K, L, M: for "3.7" there are two fields,
				// so digit starts at 1, "3" goes to L and "7" to M. With three fields K, L and M
				// are filled in order. A digit whose State is not Editable is skipped, but its
				// field is still used up. More than three fields make the start index negative,
				// the lookup throws, and the input is marked invalid.
				for (int i = 0, digit = digits.Length - fields.Length; i < fields.Length; i++, digit++)
					if (digits[digit].State == DataState.Editable)
						setters[digit](UInt32.Parse(fields[i]));
				// Reached only when every field parsed and every setter accepted its digit; any
				// throw before this skips the operation.
				ExecuteOperation(OperationHandler, m_sonetSdhLoPositionUtil.PositionContainer);
			}
			catch (Exception)
			{
				textInputValidationArgs.IsValid = false;
				Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation( LanguageResources.InvalidValueWasEntered, LanguageResources.Error, LanguageResources.InvalidValue, Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
				return;
			}
			textInputValidationArgs.IsValid = true;
		}
		
		private void UpdateSonetKeyboardSettings(IDbData<ITFSonetSdhLoPositionContainer> dbData)
		{
			// A fresh util over the current container replaces the shared one, so validation
			// writes into the same object the keyboard works with; the text is emptied before the
			// keyboard is installed.
			m_sonetSdhLoPositionUtil = new TFSonetSdhLoPositionUtil(dbData.Value as TFSonetSdhLoPositionContainer);
			m_sonetInputSettings.Settings.SonetSdhLoPositionUtil = m_sonetSdhLoPositionUtil;
			ViewItem.Text = string.Empty;
			ViewItem.SetInputManager(m_sonetInputSettings);
		}

		private void UpdateSdhKeyboardSettings(IDbData<ITFSonetSdhLoPositionContainer> dbData)
		{
			// Same steps as the Sonet path, but with the SDH keyboard.
			m_sonetSdhLoPositionUtil = new TFSonetSdhLoPositionUtil(dbData.Value as TFSonetSdhLoPositionContainer);
			m_sdhInputSettings.Settings.SonetSdhLoPositionUtil = m_sonetSdhLoPositionUtil;
			ViewItem.Text = string.Empty;
			ViewItem.SetInputManager(m_sdhInputSettings);
		}

		private void CreateKeyboard()
		{
			VirtualKeyboardFactory virtualKeyboardFactory = new VirtualKeyboardFactory();
			// Both keyboards share one validation callback; the mode at setup decides which one is
			// installed.
			m_sonetInputSettings = virtualKeyboardFactory.CreateVtNumberTextInputManager(ValidateSonetSdhTextInput);
			m_sdhInputSettings = virtualKeyboardFactory.CreateTuNumberTextInputManager(ValidateSonetSdhTextInput);
		}

		public SonetSdhMode Mode
		{
			set {m_mode = value; }
		}


	}
}
