/*
 * Drives the auto-naming editor. It keeps the active configuration list and separator, validates
 * view edits through AutoNamingService, applies them to the matching entry in each sublist and
 * rebuilds the file name preview. LoadModel selects the list matching the repository's selected
 * mode and must run before handlers that use it. Most handlers end in UpdateViewMode or
 * UpdateAutonamingPreview, which sort the sublists, push the list and separator to the view,
 * re-evaluate the increment button and regenerate the preview. Validate checks the preview path
 * length under the saving path, and UpdateModel commits name-aware values.
 */
#region Using Directives

using Ralsanex.Catalog.Optical.Model;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Properties;
using Ralsanex.Catalog.Optical.Services;
using Ralsanex.Catalog.Optical.Views;
using Ralsanex.Catalog.Optical.Views.AutoNaming;
using Ralsanex.Kernos.Optical;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

#endregion // Using Directives

namespace Ralsanex.Catalog.Optical.Presenters.AutoNaming
{
  public class AutoNamingPresenter : IPresenter
  {
    #region Fields

    private readonly IAutoNamingView _view;
    private readonly AutoNamingService _autoNamingService;
    private readonly AutoNamingRepository _repository;

    /// <summary>
    /// Handlers other than the separator and file-name-generation ones dereference this without a
    /// null check, so LoadModel must run before view events arrive.
    /// </summary>
    private AutoNamingCustomIDConfigurationList _currentConfigList;
    /// <summary>
    /// UpdateAutonamingPreview builds no preview while this is null.
    /// </summary>
    private AutoNamingSeparatorItem _currentSeparator;

    #endregion // Fields

    #region Constructor

    /// <summary>
    /// Presenter constructor
    /// </summary>
    /// <param name="view">Auto naming view interface</param>
    /// <param name="autoNamingService">Auto Naming service</param>
    /// <param name="repository">AutoNaming repository</param>
    public AutoNamingPresenter(IAutoNamingView view, AutoNamingService autoNamingService, AutoNamingRepository repository)
    {
      _view = view;
      _autoNamingService = autoNamingService;
      _repository = repository;
    }

    #endregion // Constructor

    #region IPresenter Members

    /// <summary>
    /// Be notified when view events occur
    /// </summary>
    public void Attach()
    {
      _view.SeparatorChanged += OnSeparatorChanged;
      _view.RevertToDefaultRequested += OnRevertToDefaultRequested;
      _view.ClearRequested += OnClearRequested;
      _view.NameOrderChanged += OnNameOrderChanged;
      _view.ConfigurationChanged += OnConfigurationChanged;
      _view.IncrementRequested += OnIncrementRequest;
      _view.IncrementChanged += OnIncrementChanged;
      _view.ValueChanged += OnValueChanged;
      _view.IncludeInFileNameGenerationChanged += OnIncludeInFileNameGenerationChanged;
      _view.NameChanged += OnNameChanged;

      // Forward
      _view.Attach();
    }

    /// <summary>
    /// Load model to view.
    /// </summary>
    public void LoadModel()
    {
      // Picks the list whose Id equals the selected apply mode cast to int, and falls back to
      // DefaultConfiguration when none matches.
      _currentConfigList = _repository.CustomIdConfigurationList.FirstOrDefault(x => x.Id == (int)_repository.SelectedMode)
        ?? _repository.DefaultConfiguration;
      // First throws if no entry of SeparatorList matches the chosen list's separator.
      _currentSeparator = _repository.SeparatorList.First(x => x.AutoNamingSeparator == _currentConfigList.Separator);

      _view.SetSeparators(_repository.SeparatorList);
      _view.SetConfigurations(_repository.CustomIdConfigurationList);

      UpdateViewMode(true);
    }

    /// <summary>
    /// Validate model. 
    /// </summary>
    /// <returns>true if the model is valid</returns>
    public bool Validate()
    {
      // The max size of a file path is 260 characters, see http://msdn.microsoft.com/en-us/library/windows/desktop/aa365247.aspx#maxpath
      var fullPath = Path.Combine(_repository.CurrentSavingPath, _view.PreviewText);
      // Three bands: up to 250 characters passes quietly, 251 to 260 passes with a warning, and
      // over 260 fails with an error. For example, a combined path of 255 characters shows the
      // warning and returns true.
      if (fullPath.Length <= 250)
        return true;

      if (fullPath.Length > 260)
      {
        _view.ShowErrorMessage(Resources.PreviewTooLongMessage);
        return false;
      }

      _view.ShowWarningMessage(Resources.PreviewPotentiallyTooLongMessage);
      return true;
    }

