/*
 * Handles edits to the increment settings of the custom IDs in one configuration list. Each view
 * event carries an entry name: the handler finds that entry and has AutoNamingService validate the
 * typed start, step, stop or format. It then writes the resulting value into the entry and back
 * into the event argument, and shows any error message. Auto-increment toggles are checked against
 * the list's SupportSingleAutoIncrement and OneAutoIncrementRequired rules before they are stored.
 * Attach must run before events are handled, and Detach removes the same five handlers.
 */
#region Using Directives

using Ralsanex.Catalog;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Properties;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Catalog.Optical.Views.AutoNaming;
using Ralsanex.Kernos.Optical;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

#endregion // Using Directives

namespace Ralsanex.Catalog.Optical.Presenters.AutoNaming
{
  public class AutoNamingIncrementPresenter : IPresenter
  {
    #region Fields

    private readonly IAutoNamingIncrementView _view;
    private readonly AutoNamingService _autoNamingService;
    /// <summary>
    /// The list that every handler searches and edits in place. Matches are made by name, so
    /// handlers act only on entries whose CustomIDConfiguration.Name equals the event's Name.
    /// </summary>
    private readonly AutoNamingCustomIDConfigurationList _configurationList;

    #endregion // Fields

    #region Constructor

    /// <summary>
    /// Presenter constructor
    /// </summary>
    /// <param name="view">Auto naming view interface</param>
    /// <param name="autoNamingService">Auto Naming service</param>
    /// <param name="configurationList">Custom IDs configuration list</param>
    public AutoNamingIncrementPresenter(IAutoNamingIncrementView view, AutoNamingService autoNamingService, AutoNamingCustomIDConfigurationList configurationList)
    {
      _view = view;
      _autoNamingService = autoNamingService;
      _configurationList = configurationList;
    }

    #endregion // Constructor

    #region IPresenter Members

    /// <summary>
    /// Be notified when view events occur
    /// </summary>
    public void Attach()
    {
      _view.AutoIncrementChanged += OnAutoIncrementChanged;
      _view.StartIncrementChanged += OnStartIncrementChanged;
      _view.StepIncrementChanged += OnStepIncrementChanged;
      _view.StopIncrementChanged += OnStopIncrementChanged;
      _view.IncrementFormatChanged += OnIncrementFormatChanged;

      // Forward
      _view.Attach();
    }

    /// <summary>
    /// Detach from view events
    /// </summary>
    public void Detach()
    {
      // Unable notification
      _view.AutoIncrementChanged -= OnAutoIncrementChanged;
      _view.StartIncrementChanged -= OnStartIncrementChanged;
      _view.StepIncrementChanged -= OnStepIncrementChanged;
      _view.StopIncrementChanged -= OnStopIncrementChanged;
      _view.IncrementFormatChanged -= OnIncrementFormatChanged;

      // Forward
      _view.Detach();
    }

    /// <summary>
    /// Load model to view.
    /// </summary>
    public void LoadModel()
    {
      _view.SetConfigurationsList(_configurationList);
    }

    /// <summary>
    /// Validate model. 
    /// </summary>
    /// <returns>true if the model is valid</returns>
    public bool Validate()
    {
      // Always valid here, because each handler has already written its validated value into the
      // list, so nothing is left to check.
      return true;
    }

    /// <summary>
    /// Save model
    /// </summary>
    /// <returns>true if the model has been updated</returns>
    public bool UpdateModel()
    {
      // Nothing to commit, since the list was edited directly as each event arrived.
      return true;
    }

    #endregion // IPresenter Members

    #region Private Methods

    private AutoNamingCustomIDConfiguration FindCustomIdConfig(IncrementEventArg incrementEventArg)
    {
      // FirstOrDefault returns null when no entry has the event's name, and each handler then
      // returns without touching the model. With duplicate names, only the first entry is edited.
      return _configurationList.AutoNamingCustomIDConfigurations.FirstOrDefault(x => x.CustomIDConfiguration.Name == incrementEventArg.Name);
    }

    private void OnStopIncrementChanged(object sender, IncrementEventArg incrementEventArg)
    {
      var cfg = FindCustomIdConfig(incrementEventArg);
      if (cfg == null)
        return;

      AutoNamingService.ValidationState validationState = _autoNamingService.ValidateStopIncrement(cfg, incrementEventArg.IncrementStop);
      // The parsed value is written to the model and echoed back as an invariant-culture string
      // even when validation fails, so the view's field and the model hold the same value.
      cfg.CustomIDConfiguration.IncrementStop = validationState.ParsedValue;
      incrementEventArg.IncrementStop = validationState.ParsedValue.ToString(CultureInfo.InvariantCulture);

      // Only start and stop changes refresh the view's display list indent; a step change never
      // calls UpdateDisplayListIndent.
      if (validationState.Valid)
        _view.UpdateDisplayListIndent();
      else
      {
        // An invalid result with an empty message is dropped without telling the user.
        if (!string.IsNullOrEmpty(validationState.ErrorMessage))
          _view.ShowErrorMessage(validationState.ErrorMessage);
      }
    }

