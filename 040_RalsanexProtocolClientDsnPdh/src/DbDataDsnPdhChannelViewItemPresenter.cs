/*
 * Shows and edits a DSN PDH channel position in a text view item. The current position is rendered
 * as comma-separated numbers chosen by the mapping, and edits go through a numeric
 * virtual-keyboard input manager. That input manager is built at construction with
 * ValidateDsnPdhTextInput as its validation callback. SetupInputManager later gives it a position
 * helper that wraps the edited container. On validation the presenter runs its operation handler
 * against that helper's container and marks the entry valid only if no exception escapes, so
 * SetupInputManager must run before any validation.
 */
using System;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Generic implementation of a DSN PDH channel view item presenter handling an
  /// IDbData of T type.
  /// </summary>
  internal sealed class DbDataDsnPdhChannelViewItemPresenter :
    DbDataValueTextViewItemPresenter<ITFDsnPdhPositionContainer>,
    IDbDataDsnPdhChannelViewItemPresenter
  {
    /// <summary>
    /// Built by CreateKeyboard and reused on every SetupInputManager call; its settings carry the
    /// current position helper to the keyboard.
    /// </summary>
    private IConfigurableTextInputManager<IDsnPdhTextInputSettings> m_dsnPdhInputSettings;
    /// <summary>
    /// Replaced on each SetupInputManager call; the validation callback reads its container, so
    /// validation always uses the data set up most recently.
    /// </summary>
    private ITFDsnPdhPositionUtil m_dsnPdhPositionUtil;

    /// <summary>
    /// Initializes a new instance of the DbDataDsnPdhChannelViewItemPresenter class.
    /// </summary>
    /// <param name="textViewItem">The Text view item</param>
    /// <param name="dataStateManagementHelper">The data management helper</param>
    /// <param name="userInputBlocker">The user input blocker</param>
    public DbDataDsnPdhChannelViewItemPresenter(ITextViewItem textViewItem,
                                                IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                IUserInputBlocker userInputBlocker,
                                                PresenterOpHandler<ITFDsnPdhPositionContainer> operationHandler)
      : base(textViewItem, dataStateManagementHelper, userInputBlocker, operationHandler)
    {
      CreateKeyboard();
    }

    /// <summary>
    /// Initializes a new instance of the DbDataDsnPdhChannelViewItemPresenter class.
    /// </summary>
    /// <param name="textViewItem">The Text view item</param>
    /// <param name="dataStateManagementHelper">The data management helper</param>
    /// <param name="userInputBlocker">The user input blocker</param>
    public DbDataDsnPdhChannelViewItemPresenter(ITextViewItem textViewItem,
                                                IViewItemPresenterDataStateManagementHelper dataStateManagementHelper,
                                                IUserInputBlocker userInputBlocker)
      : base(textViewItem, dataStateManagementHelper, userInputBlocker)
    {
    }

    #region overridens

    protected override void SetupInputManager(IDbData<ITFDsnPdhPositionContainer> dbData)
    {
      // The as-cast yields null when the value is an ITFDsnPdhPositionContainer of a class other
      // than TFDsnPdhPositionContainer.
      m_dsnPdhPositionUtil =
        new TFDsnPdhPositionUtil(dbData.Value as TFDsnPdhPositionContainer);

      // One helper object is shared by the keyboard settings and by ValidateDsnPdhTextInput, so
      // both refer to the same container.
      m_dsnPdhInputSettings.Settings.DsnPdhPositionUtil = m_dsnPdhPositionUtil;

      // The text is cleared before the input manager is attached, so entry starts from an empty
      // field.
      ViewItem.Text = string.Empty;
      ViewItem.SetInputManager(m_dsnPdhInputSettings);
    }

    protected override void SetupText(IDbData<ITFDsnPdhPositionContainer> dbData)
    {
      string text = string.Empty;
      // The mapping decides how many numbers are shown. E4E3E2E1 with slots 2, 3 and 1 gives
      // "2,3,1", and E4E3 with slot 2 gives "2". Ds3Ds1 and Ds3E1 both show the DS2 number
      // followed by the E1/DS1 number. A mapping with no case here, such as E1 or None, leaves the
      // text empty.
      switch (dbData.Value.Mapping.Value)
      {
          case DsnPdhMapping.Ds3Ds1:
          case DsnPdhMapping.Ds3E1:
              {
                  text = dbData.Value.Ds2NumberInDs3.Value + "," + dbData.Value.E1Ds1NumberInDs2.Value;
              }
              break;

        case DsnPdhMapping.E4E3E2:
          {
            text = dbData.Value.E3TimeSlotInE4.Value + "," + dbData.Value.E2TimeSlotInE3.Value;
          }
          break;

        case DsnPdhMapping.E3E2E1:
          {
            text = dbData.Value.E2TimeSlotInE3.Value + "," + dbData.Value.E1TimeSlotInE2.Value;
          }
          break;

        case DsnPdhMapping.E4E3E2E1:
          {
            text = dbData.Value.E3TimeSlotInE4.Value + "," +
                   dbData.Value.E2TimeSlotInE3.Value + "," +
                   dbData.Value.E1TimeSlotInE2.Value;
          }
          break;

        case DsnPdhMapping.E4E3:
          {
            text = dbData.Value.E3TimeSlotInE4.Value.ToString();
          }
          break;

        case DsnPdhMapping.E3E2:
          {
            text = dbData.Value.E2TimeSlotInE3.Value.ToString();
          }
          break;

        case DsnPdhMapping.E2E1:
          {
            text = dbData.Value.E1TimeSlotInE2.Value.ToString();
          }
          break;
      }

      ViewItem.Text = text;
    }

    #endregion

    #region private utils

    private void CreateKeyboard()
    {
      var virtualKeyboardFactory = new VirtualKeyboardFactory();

      m_dsnPdhInputSettings =
        virtualKeyboardFactory.CreateDsnPdhNumberTextInputManager(ValidateDsnPdhTextInput);
    }

    private void ValidateDsnPdhTextInput(object sender, TextInputValidationArgs textInputValidationArgs)
    {
      // Any exception from the operation handler marks the entry invalid and shows an error box;
      // the early return keeps IsValid from being set to true afterwards.
      try
      {
        ExecuteOperation(OperationHandler, m_dsnPdhPositionUtil.PositionContainer);
      }
      catch (Exception)
      {
        textInputValidationArgs.IsValid = false;

        Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(
          Application.ModelServices.Properties.LanguageResources.InvalidValueWasEntered,
          Application.ModelServices.Properties.LanguageResources.Error,
          Application.ModelServices.Properties.LanguageResources.InvalidValue,
          Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
          Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
        return;
      }
      textInputValidationArgs.IsValid = true;
    }
    #endregion
  }
}