    /// <summary>
    /// Save model
    /// </summary>
    /// <returns>true if the model has been updated</returns>
    public bool UpdateModel()
    {
      // Name-aware values are updated only for a loaded list that does not hide none names; the
      // method reports success either way.
      if (_currentConfigList != null && !_currentConfigList.HideNoneNames)
      {
        _autoNamingService.UpdateNameAwareValues(_currentConfigList);
      }
      return true;
    }

    /// <summary>
    /// Detach from view events
    /// </summary>
    public void Detach()
    {
      // Unable notification
      _view.SeparatorChanged -= OnSeparatorChanged;
      _view.RevertToDefaultRequested -= OnRevertToDefaultRequested;
      _view.ClearRequested -= OnClearRequested;
      _view.IncrementRequested -= OnIncrementRequest;
      _view.ConfigurationChanged -= OnConfigurationChanged;
      _view.NameOrderChanged -= OnNameOrderChanged;
      _view.IncrementChanged -= OnIncrementChanged;
      _view.ValueChanged -= OnValueChanged;
      _view.IncludeInFileNameGenerationChanged -= OnIncludeInFileNameGenerationChanged;
      _view.NameChanged -= OnNameChanged;

      // Forward
      _view.Detach();
    }
    #endregion

    #region Event handlers
    private void OnNameChanged(object sender, NameChangedEventArg e)
    {
      // One match per sublist; the first match is used for validation and for reverting.
      List<AutoNamingCustomIDConfiguration> cfgs = FindCustomIdConfigsByID(_currentConfigList, e.ID);

      if (cfgs.Count == 0)
        return;

      // A null name is treated as empty, and surrounding whitespace is trimmed before validation.
      string newName = e.Name != null ? e.Name.Trim() : string.Empty;
      AutoNamingService.ValidationState state = _autoNamingService.ValidateName(cfgs[0], newName, _currentConfigList.AutoNamingCustomIDConfigurations);

      if (state.Valid)
      {
        foreach (AutoNamingCustomIDConfiguration config in cfgs)
          config.CustomIDConfiguration.Name = AutoNamingService.ConvertNoneName(newName);
        VerifyAnyIncrement();
        UpdateAutonamingPreview();
      }
      else
      {
        // A rejected name is undone by writing the stored name back into the event argument for
        // the view.
        e.Name = cfgs[0].CustomIDConfiguration.Name;
        if (!string.IsNullOrEmpty(state.ErrorMessage))
          _view.ShowErrorMessage(state.ErrorMessage);
      }
    }

    private void OnIncludeInFileNameGenerationChanged(object sender, FileNameGenerationEventArg e)
    {
      // Unlike the other handlers, this one updates matching entries in every configuration list
      // of the repository, not only the current one.
      foreach (var curConfigList in _repository.CustomIdConfigurationList)
      {
        List<AutoNamingCustomIDConfiguration> cfgs = FindCustomIdConfigsByID(curConfigList, e.ID);

        if (cfgs.Count == 0)
          continue;

        foreach (AutoNamingCustomIDConfiguration config in cfgs)
          config.IncludeInFileNameGeneration = e.Include;
      }

      UpdateAutonamingPreview();
    }

    private void OnValueChanged(object sender, ValueChangedEventArg e)
    {
      List<AutoNamingCustomIDConfiguration> cfgs = FindCustomIdConfigsByID(_currentConfigList, e.ID);

      if (cfgs.Count == 0)
        return;

      string newValue = e.Value != null ? e.Value.Trim() : string.Empty;
      // The match at ValueIndex is validated when it exists, otherwise the first match is
      // validated.
      AutoNamingService.ValidationState state = _autoNamingService.ValidateValue(cfgs.Count > e.ValueIndex ? cfgs[e.ValueIndex] : cfgs[0], newValue);
      if (state.Valid)
      {
        // Independent fields change only the entry at ValueIndex: an ID found in three sublists
        // with ValueIndex 1 updates cfgs[1] alone. Otherwise, or when ValueIndex is out of range,
        // every match gets the value.
        if (_currentConfigList.IndependantValueFields.Contains(e.ID) && cfgs.Count > e.ValueIndex)
        {
          cfgs[e.ValueIndex].CustomIDConfiguration.Value = newValue;
          e.IndependantValueField = true;
        }
        else
        {
          foreach (AutoNamingCustomIDConfiguration config in cfgs)
            config.CustomIDConfiguration.Value = newValue;
        }

        UpdateAutonamingPreview();
      }
      else
      {
        // A rejection restores the first match's value, even when ValueIndex pointed at another
        // entry.
        e.Value = cfgs[0].CustomIDConfiguration.Value;
        if (!string.IsNullOrEmpty(state.ErrorMessage))
          _view.ShowErrorMessage(state.ErrorMessage);
      }
    }