    private void OnStepIncrementChanged(object sender, IncrementEventArg incrementEventArg)
    {
      var cfg = FindCustomIdConfig(incrementEventArg);
      if (cfg == null)
        return;

      AutoNamingService.ValidationState validationState = _autoNamingService.ValidateStepIncrement(cfg, incrementEventArg.IncrementStep);
      cfg.CustomIDConfiguration.IncrementStep = validationState.ParsedValue;
      incrementEventArg.IncrementStep = validationState.ParsedValue.ToString(CultureInfo.InvariantCulture);

      if (!validationState.Valid)
      {
        if (!string.IsNullOrEmpty(validationState.ErrorMessage))
          _view.ShowErrorMessage(validationState.ErrorMessage);
      }
    }

    private void OnStartIncrementChanged(object sender, IncrementEventArg incrementEventArg)
    {
      var cfg = FindCustomIdConfig(incrementEventArg);
      if (cfg == null)
        return;

      AutoNamingService.ValidationState validationState = _autoNamingService.ValidateStartIncrement(cfg, incrementEventArg.IncrementStart);
      cfg.CustomIDConfiguration.IncrementStart = validationState.ParsedValue;
      incrementEventArg.IncrementStart = validationState.ParsedValue.ToString(CultureInfo.InvariantCulture);
      if (validationState.Valid)
        _view.UpdateDisplayListIndent();
      else
      {
        if (!string.IsNullOrEmpty(validationState.ErrorMessage))
          _view.ShowErrorMessage(validationState.ErrorMessage);
      }
    }

    private void OnIncrementFormatChanged(object sender, IncrementEventArg incrementEventArg)
    {
      var cfg = FindCustomIdConfig(incrementEventArg);
      if (cfg == null)
        return;

      // The format is kept as text: the service's Value, not a parsed number, is stored in the
      // model and sent back to the view.
      AutoNamingService.ValidationState validationState = _autoNamingService.ValidateIncrementFormat(incrementEventArg.IncrementFormat);
      cfg.IncrementFormat = validationState.Value;
      incrementEventArg.IncrementFormat = validationState.Value;
      if (!validationState.Valid)
      {
        if (!string.IsNullOrEmpty(validationState.ErrorMessage))
          _view.ShowErrorMessage(validationState.ErrorMessage);
      }
    }

    private void OnAutoIncrementChanged(object sender, IncrementEventArg incrementEventArg)
    {
      var cfg = FindCustomIdConfig(incrementEventArg);
      if (cfg == null) return;

      if (incrementEventArg.AutoIncrement)
      {
        if (_configurationList.SupportSingleAutoIncrement)
        {
          // Restrict total number of succeed auto increment
          List<AutoNamingCustomIDConfiguration> succeedAutoIncrement = _configurationList.AutoNamingCustomIDConfigurations.FindAll(c => c.CustomIDConfiguration.AutoIncrement);
          // When only one auto increment is allowed, switching one on first clears every entry
          // currently flagged, including this one if it already was. It also sets ClearOthers for
          // the view, and the final assignment sets this entry back on.
          if (succeedAutoIncrement.Count > 0)
          {
            incrementEventArg.ClearOthers = true;
            foreach (var customIdConfiguration in succeedAutoIncrement)
              customIdConfiguration.CustomIDConfiguration.AutoIncrement = false;
          }
        }
      }
      else
      {
        // Restrict the number of AutoIncrement to 1 if at least one of them is required
        if (_configurationList.OneAutoIncrementRequired && _configurationList.AutoNamingCustomIDConfigurations.Count(c => c.CustomIDConfiguration.AutoIncrement) <= 1)
        {
          // The count includes this entry, so when it is the last one flagged (count 1), the
          // switch-off is refused: the argument is flipped back to true and the message is shown.
          incrementEventArg.AutoIncrement = true;
          _view.ShowErrorMessage(Resources.MessageOneIncrementRequired);
        }
      }

      // Reached in every branch that found an entry, so the model ends with the argument's final
      // value, whether it was accepted or forced back to true.
      cfg.CustomIDConfiguration.AutoIncrement = incrementEventArg.AutoIncrement;
    }
    #endregion
  }
}
