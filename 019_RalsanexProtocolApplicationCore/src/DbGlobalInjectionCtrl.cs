/*
 * Controls a global fault-injection model that fronts several injection layers. Each layer
 * registers its ID, name, object ID, processor, valid types and modes, and priority; the layers
 * are kept in m_layers and listed on the model in priority order. A layer is never selected
 * directly. Setting Layer writes that layer's object ID into the centralized injection processor,
 * and the distributed update of that model comes back one tick later through
 * OnCentralizedErrorInjectionHandler, which switches Model.Layer. Only the selected layer's
 * reports of mode states and injection status are applied, and these rebuild the type and mode
 * lists. StartInjection and StopInjection forward to the selected layer's processor.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
	public sealed class DbGlobalInjectionCtrl :
		DbModelObjectController<IDbGlobalInjectionProcessorDependenciesProvider, DbGlobalInjection, DbGlobalInjection>,
		IDbGlobalInjectionProcessor
	{
		#region Fields
		
		/// <summary>
		/// Set when models connect and cleared on disconnect; the Layer setter writes requested
		/// selections through it.
		/// </summary>
		private ICentralizedErrorInjectionCtrl m_centralizedErrorInjectionProcessor;
		/// <summary>
		/// Object ID the centralized injection model reports as selected; it is mapped back to a
		/// layer by matching LayerObjectID in m_layers.
		/// </summary>
		private IDbObjectID m_currentInjectionSelection;
		/// <summary>
		/// Registered layers keyed by layer ID; Dictionary.Add in RegisterInjectionLayer throws if
		/// the same ID registers twice.
		/// </summary>
		private readonly Dictionary<OrganizationID, GlobalInjectionLayerInfo> m_layers = new Dictionary<OrganizationID, GlobalInjectionLayerInfo>();

		/// <summary>
		/// Per-mode availability reported by the selected layer; a mode is offered only while its
		/// state is Editable or Readonly.
		/// </summary>
		private DataState m_errorContinuousModeState = DataState.Editable;
		private DataState m_errorRateState = DataState.Editable;
		private DataState m_errorManualState = DataState.Editable;
		private DataState m_alarmManualState = DataState.Editable;
		private DataState m_alarmRateState = DataState.Editable;
		private DataState m_alarmContinuousModeState = DataState.Editable;
		#endregion

		#region Constructor/Destructor
		/// <summary>
		/// Hands every dependency to the base controller; the injection processor is obtained only
		/// later, when models connect.
		/// </summary>
		public DbGlobalInjectionCtrl(
				IDbObjectID dbObjectID,
				IDbObjectBinaryFormatter<DbGlobalInjection> binaryFormatter,
				IDbObjectTextFormatter<DbGlobalInjection> textFormatter,
				IDbObjectPersistencyDescription persistencyDescription,
				IClientDbManager clientDbManager,
				IModelDistributionManagerFactory modelDistributionManager,
				IDbPersistableModelManager persistableModelManager,
				IDbSaveAndLoadModelManager saveAndLoadModelManager
			) : base(
				modelDistributionManager,
				dbObjectID,
				binaryFormatter,
				textFormatter,
				persistencyDescription,
				clientDbManager,
				persistableModelManager,
				saveAndLoadModelManager)
		{ }
		#endregion

		#region DbModelObjectController
		/// <summary>
		/// With OneTickDelayed delivery, a write to Layer appears in Model.Layer only after the
		/// centralized model is delivered back on a later tick.
		/// </summary>
		protected override void OnApplicationConnectModels(IDbGlobalInjectionProcessorDependenciesProvider modelProvider)
		{
			// get injection processor
			m_centralizedErrorInjectionProcessor = modelProvider.CentralizedErrorInjectionOperation;

			// Configure distribution
			ModelDistributionOrder.Add(Distribution
				.Of(modelProvider.CentralizedErrorInjectionID)
				.At(DeliveryRate.OneTickDelayed)
				.To(OnCentralizedErrorInjectionHandler));
		}

		protected override void OnApplicationDisconnectModels()
		{
			m_centralizedErrorInjectionProcessor = null;
		}

		/// <summary>
		/// Until a layer is selected, all three modes and both types are offered and Layer is
		/// Unavailable; UpdateValidList narrows the lists once a layer is chosen.
		/// </summary>
		protected override void InitializeModelToDefault()
		{
			Model.Mode.State = DataState.Editable;
			Model.Type.State = DataState.Editable;
			Model.InjectionStatus.State = DataState.Editable;
			Model.Layer.State = DataState.Unavailable;

			Model.Mode.AvailableList.Add(GlobalInjectionMode.Manual);
			Model.Mode.AvailableList.Add(GlobalInjectionMode.Rate);
			Model.Mode.AvailableList.Add(GlobalInjectionMode.Continuous);

			Model.Type.AvailableList.Add(GlobalInjectionType.Alarm);
			Model.Type.AvailableList.Add(GlobalInjectionType.Error);

			Model.State = ObjectState.Editable;

			// Defaults are set after the lists are filled, so Manual and Error are both present in
			// their available lists.
			Model.Mode.Value = GlobalInjectionMode.Manual;
			Model.Type.Value = GlobalInjectionType.Error;
		}

		/// <summary>
		/// Deliveries that are not ICentralizedErrorInjection are ignored, because the "as" cast
		/// yields null.
		/// </summary>
		private void OnCentralizedErrorInjectionHandler(IModelID modelID, IDbObject data)
		{
			var centralizedError = data as ICentralizedErrorInjection;

			if (centralizedError != null)
			{
				m_currentInjectionSelection = centralizedError.CurrentInjection.Value;

				TryUpdateCurrentLayer();
			}
		}
		#endregion

		#region Loopback
		public void UpdateDefectSummary(string newDefectSummary)
		{
			// Raised only on a change, as the other setters do: the layers send their summary on every
			// delivery of the global injection, and each raise saves the model's file.
			bool changed = Model.DefectSummary.Value != newDefectSummary || Model.DefectSummary.State != DataState.Readonly;
			Model.DefectSummary.Value = newDefectSummary;
			Model.DefectSummary.State = DataState.Readonly;
			if (changed)
			{
				RaiseObjectChanged();
			}
		}

		/// <summary>
		/// The first entry has the lowest priority index; the count checks avoid indexing an empty
		/// list. Selection goes through the Layer setter, so it takes effect only after the
		/// centralized model is delivered back.
		/// </summary>
		public void ResetCurrentlySelectedLayerToDefault()
		{
			if (m_layers.Count > 0 && Model.Layer.AvailableList.Count > 0)
			{
				((IDbGlobalInjectionProcessor)this).Layer = Model.Layer.AvailableList[0];
			}
		}
		#endregion


		#region IDbGlobalInjectionProcessor implementation

		/// <summary>
		/// Sets the New Injection Layer Defined by User
		/// </summary>
		OrganizationID IDbGlobalInjectionProcessor.Layer
		{
			set
			{
				// Choosing the already-selected layer does nothing. Indexing m_layers throws
				// KeyNotFoundException for an ID that has not been registered.
				if (value != Model.Layer.Value)
				{
					GlobalInjectionLayerInfo injectionLayer = m_layers[value];

					// Update the selected Injection Id in CentralizedErrorInjectionLoopback (Loop back) 
					// so that CurrentInjectionSelection each user wants is what we get here
					m_centralizedErrorInjectionProcessor.CurrentInjection = injectionLayer.LayerObjectID;
				}
			}
		}

		/// <summary>
		/// Raises a change on every set, even when the value is unchanged, and does not rebuild the
		/// valid lists.
		/// </summary>
		public GlobalInjectionMode InjectionMode
		{
			set
			{
				Model.Mode.Value = value;
				RaiseObjectChanged();
			}
		}

		public GlobalInjectionType InjectionType
		{
			set
			{
				Model.Type.Value = value;
				// The valid modes depend on the type, so the mode list is rebuilt here. This may
				// replace Mode.Value with the first mode that is still allowed. The rebuild is
				// skipped when no layer is selected, because UpdateValidList looks up the selected
				// layer in m_layers.
				if (Model.Layer.Value != null)
				{
					UpdateValidList();
				}
				RaiseObjectChanged();
			}
		}

		// To call from selected Injection Layer Model
		public void SetModeStates(
			DataState errorManualState,
			DataState errorRateState,
			DataState errorContinuousModeState,
			DataState alarmManualState,
			DataState alarmRateState,
			DataState alarmContinuousModeState,
			bool injectionStatus,
			OrganizationID layerId)
		{
			// Only update if the layer is the selected layer.
			if (Model.Layer.Value != layerId)
			{
				return;
			}

			// Set flag to see if we need RaiseModelChanged
			bool changed = false;

			// All six states are compared before any is stored, so changed reflects a difference
			// in any of them.
			if (m_errorManualState != errorManualState)
			{
				changed = true;
			}

			if (m_errorContinuousModeState != errorContinuousModeState)
			{
				changed = true;
			}

			if (m_alarmManualState != alarmManualState)
			{
				changed = true;
			}

			if (m_errorRateState != errorRateState)
			{
				changed = true;
			}

			if (m_alarmRateState != alarmRateState)
			{
				changed = true;
			}

			if (m_alarmContinuousModeState != alarmContinuousModeState)
			{
				changed = true;
			}

			// The states are stored even when nothing changed, so IsModeAvailable always reads the
			// latest report from the selected layer.
			m_errorManualState = errorManualState;
			m_errorRateState = errorRateState;
			m_errorContinuousModeState = errorContinuousModeState;
			m_alarmManualState = alarmManualState;
			m_alarmRateState = alarmRateState;
			m_alarmContinuousModeState = alarmContinuousModeState;

			// Reset Available List
			if (changed)
			{
				// Example: if errorRateState becomes Unavailable while Type is Error, Rate is
				// removed from the mode list, and Mode resets to the first remaining mode if it
				// was Rate.
				UpdateValidList();
			}

			// Status changes are tracked separately, so a single notification covers both a state
			// change and a status change.
			bool raiseChanged = false;

			// Reset Injection status
			if (Model.InjectionStatus.Value != injectionStatus)
			{
				Model.InjectionStatus.Value = injectionStatus;
				// While injecting, mode, type and layer are marked Readonly; when stopped they return
				// to Editable.
				UpdateMemberStates();
				raiseChanged = true;
			}

			if (changed || raiseChanged)
			{
				RaiseObjectChanged();
			}
		}

		// Call by each layers to register themselves
		public void RegisterInjectionLayer(
			OrganizationID layerId,
			string layerName,
			IDbObjectID layerObjectID,
			IDbInjectionProcessor layerInjectionProcessor,
			List<GlobalInjectionMode> validAlarmModes,
			List<GlobalInjectionMode> validErrorModes,
			List<GlobalInjectionType> validTypes,
			int priorityIndex)
		{
			// Layers whose priority index matches one already registered make
			// UpdateLayerAvailableList throw, because SortedList.Add rejects duplicate keys.
			m_layers.Add(
				layerId,
				new GlobalInjectionLayerInfo(
					layerId,
					layerName,
					layerObjectID,
					layerInjectionProcessor,
					validAlarmModes,
					validErrorModes,
					validTypes,
					priorityIndex));
			UpdateLayerAvailableList();

			// A layer that registers after the centralized selection has arrived can become the
			// selected layer here.
			TryUpdateCurrentLayer();
			RaiseObjectChanged();
		}

		public void UnregisterInjectionLayer(OrganizationID layerId)
		{
			// If the removed layer was selected, the stored selection no longer maps to any layer,
			// so TryUpdateCurrentLayer clears Model.Layer and marks it Unavailable.
			Model.Layer.AvailableList.Remove(layerId);
			Model.LayerTranslatedStrings.Remove(layerId);
			m_layers.Remove(layerId);

			TryUpdateCurrentLayer();
			RaiseObjectChanged();
		}

		/// <summary>
		/// The layer is resolved from the stored selection, not from Model.Layer.Value. When no
		/// registered layer matches, the exception is passed to Guard.Throw.
		/// </summary>
		public void StartInjection()
		{
			// use layerId property to find correct layer model
			OrganizationID layerId = GetLayerOrganizationIDFromDbObjectID(m_currentInjectionSelection);

			if (layerId != null)
			{
				// Send injection mode to layer
				m_layers[layerId].LayerInjectionProcessor.StartInjection(Model.Type.Value, Model.Mode.Value);
			}
			else
			{
				Guard.Throw(new Exception("No injection layer are selected."));
			}
		}

		public void StopInjection()
		{
			// use layerId property to find correct layer model
			OrganizationID layerId = GetLayerOrganizationIDFromDbObjectID(m_currentInjectionSelection);

			if (layerId != null)
			{
				// stop layer injecting
				m_layers[layerId].LayerInjectionProcessor.StopInjection();
			}
			else
			{
				Guard.Throw(new Exception("No injection layer are selected."));
			}
		}

		/// <summary>
		/// Acts only on a real change. It updates the editable or read-only states of mode, type
		/// and layer before notifying.
		/// </summary>
		public bool InjectionStatus
		{
			set
			{
				if (Model.InjectionStatus.Value != value)
				{
					Model.InjectionStatus.Value = value;
					UpdateMemberStates();
					RaiseObjectChanged();
				}
			}
		}

		/// <summary>
		/// Reports from layers other than the selected one are dropped.
		/// </summary>
		public void ResetInjectionStatus(bool status, OrganizationID layerId)
		{
			// Only update if the layer is the selected layer.
			if (Model.Layer.Value == layerId)
			{
				InjectionStatus = status;
			}
	    }
			
		/// <summary>
		/// The change check compares the values before they are written. The rebuild that follows
		/// may then replace either value with the first allowed entry.
		/// </summary>
		public void ResetTypeAndModeStatus(GlobalInjectionMode mode, GlobalInjectionType type, OrganizationID layerId)
		{
			// Only update if the layer is the selected layer.
			if (Model.Layer.Value == layerId)
			{
				bool changed = false;

				if (Model.Mode.Value != mode)
				{
					changed = true;
				}

				if (Model.Type.Value != type)
				{
					changed = true;
				}

				// Written directly, then the valid lists are rebuilt for the new pair.
				Model.Mode.Value = mode;
				Model.Type.Value = type;

				if (changed)
				{
					if (Model.Layer.Value != null)
					{
						UpdateValidList();
					}
					RaiseObjectChanged(); 
				}
			}
		}

		#endregion

		# region Implementation for IDbGlobalInjectionProcessor

		/// <summary>
		/// Model.Layer is set before RefreshStates is called, so any SetModeStates or Reset calls
		/// the layer makes for itself pass the selected-layer check.
		/// </summary>
		private void TryUpdateCurrentLayer()
		{
			// Do not update if we don't have a selection from the Centralized Injection PM
			if (m_currentInjectionSelection == Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectID.InvalidObjectId)
			{
				return;
			}

			OrganizationID newLayerId = GetLayerOrganizationIDFromDbObjectID(m_currentInjectionSelection);
			
			if (newLayerId != Model.Layer.Value)
			{
				if (newLayerId != null)
				{
					Model.Layer.Value = newLayerId;
					m_layers[newLayerId].LayerInjectionProcessor.RefreshStates();

					UpdateValidList();
						
					// Switching layers while injecting leaves the layer marked Readonly, as
					// UpdateMemberStates does.
					Model.Layer.State = (Model.InjectionStatus.Value) ? DataState.Readonly : DataState.Editable;
					RaiseObjectChanged();
				}
				else
				{
					// No registered layer has the selected object ID, for example after it
					// unregistered.
					Model.Layer.Value = null;
		
					Model.Layer.State = DataState.Unavailable;
					RaiseObjectChanged();
				}
			}
		}

		/// <summary>
		/// A mode counts as available when its stored state is Editable or Readonly; any other
		/// state, or a type and mode pair that is not handled, returns false.
		/// </summary>
		private bool IsModeAvailable(GlobalInjectionMode mode, GlobalInjectionType type)
		{
            switch (type)
            {
                case GlobalInjectionType.Error:
                    switch (mode)
                    {
                        case GlobalInjectionMode.Manual:
                            return (m_errorManualState == DataState.Editable || m_errorManualState == DataState.Readonly);

                        case GlobalInjectionMode.Continuous:
                            return (m_errorContinuousModeState == DataState.Editable || m_errorContinuousModeState == DataState.Readonly);

                        case GlobalInjectionMode.Rate:
                            return (m_errorRateState == DataState.Editable || m_errorRateState == DataState.Readonly);
                    }
                    break;
                case GlobalInjectionType.Alarm:
                    switch (mode)
                    {
                        case GlobalInjectionMode.Manual:
                            return (m_alarmManualState == DataState.Editable || m_alarmManualState == DataState.Readonly);

                        case GlobalInjectionMode.Continuous:
                            return (m_alarmContinuousModeState == DataState.Editable || m_alarmContinuousModeState == DataState.Readonly);

                        case GlobalInjectionMode.Rate:
                            return (m_alarmRateState == DataState.Editable || m_alarmRateState == DataState.Readonly);
                    }
                    break;
            }

            return false;
		}

		/// <summary>
		/// Injecting freezes mode, type and layer as Readonly; stopping makes them Editable again.
		/// </summary>
		private void UpdateMemberStates()
		{
			if (Model.InjectionStatus.Value)
			{
				Model.Mode.State = DataState.Readonly;
				Model.Type.State = DataState.Readonly;
				Model.Layer.State = DataState.Readonly;
			}
			else
			{
				Model.Mode.State = DataState.Editable;
				Model.Type.State = DataState.Editable;
				Model.Layer.State = DataState.Editable;
			}
		}

		/// <summary>
		/// Requires Model.Layer.Value to be a registered key, otherwise the lookup throws. The type
		/// list is rebuilt first, because the mode list depends on the chosen type. Example: a
		/// layer allows only [Alarm] while Type is Error, so Type becomes Alarm, and the modes come
		/// from ValidAlarmModes filtered by the alarm states. When a list ends up empty, its
		/// current value is kept.
		/// </summary>
		private void UpdateValidList()
		{
			// Get the currently selected layer
			GlobalInjectionLayerInfo selectedLayer = m_layers[Model.Layer.Value];

			// Update available type list
			Model.Type.AvailableList.Clear();

			foreach (GlobalInjectionType type in selectedLayer.ValidTypes)
			{
				Model.Type.AvailableList.Add(type);
			}

			if (Model.Type.AvailableList.Count > 0 && !Model.Type.AvailableList.Contains(Model.Type.Value))
			{
				// Reset back to default
				Model.Type.Value = Model.Type.AvailableList[0];
			}

			// Update available mode list
			Model.Mode.AvailableList.Clear();

			switch (Model.Type.Value)
			{
				case GlobalInjectionType.Error:
					foreach (GlobalInjectionMode mode in selectedLayer.ValidErrorModes)
					{
						if (IsModeAvailable(mode, GlobalInjectionType.Error))
						{
							Model.Mode.AvailableList.Add(mode);
						}
					}				
					break;
					
				case GlobalInjectionType.Alarm:
                    foreach (GlobalInjectionMode mode in selectedLayer.ValidAlarmModes)
					{
						if( IsModeAvailable(mode, GlobalInjectionType.Alarm))
						{
							Model.Mode.AvailableList.Add(mode);
						}
					}				
					break;
					
				// Only Error and Alarm have mode lists; any other type value throws.
				default:
					throw new ArgumentOutOfRangeException();
			}

			if (Model.Mode.AvailableList.Count > 0 && !Model.Mode.AvailableList.Contains(Model.Mode.Value))
			{
				// Reset back to default
				Model.Mode.Value = Model.Mode.AvailableList[0];
			}
		}		

		/// <summary>
		/// Linear search that returns the first layer whose object ID matches, or null when none
		/// does.
		/// </summary>
		private OrganizationID GetLayerOrganizationIDFromDbObjectID(IDbObjectID layerDbObjectID)
		{
			foreach (KeyValuePair<OrganizationID, GlobalInjectionLayerInfo> entry in m_layers)
			{
				if (entry.Value.LayerObjectID.Equals(layerDbObjectID))
				{
					return entry.Key;
				}
			}

			return null;
		}

		/// <summary>
		/// Rebuilds the names and the layer list in ascending PriorityIndex order. Example:
		/// priorities 5, 1 and 3 are listed as 1, 3, 5. The layer with priority 1 is the one
		/// ResetCurrentlySelectedLayerToDefault picks.
		/// </summary>
		private void UpdateLayerAvailableList()
		{
			Model.LayerTranslatedStrings.Clear();
			Model.Layer.AvailableList.Clear();

			SortedList<int, GlobalInjectionLayerInfo> layerOrderBasedOnPriority =
				new SortedList<int, GlobalInjectionLayerInfo>(new LayerListOrderingComparer());

			foreach (KeyValuePair<OrganizationID, GlobalInjectionLayerInfo> layer in m_layers)
			{
				layerOrderBasedOnPriority.Add(layer.Value.PriorityIndex, layer.Value);
			}

			foreach (KeyValuePair<int, GlobalInjectionLayerInfo> layer in layerOrderBasedOnPriority)
			{
				DbData<string> translatedString = new DbData<string>(layer.Value.LayerName);
				// Marked Readonly so the names are sent out with the next change notification.
				translatedString.State = DataState.Readonly;
				Model.LayerTranslatedStrings.Add(layer.Value.LayerId, translatedString);
				Model.Layer.AvailableList.Add(layer.Value.LayerId);
			}
		}

		/// <summary>
		/// Per-layer registration data that cannot be changed after construction. The lists are
		/// stored by reference, so later changes the caller makes to them show up in the next
		/// UpdateValidList.
		/// </summary>
		private class GlobalInjectionLayerInfo
		{
			private OrganizationID m_layerId;
			private string m_layerName;
			private IDbObjectID m_layerObjectID;
			private IDbInjectionProcessor m_layerInjectionProcessor;
			private List<GlobalInjectionMode> m_validAlarmModes;
			private List<GlobalInjectionMode> m_validErrorModes;
			private List<GlobalInjectionType> m_validTypes;
			private int m_priorityIndex;

			public GlobalInjectionLayerInfo(OrganizationID layerId,
                                            string layerName, 
                                            IDbObjectID layerObjectID, 
                                            IDbInjectionProcessor layerInjectionProcessor, 
                                            List<GlobalInjectionMode> validAlarmModes,
                                            List<GlobalInjectionMode> validErrorModes, 
                                            List<GlobalInjectionType> validTypes,
                                            int priorityIndex)
			{
				Guard.ThrowIfParamNull(validAlarmModes, "validAlarmModes");
				Guard.ThrowIfParamNull(validTypes, "validTypes");
				Guard.ThrowIfParamNull(layerId, "layerId");
				Guard.ThrowIfParamNull(layerName, "layerName");
				Guard.ThrowIfParamNull(layerObjectID, "layerObjectID");
				Guard.ThrowIfParamNull(layerInjectionProcessor, "layerInjectionProcessor");

				m_layerInjectionProcessor = layerInjectionProcessor;
				m_layerObjectID = layerObjectID;
				m_layerName = layerName;
				m_layerId = layerId;
				m_validAlarmModes = validAlarmModes;
				m_validErrorModes = validErrorModes;
				m_validTypes = validTypes;
				m_priorityIndex = priorityIndex;

			}

			public OrganizationID LayerId
			{
				get
				{
					return m_layerId;
				}
			}

			public string LayerName
			{
				get
				{
					return m_layerName;
				}
			}

			public IDbObjectID LayerObjectID
			{
				get
				{
					return m_layerObjectID;
				}
			}

			public IDbInjectionProcessor LayerInjectionProcessor
			{
				get
				{
					return m_layerInjectionProcessor;
				}
			}

			public List<GlobalInjectionMode> ValidAlarmModes
			{
				get
				{
					return m_validAlarmModes;
				}
			}

            public List<GlobalInjectionMode> ValidErrorModes
			{
				get
				{
					return m_validErrorModes;
				}
			}

			public List<GlobalInjectionType> ValidTypes
			{
				get
				{
					return m_validTypes;
				}
			}

			public int PriorityIndex
			{
				get
				{
					return m_priorityIndex;
				}
			}
		}

		/// <summary>
		/// Implements the method for sorting layers based on priority.
		/// </summary>
		private class LayerListOrderingComparer : IComparer<int>
		{
			/// <summary>
			/// Sorts ascending; for example, Compare(1, 3) returns -2, so priority 1 comes first.
			/// </summary>
			public int Compare(int x, int y)
			{
				return x - y;
			}
		}

		#endregion

	}
}