    /// <summary>
    /// Handle increment change.
    /// </summary>
    /// <param name="sender">Change request sender</param>
    /// <param name="e">Change request</param>
    private void OnIncrementChanged(object sender, IncrementChangedEventArg e)
    {
      List<AutoNamingCustomIDConfiguration> cfgs = FindCustomIdConfigsByID(_currentConfigList, e.ID);

      if (cfgs.Count == 0)
        return;

      AutoNamingService.ValidationState state = _autoNamingService.ValidateIncrement(cfgs[0], e.Increment);

      foreach (AutoNamingCustomIDConfiguration config in cfgs)
      {
        // The parsed value is stored in every match whether or not it was valid, and any error is
        // shown only after the view has been refreshed.
        config.CurrentIncrement = state.ParsedValue;
      }

      e.Increment = cfgs[0].CurrentIncrement.ToString(CultureInfo.InvariantCulture);
      UpdateAutonamingPreview();
      VerifyAnyIncrement();

      if (!state.Valid && !string.IsNullOrEmpty(state.ErrorMessage))
        _view.ShowErrorMessage(state.ErrorMessage);
    }

    /// <summary>
    /// Check if at least one configuration allow Increment.
    /// </summary>
    private void VerifyAnyIncrement()
    {
      // Enabled only when the list is not read-only and at least one entry supports increment and
      // has a name that IsNoneName does not flag.
      _view.EnableIncrementButton = !_currentConfigList.ReadOnlyIncrement &&
                                       _currentConfigList.AutoNamingCustomIDConfigurations.Any(cfg => cfg.SupportIncrement && !AutoNamingService.IsNoneName(cfg.CustomIDConfiguration.Name));
    }

    /// <summary>
    /// Detach previous configuration and Attach new one.
    /// </summary>
    /// <param name="sender">Change request sender</param>
    /// <param name="e">Description of the configuration be activated.</param>
    private void OnConfigurationChanged(object sender, ConfigurationEventArg e)
    {
      // Update configuration values
      UpdateModel();

      // Set New Active configuration
      _currentConfigList = e.Configuration;
      // The outgoing list is committed before the switch, and the new list's Id is cast back to
      // ApplyMode, the reverse of the lookup in LoadModel.
      _repository.SelectedMode = (Model.TestConfiguration.ApplyMode)_currentConfigList.Id;

      UpdateViewMode(false);
    }

    private void OnNameOrderChanged(object sender, NameOrderEventArg e)
    {
      List<AutoNamingCustomIDConfiguration> cfgs = FindCustomIdConfigsByID(_currentConfigList, e.ID);

      if (cfgs.Count == 0)
        return;

      // Going up means a lower level number, and going down a higher one.
      int newLevel = e.GoingUp ? cfgs[0].CustomIDConfiguration.Level - 1 : cfgs[0].CustomIDConfiguration.Level + 1;

      var curCfgs = new List<AutoNamingCustomIDConfiguration>();

      foreach (List<AutoNamingCustomIDConfiguration> customIDConfigurations in _currentConfigList.AutoNamingCustomIDConfigurationsLists)
      {
        AutoNamingCustomIDConfiguration cfg = customIDConfigurations.Find(x => x.CustomIDConfiguration.Level == newLevel);
        if (cfg != null)
          curCfgs.Add(cfg);
      }

      // No entry at the target level means the item is already at the edge, so nothing moves.
      if (curCfgs.Count == 0)
        return;

      // Levels are swapped: entries at the target level take the moved item's old level. This loop
      // must run before the next one, which overwrites that old level; moving level 3 up sets the
      // neighbours from 2 to 3, then the moved entries to 2.
      foreach (AutoNamingCustomIDConfiguration cfg in curCfgs)
        cfg.CustomIDConfiguration.Level = cfgs[0].CustomIDConfiguration.Level;

      foreach (AutoNamingCustomIDConfiguration cfg in cfgs)
        cfg.CustomIDConfiguration.Level = newLevel;

      // After the swap, indexes are resynchronised, and the view refresh re-sorts each sublist
      // with AscendingLevelSorter.
      _repository.SynchronizeListsIndexes(_currentConfigList);
      UpdateViewMode(false);
    }

    private List<AutoNamingCustomIDConfiguration> FindCustomIdConfigsByID(AutoNamingCustomIDConfigurationList customIDConfigList, int id)
    {
      var cfgs = new List<AutoNamingCustomIDConfiguration>();

      foreach (List<AutoNamingCustomIDConfiguration> configurationLists in customIDConfigList.AutoNamingCustomIDConfigurationsLists)
      {
        // Only the first entry with the ID in each sublist is collected, so the result has at most
        // one entry per sublist and is empty when the ID is unknown.
        AutoNamingCustomIDConfiguration cfg = configurationLists.FirstOrDefault(x => x.ID == id);
        if (cfg != null)
          cfgs.Add(cfg);
      }

      return cfgs;
    }

