/*
 * Controls one node in a tree of selection models (Shell, Director, ScenarioManager, Scenario)
 * whose organization IDs nest through Parent, and can also drive a selection sequence from any
 * non-scenario node. Each node learns its own unit info from a one-shot model delivery and then
 * registers with its parent's AddChild, so every node holds a dictionary of its children keyed by
 * organization ID. A sequence runs BeginSelection, then any number of Select and
 * ApplyCurrentSelection calls, then EndSelection. Select and ApplyCurrentSelection first ask the
 * listeners and nodes on the path whether they may proceed, and only then change state from the
 * top down. While a sequence runs, the active-unit monitor delivery keeps the selection in step,
 * and each change is published to the model and to the unit infos' selected flags.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.Core {

	#region Class DbUnitSelectionModelCtrl

	/// <summary>
	/// Overrides the DbModelObjectController to add Unit Selection Model specifics
	/// </summary>
	internal class DbUnitSelectionModelCtrl : DbModelObjectController<IDbUnitSelectionModelDependenciesProvider, IDbUnitSelectionModel, DbUnitSelectionModel>,
        ISelectionModel, IDbUnitSelectionModelProcessor, ISelectionModelParentProcessor, ISelectionModelChild, ISelectionModelListenerRegistration {
		#region Data Members

		/// <summary>
		/// This node's own level in the tree, read from its unit info; it stays None until that
		/// info arrives.
		/// </summary>
		private UnitType                                            m_unitType                         = UnitType.None;
		/// <summary>
		/// Level being selected in the current sequence. None means no sequence is running, which
		/// gates the monitor handler and info-list refreshes.
		/// </summary>
		private UnitType                                            m_selectionTargetUnit              = UnitType.None;
		private IDbSelectionUnitInfo                                m_dbSelectionUnitInfo              = null;
		private IDbSelectionUnitInfoProcessor                       m_dbSelectionUnitInfoProcessor     = null;
		private IDbUnitSelectionModelDependenciesProvider           m_modelProvider                    = null;
		private ISelectionModelListener                             m_selectionModelListener           = null;
		private IUnitSelectionModelListener                         m_unitSelectionModelListener       = null;
		private ISelectionModelParentProcessor                      m_selectionModelParentProcessor    = null;
		/// <summary>
		/// Direct children keyed by their organization ID. Every indexer lookup below expects its
		/// key to be present.
		/// </summary>
		private readonly Dictionary<OrganizationID, ISelectionModelChild> m_childs                     = new Dictionary<OrganizationID, ISelectionModelChild>();
		private bool                                                m_isSelected                       = false;
		/// <summary>
		/// On the node driving a sequence, this holds the full ID of the selected target unit. On
		/// nodes reached through ISelectionModelChild.Select, it holds the key of the direct child
		/// on the selected path.
		/// </summary>
		private OrganizationID                                      m_selectedChildID                  = null;
		/// <summary>
		/// Prevents this node from being added to its parent twice, because Dictionary.Add throws
		/// on a duplicate key.
		/// </summary>
		private bool                                                m_addedToParentList                = false;
		private bool				                                m_keepSynchronized	               = false;
		private readonly IUserInputBlocker                          m_userInputBlocker;
		/// <summary>
		/// Set by BeginSelection so the first monitor delivery republishes the selected flags even
		/// when the selection has not changed.
		/// </summary>
		private bool                                                m_refreshStateOnInitialization     = false;

		#endregion

		#region Constructors

		public DbUnitSelectionModelCtrl(IModelDistributionManagerFactory modelDistributionManager, Instrument.DatabaseTypes.IDbObjectID dbObjectID, Instrument.DatabaseTypes.IDbObjectBinaryFormatter<DbUnitSelectionModel> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, IUserInputBlocker userBlocker)
			: base(modelDistributionManager, dbObjectID, binaryFormatter, persistencyDescription, clientDbManager) {
			Guard.ThrowIfParamNull(userBlocker, "userBlocker");
			m_userInputBlocker = userBlocker;
		}

		#endregion

		#region Methods

		#region Container Methods

		/// <summary>
		/// Climbs Parent once for each level between the target and this node's children. Example
		/// on a Shell with Scenario target S (S.Parent = M, M.Parent = D): the Scenario step gives
		/// M, the ScenarioManager step gives D, and the Director step stops because this node is
		/// the Shell, so the result is D.
		/// </summary>
		private OrganizationID GetChildIDToSelect(OrganizationID id, UnitType unitSelectionTarget) {
			UnitType childUnitToSelect = unitSelectionTarget;
			OrganizationID childIDToSelect = id;
			if (childUnitToSelect == UnitType.Scenario && m_unitType != UnitType.ScenarioManager) {
				childIDToSelect = childIDToSelect.Parent;
				childUnitToSelect = UnitType.ScenarioManager;
			}
			if (childUnitToSelect == UnitType.ScenarioManager && m_unitType != UnitType.Director) {
				childIDToSelect = childIDToSelect.Parent;
				childUnitToSelect = UnitType.Director;
			}
			if (childUnitToSelect == UnitType.Director && m_unitType != UnitType.Shell) {
				childIDToSelect = childIDToSelect.Parent;
			}

			return childIDToSelect;
		}

		#endregion

		#region Model Specific Management

		protected override void OnApplicationConnectModels(IDbUnitSelectionModelDependenciesProvider modelProvider) {
			m_modelProvider = modelProvider;
            // Asks for instant delivery of this node's unit info; the handler removes this entry
            // after the first valid object arrives.
            ModelDistributionOrder.Add(Distribution.Of(modelProvider.DbSelectionUnitInfoID).To(OnDbSelectionUnitInfoHandler).At(DeliveryRate.Instant));
			m_dbSelectionUnitInfoProcessor = modelProvider.DbSelectionUnitInfoOperation;
		}

		protected override void OnApplicationDisconnectModels() {
			m_dbSelectionUnitInfoProcessor = null;
			m_dbSelectionUnitInfo = null;
			// Everything learned from the unit info is reset, so a reconnect rebuilds the children
			// and registers with the parent again.
			m_childs.Clear();
			m_unitType = UnitType.None;
			m_addedToParentList = false;
			m_modelProvider = null;
		}

		protected override void InitializeModelToDefault() {
			Model.CurrentSelection.State = Instrument.DatabaseTypes.DataState.Editable;
			Model.InfoList.State = Instrument.DatabaseTypes.DataState.Editable;
			Model.State = Instrument.DatabaseTypes.ObjectState.Editable;
		}

		#endregion

		#region Application Model Event Handlers

		/// These callbacks are called when a model object is received from the server
		private void OnDbSelectionUnitInfoHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dbObject) {
			IDbSelectionUnitInfo ormObject = dbObject as IDbSelectionUnitInfo;
			if (ormObject != null) {
				m_dbSelectionUnitInfo = ormObject;
				m_unitType = m_dbSelectionUnitInfo.UnitType.Value;
				// Register to level above unit selection model to tell it we are created
				m_selectionModelParentProcessor = m_modelProvider.DbParentUnitSelectionModelProcessor;
				if (m_selectionModelParentProcessor != null && !m_addedToParentList) {
					m_selectionModelParentProcessor.AddChild(m_dbSelectionUnitInfo.OrganizationID.Value, this);
					m_addedToParentList = true;
				}
				// One delivery is enough, so the subscription is dropped and the change is applied
				// at once.
				ModelDistributionOrder.Remove(m_modelProvider.DbSelectionUnitInfoID);
				ModelDistributionOrder.ApplyOrderModifications();
			} else {
				// A delivered object of any other type is treated as a setup error.
				Guard.Throw(new ApplicationException("IDbSelectionUnitInfo setup is null"));
			}
		}

		private void OnDbActiveUnitMonitorHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dbObject) {
			IDbActiveUnitMonitor dbActiveUnitMonitor = dbObject as IDbActiveUnitMonitor;
			// Deliveries are ignored unless a selection sequence is running.
			if (dbActiveUnitMonitor != null && m_selectionTargetUnit != UnitType.None) {
				// Tracking is skipped while the monitor reports a scenario or director change in
				// progress, so no half-switched state is copied.
				if (m_keepSynchronized && !dbActiveUnitMonitor.IsScenarioChanging.Value && !dbActiveUnitMonitor.IsDirectorChanging.Value) {
					OrganizationID previousSelectedID = m_selectedChildID;
					m_selectedChildID = GetSelectedChildID(dbActiveUnitMonitor);
					// The old path is deselected only on a real move away from an earlier
					// selection. The old target ID is first mapped to the direct child that holds
					// it.
					if (previousSelectedID != null && previousSelectedID != m_selectedChildID) {
						OrganizationID previousChildID = GetSelectedChildIDFromOrganizationID(m_selectionTargetUnit, previousSelectedID);
						m_childs[previousChildID].Deselect(m_selectionTargetUnit);
						m_childs[previousChildID].PublishSelectedState();
					}

					if (m_selectedChildID != null) {
						OrganizationID childIDToSelected = GetSelectedChildIDFromOrganizationID(m_selectionTargetUnit, m_selectedChildID);
						if (childIDToSelected != null) {
							m_childs[childIDToSelected].Select(m_selectedChildID, m_selectionTargetUnit);
							m_childs[childIDToSelected].PublishSelectedState();
						}
					}

					// The model always receives the monitor's current value, even when the value
					// is null.
					Model.CurrentSelection.Value = m_selectedChildID;
					Model.CurrentSelection.State = Instrument.DatabaseTypes.DataState.Editable;
					RaiseObjectChanged();
				}
				// One-time republish right after BeginSelection, so the info flags match the
				// current selection even when it did not change.
				if (m_refreshStateOnInitialization) {
					m_refreshStateOnInitialization = false;
					if (m_selectedChildID != null) {
						OrganizationID childIDToSelected = GetSelectedChildIDFromOrganizationID(m_selectionTargetUnit, m_selectedChildID);
						if (childIDToSelected != null) {
							m_childs[childIDToSelected].PublishSelectedState();
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the currently activated unit at the sequence's target level; any other level
		/// throws through Guard.
		/// </summary>
		private OrganizationID GetSelectedChildID(IDbActiveUnitMonitor dbActiveUnitMonitor) {
			switch (m_selectionTargetUnit) {
				case UnitType.Director:
					return dbActiveUnitMonitor.CurrentlyActivatedDirector.Value;
				case UnitType.ScenarioManager:
					return dbActiveUnitMonitor.CurrentlyActivatedScenarioManager.Value;
				case UnitType.Scenario:
					return dbActiveUnitMonitor.CurrentlyActivatedScenario.Value;
				default:
					Guard.Throw(new Exception("Invalid Selection Unit Target"));
					return null; // just put this for the warning
			}
		}

		#endregion

		#region ISelectionModelChild Methods

		/// <summary>
		/// Collects depth-first. A node at the requested level adds its own info and stops;
		/// otherwise it asks every child. The list therefore holds only units of that level below
		/// the caller.
		/// </summary>
		void ISelectionModelChild.FillInfoList(UnitType unitType, IList<IDbSelectionUnitInfo> selectionUnitInfoList) {
			if (unitType == m_unitType) {
				selectionUnitInfoList.Add(m_dbSelectionUnitInfo);
			} else {
				foreach (var child in m_childs) {
					child.Value.FillInfoList(unitType, selectionUnitInfoList);
				}
			}
		}

		void ISelectionModelChild.Deselect(UnitType unitSelectionTarget) {
			/* first on children */
			if (unitSelectionTarget != m_unitType) {
				if (m_selectedChildID != null) {
					// Clears the selected path from the bottom up and stops at the node whose
					// level is the target.
					m_childs[m_selectedChildID].Deselect(unitSelectionTarget);
				}
			}

			// deselect root after childs
			m_selectedChildID = null;
			// OnDeselected fires only on a real transition from selected, and never while no
			// listener is registered.
			bool wasSelected = m_isSelected;
			m_isSelected = false;
			if (m_selectionModelListener != null && wasSelected) {
				m_selectionModelListener.OnDeselected(m_dbSelectionUnitInfo.OrganizationID.Value, unitSelectionTarget);
			}
		}

		bool ISelectionModelChild.CanDeselect(UnitType unitSelectionTarget) {
			if (UnitType.None == unitSelectionTarget) {
				return false;
			}

			// first verify if parent can deselect
			bool canDeselect = true;
			if (m_selectionModelListener != null) {
				// The listener's veto is checked first, and the children are asked only if the
				// listener allows the change.
				canDeselect = m_selectionModelListener.VerifyIfCanDeselect(m_dbSelectionUnitInfo.OrganizationID.Value, unitSelectionTarget);
			}

			// if can deselect then verify children
			if (canDeselect && m_unitType != unitSelectionTarget) {
				if (m_selectedChildID != null) {
					canDeselect = m_childs[m_selectedChildID].CanDeselect(unitSelectionTarget);
				}
			}

			return canDeselect;
		}

		bool ISelectionModelChild.IsSelected() {
			return m_isSelected;
		}

		void ISelectionModelChild.PublishSelectedState() {
			// Pushes this node's flag into its unit info and recurses over every child, not only
			// the selected one, so deselected siblings are refreshed too.
			m_dbSelectionUnitInfoProcessor.IsSelected = m_isSelected;
			foreach (var child in m_childs) {
				child.Value.PublishSelectedState();
			}
		}

		void ISelectionModelChild.Select(OrganizationID id, UnitType unitSelectionTarget) {
			// request the parent state to selected
			if (!m_isSelected) {
				// OnSelected fires only on the transition from unselected to selected.
				m_isSelected = true;
				if (m_selectionModelListener != null) {
					m_selectionModelListener.OnSelected(m_dbSelectionUnitInfo.OrganizationID.Value, unitSelectionTarget);
				}
			}

			// then request to select the child
			if (unitSelectionTarget != m_unitType) {
				// When the path changes, the old child is deselected before the new key is stored.
				// The child is selected even when unchanged, so the call carries down to the
				// target level.
				OrganizationID childToSelect = GetChildIDToSelect(id, unitSelectionTarget);
				if (childToSelect != m_selectedChildID) {
					if (m_selectedChildID != null) {
						m_childs[m_selectedChildID].Deselect(unitSelectionTarget);
					}
					m_selectedChildID = childToSelect;
				}
				m_childs[m_selectedChildID].Select(id, unitSelectionTarget);
			}
		}

		bool ISelectionModelChild.CanSelect(OrganizationID id, UnitType unitSelectionTarget) {
			if (UnitType.None == unitSelectionTarget) {
				return false;
			}

			// first verify if parent can select the child
			bool canSelect = true;
			if (m_selectionModelListener != null) {
				canSelect = m_selectionModelListener.VerifyIfCanSelect(m_dbSelectionUnitInfo.OrganizationID.Value, unitSelectionTarget);
			}

			// if can select the child then verify if children can also select it
			if (canSelect && m_unitType != unitSelectionTarget) {
				// Maps the target ID to the direct child on its path; for example, on a Director a
				// scenario S maps to S.Parent.
				OrganizationID selectedChildID = GetSelectedChildIDFromOrganizationID(unitSelectionTarget, id);
				if (selectedChildID != null) {
					canSelect = m_childs[selectedChildID].CanSelect(id, unitSelectionTarget);
				}
			}

			return canSelect;
		}

		void ISelectionModelChild.PreApplyCurrentSelection(UnitType unit) {
			if (UnitType.None == unit) {
				return;
			}

			// first for children
			if (m_unitType != unit) {
				if (m_selectedChildID != null) {
					m_childs[m_selectedChildID].PreApplyCurrentSelection(unit);
				}
			}

			// prepare itself
			if (m_selectionModelListener != null) {
				m_selectionModelListener.OnPreApplyCurrentSelection(m_dbSelectionUnitInfo.OrganizationID.Value, unit);
			}
		}

		void ISelectionModelChild.ApplyCurrentSelection(UnitType unit) {
			if (UnitType.None == unit) {
				return;
			}

			// save selectedChildID value before possible trigger in OnApplyCurrentSelection listener
			// it is used later with non-null values minimum, and can be modified in a trigger 
			OrganizationID selectedChildID = m_selectedChildID;

			// first ourselves
			if (m_selectionModelListener != null) {
				m_selectionModelListener.OnApplyCurrentSelection(m_dbSelectionUnitInfo.OrganizationID.Value, unit);
			}

			// then selection children
			if (m_unitType != unit) {
				// test against old value must be done to prevent race condition...
				if (selectedChildID != null) {
					m_childs[selectedChildID].ApplyCurrentSelection(unit);
				}
			}
		}

		bool ISelectionModelChild.CanApplyCurrentSelection(UnitType unit) {
			if (UnitType.None == unit) {
				return false;
			}

			// first ourselves
			bool canApply = true;
			if (m_selectionModelListener != null) {
				// A veto from this node's listener stops the check before any child is asked.
				canApply = m_selectionModelListener.VerifyIfCanApplyCurrentSelection(m_dbSelectionUnitInfo.OrganizationID.Value, unit);
			}

			// then children that need to verify
			if (canApply && m_unitType != unit) {
				// test against old value must be done to prevent race condition...
				if (m_selectedChildID != null) {
					canApply = m_childs[m_selectedChildID].CanApplyCurrentSelection(unit);
				}
			}

			return canApply;
		}

		#endregion

		#region ISelectionModelListenerRegistration Methods

		void ISelectionModelListenerRegistration.RegisterSelectionModelListener(ISelectionModelListener listener) {
			// Only one listener is held at a time, and registering over an existing one is
			// rejected.
			Guard.ThrowIfParamNotNull(m_selectionModelListener, "Can't register two listeners on a selection model.  Unregister the first one before registering the new one.");
			m_selectionModelListener = listener;
		}

		void ISelectionModelListenerRegistration.UnregisterSelectionModelListener(ISelectionModelListener listener) {
			Guard.ThrowIfParamNull(m_selectionModelListener, "There's no listener registered");
			// Unregistering compares by reference, so the caller must pass the exact registered
			// instance.
			Guard.ThrowIfFalse(listener == m_selectionModelListener, new ArgumentException("Trying to unregister the wrong selection model listener"));
			m_selectionModelListener = null;
		}

		#endregion

		/// <summary>
		/// Maps a target ID to the key of this node's direct child by climbing one Parent per level
		/// between them; for example, on a Shell a ScenarioManager M gives M.Parent. Combinations
		/// that have no child level, such as a Director target on a ScenarioManager, throw through
		/// Guard.
		/// </summary>
		private OrganizationID GetSelectedChildIDFromOrganizationID(UnitType targetType, OrganizationID targetUnitOrganizationID) {
			if (m_unitType == UnitType.Shell) {
				if (targetType == UnitType.Director) {
					return targetUnitOrganizationID;
				}
				if (targetType == UnitType.ScenarioManager) {
					return targetUnitOrganizationID.Parent;
				}
				if (targetType == UnitType.Scenario) {
					return targetUnitOrganizationID.Parent.Parent;
				}
			}
			if (m_unitType == UnitType.Director) {
				if (targetType == UnitType.ScenarioManager) {
					return targetUnitOrganizationID;
				}
				if (targetType == UnitType.Scenario) {
					return targetUnitOrganizationID.Parent;
				}
			}
			if (m_unitType == UnitType.ScenarioManager) {
				if (targetType == UnitType.Scenario) {
					return targetUnitOrganizationID;
				}
			}
			Guard.Throw(new Exception("Invalid organizationID"));
			return null;
		}

		#region IDbUnitSelectionModelProcessor Methods

		bool IDbUnitSelectionModelProcessor.BeginSelection(UnitType selectionTargetUnit) {
			// These guards check that no sequence is running, that a target is given and that this
			// node is not a Scenario, all before anything changes.
			Guard.ThrowIfFalse(m_selectionTargetUnit == UnitType.None, new InvalidOperationException("The selection sequence is already started"));
			Guard.ThrowIfTrue(selectionTargetUnit == UnitType.None, new InvalidOperationException("No selection target unit specified."));
			Guard.ThrowIfTrue(m_unitType == UnitType.Scenario, new InvalidOperationException("Can't start a selection sequence on a scenario unit."));

			if (m_unitSelectionModelListener != null) {
				// The listener is told before any state changes, so an exception thrown from it
				// leaves no sequence started.
				m_unitSelectionModelListener.OnBeginSelection(selectionTargetUnit, null);
			}

			m_selectionTargetUnit = selectionTargetUnit;
			m_keepSynchronized = true;
			// The info list is built from the current children. AddChild and NotifyChildAdded keep
			// it up to date while the sequence runs.
			UpdateInfoList();
			// Subscribes to the active-unit monitor for the length of the sequence; EndSelection
			// removes the subscription.
			ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DbActiveUnitMonitorID).To(OnDbActiveUnitMonitorHandler).At(DeliveryRate.Instant));
			ModelDistributionOrder.ApplyOrderModifications();
			m_refreshStateOnInitialization = true;
			RaiseObjectChanged();
			return true;
		}

		private void UpdateInfoList() {
			List<IDbSelectionUnitInfo> infoList = new List<IDbSelectionUnitInfo>();
			foreach (var child in m_childs) {
				child.Value.FillInfoList(m_selectionTargetUnit, infoList);
			}

			List<OrganizationID> orgIDs = new List<OrganizationID>();

			foreach (IDbSelectionUnitInfo info in infoList) {
				orgIDs.Add(info.OrganizationID.Value);
			}

			Model.InfoList.Value = orgIDs;
			Model.InfoList.State = Instrument.DatabaseTypes.DataState.Editable;
		}

		private void ClearInfoList() {
			List<OrganizationID> orgIDs = new List<OrganizationID>();
			Model.InfoList.Value = orgIDs;
			Model.InfoList.State = Instrument.DatabaseTypes.DataState.Unsupported;
		}

		private void validateUnitSelectionSequence() {
			Guard.ThrowIfTrue(m_selectionTargetUnit == UnitType.None, new InvalidOperationException("Get get the info list if the selection sequence is not started."));
		}

		bool IDbUnitSelectionModelProcessor.Select(OrganizationID id) {
			// Reselecting the current target returns true and changes nothing. Because this check
			// runs before the null guard, a null id with nothing selected also returns true.
			if (id == m_selectedChildID) {
				return true;
			}
			Guard.ThrowIfParamNull(id, "id");
			validateUnitSelectionSequence();

			// verify if we can deselect the old value
			OrganizationID oldIDSelected = null;
			// Old and new targets are both mapped to the direct child that holds them; on a Shell
			// with a Scenario target, S maps to D.
			OrganizationID newIDToSelect = GetSelectedChildIDFromOrganizationID(m_selectionTargetUnit, id);
			if (m_selectedChildID != null) {
				oldIDSelected = GetSelectedChildIDFromOrganizationID(m_selectionTargetUnit, m_selectedChildID);
				// All vetoes (deselecting the old path, selecting the new path, then the unit
				// listener) are checked before any state changes, so a false return leaves the
				// selection untouched.
				if (!m_childs[oldIDSelected].CanDeselect(m_selectionTargetUnit)) {
					return false;
				}
			}

			// verift if we can select the new value
			if (!m_childs[newIDToSelect].CanSelect(id, m_selectionTargetUnit)) {
				return false;
			}

			// notify application
			if (m_unitSelectionModelListener != null) {
				if (!m_unitSelectionModelListener.VerifyIfCanSelect(id)) {
					return false;
				}
				m_unitSelectionModelListener.OnSelected(id);
			}

			// deselect the old value 
			if (m_selectedChildID != null) {
				// Deselect runs before Select. When old and new share a child, such as two
				// scenarios under one director, that child is cleared first and then selected
				// again.
				m_childs[oldIDSelected].Deselect(m_selectionTargetUnit);
			}

			// select the new value
			m_selectedChildID = id;
			m_childs[newIDToSelect].Select(id, m_selectionTargetUnit);
			// The old path is published before the new one, so a shared child ends with its
			// selected flag set.
			if (oldIDSelected != null) {
				m_childs[oldIDSelected].PublishSelectedState();
			}
			m_childs[newIDToSelect].PublishSelectedState();

			// publish new selection
			Model.CurrentSelection.Value = m_selectedChildID;
			Model.CurrentSelection.State = Instrument.DatabaseTypes.DataState.Editable;
			RaiseObjectChanged();
			return true;
		}

		bool IDbUnitSelectionModelProcessor.ApplyCurrentSelection() {
			validateUnitSelectionSequence();
			// This mapping is skipped when nothing is selected, so applying with nothing selected
			// verifies only the listener.
			OrganizationID targetUnitID = m_selectedChildID != null ? GetSelectedChildIDFromOrganizationID(m_selectionTargetUnit, m_selectedChildID) : null;

			// verify if we can apply the current selection
			if ((m_unitSelectionModelListener != null && !m_unitSelectionModelListener.VerifyIfCanApplyCurrentSelection())
				|| (targetUnitID != null && !m_childs[targetUnitID].CanApplyCurrentSelection(m_selectionTargetUnit))) {
				return false;
			}

			// notify the application that we will apply the new current selection
			if (m_unitSelectionModelListener != null) {
				// The application is notified only after all checks pass, and before the tree
				// applies the selection.
				m_unitSelectionModelListener.OnApplyCurrentSelection();
			}

			// apply it
			if (m_selectedChildID != null) {
				targetUnitID = GetSelectedChildIDFromOrganizationID(m_selectionTargetUnit, m_selectedChildID);
				m_childs[targetUnitID].ApplyCurrentSelection(m_selectionTargetUnit);
			}
			return true;
		}

		void IDbUnitSelectionModelProcessor.EndSelection(bool applyCurrentSelection) {
			// Throws when no sequence is running.
			validateUnitSelectionSequence();
			// unregister temporary distribution
			ModelDistributionOrder.Remove(m_modelProvider.DbActiveUnitMonitorID);
			ModelDistributionOrder.ApplyOrderModifications();
			// deselect value on internals objects
			if (m_selectedChildID != null) {
				OrganizationID selectedID = GetSelectedChildIDFromOrganizationID(m_selectionTargetUnit, m_selectedChildID);
				// Applying is optional, but the selected path is always deselected when something
				// is selected.
				if (applyCurrentSelection) {
					m_childs[selectedID].ApplyCurrentSelection(m_selectionTargetUnit);
				}
				m_childs[selectedID].Deselect(m_selectionTargetUnit);
			}

			if (m_unitSelectionModelListener != null) {
				m_unitSelectionModelListener.OnEndSelection(applyCurrentSelection);
			}
			// The info list is emptied and marked Unsupported, and CurrentSelection is marked
			// Unavailable, so the model shows that no sequence is active.
			ClearInfoList();
			m_selectionTargetUnit = UnitType.None;
			m_selectedChildID = null;
			m_isSelected = false;
			Model.CurrentSelection.Value = null;
			Model.CurrentSelection.State = Instrument.DatabaseTypes.DataState.Unavailable;
			RaiseObjectChanged();
		}

		void IDbUnitSelectionModelProcessor.RegisterUnitSelectionModelListener(IUnitSelectionModelListener listener) {
			Guard.ThrowIfParamNotNull(m_unitSelectionModelListener, "Can't register two listeners on a unit selection model.  Unregister the first one before registering the new one.");
			m_unitSelectionModelListener = listener;
		}

		void IDbUnitSelectionModelProcessor.UnregisterUnitSelectionModelListener(IUnitSelectionModelListener listener) {
			Guard.ThrowIfParamNull(m_unitSelectionModelListener, "There's no listener registered");
			Guard.ThrowIfFalse(listener == m_unitSelectionModelListener, new ArgumentException("Trying to unregister the wrong unit selection model listener"));
			m_unitSelectionModelListener = null;
		}

		#endregion

		#region Implementation of ISelectionModelParentProcessor

		public void AddChild(OrganizationID organizationID, ISelectionModelChild child) {
			// Dictionary.Add throws on a duplicate organization ID; a child's own added flag stops
			// it from registering twice.
			m_childs.Add(organizationID, child);
			if (m_selectionModelParentProcessor != null) {
				// Ancestors are told through NotifyChildAdded, so any of them running a sequence
				// rebuilds its info list with the new descendant.
				m_selectionModelParentProcessor.NotifyChildAdded(m_dbSelectionUnitInfo.OrganizationID.Value, m_unitType);
			}
			if (m_selectionTargetUnit != UnitType.None) {
				UpdateInfoList();
				RaiseObjectChanged();
			}
		}

		public void NotifyChildAdded(OrganizationID organizationID, UnitType childUnitType) {
			if (m_selectionModelParentProcessor != null) {
				// Passes the notice further up with this node's own ID until it reaches the root.
				m_selectionModelParentProcessor.NotifyChildAdded(m_dbSelectionUnitInfo.OrganizationID.Value, m_unitType);
			}
			if (m_selectionTargetUnit != UnitType.None) {
				UpdateInfoList();
				RaiseObjectChanged();
			}
		}

		#endregion

		#endregion

	} //*** End of Class DbUnitSelectionModelCtrl ***//

	#endregion

}