    private void RevertValueFields()
    {
      _autoNamingService.RevertValues(_currentConfigList);
    }

    private void SetDefaultSeparator()
    {
      _currentSeparator = _repository.DefaultSeparator;
      // Only the current list gets the default separator here, whereas OnSeparatorChanged applies
      // a chosen separator to every list.
      _currentConfigList.Separator = _repository.DefaultSeparator.AutoNamingSeparator;
      _view.ChangeSeparator(_currentSeparator);
    }

    private void OnRevertToDefaultRequested(object sender, EventArgs eventArgs)
    {
      SetDefaultSeparator();

      // After the service reverts the list, it is re-sorted and its indexes and file-name
      // inclusion flags are resynchronised before the full refresh.
      _autoNamingService.RevertToDefault(_currentConfigList);
      SortConfigurationList(new AscendingLevelSorter());
      _repository.SynchronizeListsIndexes(_currentConfigList);
      _repository.SynchronizeListsIncludeInFileNameGeneration(_currentConfigList);
      UpdateAutonamingPreview();
      UpdateViewMode(true);
    }

    private void OnClearRequested(object sender, EventArgs e)
    {
      RevertValueFields();
      UpdateViewMode(true);
    }

    private void OnIncrementRequest(object sender, EventArgs e)
    {
      // Send a copy of the current list
      var isolatedList = (AutoNamingCustomIDConfigurationList)_currentConfigList.Clone();
      // The dialog gets the clone and reports back through OnIncrementSucces, which copies the
      // returned settings into the current list.
      _view.ShowIncrementDialog(isolatedList, OnIncrementSucces);
    }

    private void OnIncrementSucces(AutoNamingCustomIDConfigurationList newList)
    {
      foreach (List<AutoNamingCustomIDConfiguration> customIDConfigurations in _currentConfigList.AutoNamingCustomIDConfigurationsLists)
      {
        for (int i = 0; i < customIDConfigurations.Count; i++)
        {
          AutoNamingCustomIDConfiguration cfg = customIDConfigurations[i];
          // Entries are matched by position: item i of every sublist takes item i of the returned
          // list's AutoNamingCustomIDConfigurations, so that list needs at least as many items as
          // the longest sublist.
          cfg.CustomIDConfiguration = newList.AutoNamingCustomIDConfigurations[i].CustomIDConfiguration;
          cfg.IncrementFormat = newList.AutoNamingCustomIDConfigurations[i].IncrementFormat;
        }
      }

      UpdateViewMode(false);
    }

    private void OnSeparatorChanged(object sender, SeparatorEventArg e)
    {
      // Ignored when no list is loaded or the list does not support increment; otherwise every
      // repository list gets the new separator.
      if (_currentConfigList == null || !_currentConfigList.SupportIncrement)
        return;

      _currentSeparator = e.Separator;
      foreach (AutoNamingCustomIDConfigurationList customIDConfigurationList in _repository.CustomIdConfigurationList)
        customIDConfigurationList.Separator = _currentSeparator.AutoNamingSeparator;
      UpdateAutonamingPreview();
    }
    #endregion

    #region Private Methods
    private void UpdateAutonamingPreview()
    {
      if (!_currentConfigList.SupportIncrement || _currentSeparator == null)
      {
        return;
      }

      _currentConfigList.Separator = _currentSeparator.AutoNamingSeparator;
      // The increment is appended to the value only in the Next apply mode.
      var bAppendIncrementToValue = _repository.SelectedMode == Model.TestConfiguration.ApplyMode.Next;
      var oFilenameContext = new FileNameContext { IgnoreSupportIncrement = false, AppendIncrementToValue = bAppendIncrementToValue };
      _view.PreviewText = _autoNamingService.GetNextFileName(_currentConfigList, oFilenameContext);
    }

    private void UpdateViewMode(bool forceCompleteRefresh)
    {
      SortConfigurationList(new AscendingLevelSorter());
      // forceCompleteRefresh is true after load, revert and clear, and false after configuration,
      // order and increment changes. Sorting comes first so the view receives the sublists already
      // ordered.
      _view.ChangeConfiguration(_currentConfigList, forceCompleteRefresh);

      // The separator is pushed to the view only for lists that support increment.
      if (_currentConfigList.SupportIncrement)
        _view.ChangeSeparator(_currentSeparator);

      VerifyAnyIncrement();
      UpdateAutonamingPreview();
    }

    private void SortConfigurationList(IComparer<AutoNamingCustomIDConfiguration> comparer)
    {
      foreach (List<AutoNamingCustomIDConfiguration> customIDConfigurations in _currentConfigList.AutoNamingCustomIDConfigurationsLists)
      {
        // Each sublist is sorted in place, while the list of sublists keeps its own order.
        customIDConfigurations.Sort(comparer);
      }
    }
    #endregion
  }
}
