/*
 * Keeps a DS1 loopback model in step with two instrument models, and sends user changes back
 * through the provider's injection operation. After OnApplicationConnectModels stores the provider
 * and registers the two handlers, injection updates rebuild the mode, type and loop code fields
 * and statistic updates fill the status fields; each handler ends with one RaiseObjectChanged. The
 * setters, ForcedLoopbackRelease, Activate and Release only write to the provider's operation, so
 * they need OnApplicationConnectModels to have run first. Activate and Release also change
 * m_isActivated, which the injection handler reads in manual mode.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public class DbNICSUDs1LoopbackCtrl : DbModelObjectController<INICSUEmulationDs1LoopbackModelProvider, IDbNICSUDs1Loopback, DbNICSUDs1Loopback>, IDbNICSUDs1LoopbackCtrl
	{
        /// <summary>
        /// Set true by Activate and false by Release; read only by the manual branch of the
        /// injection handler.
        /// </summary>
        private bool m_isActivated;

        /// <summary>
        /// Stays null until OnApplicationConnectModels stores the provider, and every write-back
        /// member goes through it.
        /// </summary>
        private INICSUEmulationDs1LoopbackModelProvider ModelProvider { get; set; }

        public DbNICSUDs1LoopbackCtrl(IModelDistributionManagerFactory modelDistributionManager, IDbObjectID dbObjectID, 
            IDbObjectBinaryFormatter<DbNICSUDs1Loopback> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager)
			: base(modelDistributionManager, dbObjectID, binaryFormatter, persistencyDescription, clientDbManager)
		{ }

		#region DbModelObjectController Methods

		protected override void OnApplicationConnectModels(INICSUEmulationDs1LoopbackModelProvider modelDependenciesProvider)
		{
			// The provider is checked before it is stored, because the handlers and all write-back
			// members depend on it.
			Guard.ThrowIfParamNull(modelDependenciesProvider, "modelDependenciesProvider");
			ModelProvider = modelDependenciesProvider;
			// Both handlers are registered with instant delivery; each writes into Model and
			// raises one change notification.
			ModelDistributionOrder.Add(Distribution.Of(modelDependenciesProvider.Ds1LoopcodeInjectionRxID).To(Ds1LoopcodeInjectionRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(modelDependenciesProvider.Ds1LoopcodeStatisticRxID).To(Ds1LoopcodeStatisticRxReceivedHandler).At(DeliveryRate.Instant));
		}

	    protected override void InitializeModelToDefault()
	    {
            // Every field starts Unavailable, as does the object itself, and stays so until the
            // first update of its source model arrives.
            Model.Ds1DownCode.State = DataState.Unavailable;
            Model.Ds1LoopbackMode.State = DataState.Unavailable;
            Model.Ds1LoopbackType.State = DataState.Unavailable;
            Model.Ds1LoopcodeId.State = DataState.Unavailable;
            Model.Ds1UpCode.State = DataState.Unavailable;
            Model.LoopbackActive.State = DataState.Unavailable;
            Model.LoopbackActiveStatus.State = DataState.Unavailable;
            Model.LoopcodeReceivedStatus.State = DataState.Unavailable;
            Model.State = ObjectState.Unavailable;
	    }

		#endregion

		#region ReceivedEventHandlers

        private void Ds1LoopcodeInjectionRxReceivedHandler(IModelID modelID, IDbObject dataModel)
		{
		    var ds1LoopcodeInjectionRx = dataModel as IDbDs1LoopcodeInjectionRx;

            Model.LoopbackActive.AvailableList.Clear();

            Model.Ds1LoopbackMode.AvailableList.Clear();
            // Both modes are always offered, whichever mode the instrument reports.
            Model.Ds1LoopbackMode.AvailableList.AddRange(new[] {Ds1LoopbackMode.AutoResponse, Ds1LoopbackMode.Manual});

            Model.Ds1LoopbackType.AvailableList.Clear();

            Model.Ds1LoopcodeId.AvailableList.Clear();

            // The mode takes its state from the instrument's auto-configuration flag, and that
            // flag's value selects one of the two branches below.
            Model.Ds1LoopbackMode.State = ds1LoopcodeInjectionRx.LoopbackAutoConfigurationEnable.State;
            if (ds1LoopcodeInjectionRx.LoopbackAutoConfigurationEnable.Value)
            {
                Model.Ds1LoopbackMode.Value = Ds1LoopbackMode.AutoResponse;

                // In auto-response mode the type offers InBand and OutOfBand and takes its state
                // from the same flag as the mode.
                Model.Ds1LoopbackType.AvailableList.AddRange(new[] { Ds1LoopbackType.InBand, Ds1LoopbackType.OutOfBand });
                Model.Ds1LoopbackType.State = ds1LoopcodeInjectionRx.LoopbackAutoConfigurationEnable.State;
                
	            // A loop code type other than InBand or OutBand leaves the type value as it was.
	            if (ds1LoopcodeInjectionRx.LoopcodeType.Value == LoopcodeType.InBand)
	            {
                    Model.Ds1LoopbackType.Value = Ds1LoopbackType.InBand;
	            }
	            else if (ds1LoopcodeInjectionRx.LoopcodeType.Value == LoopcodeType.OutBand)
	            {
                    Model.Ds1LoopbackType.Value = Ds1LoopbackType.OutOfBand;
	            }
				
                // The id list is cleared above and then refilled from the instrument's list, so it
                // never keeps old entries.
                Model.Ds1LoopcodeId.AvailableList.AddRange(ds1LoopcodeInjectionRx.LoopcodeId.AvailableList);
                Model.Ds1LoopcodeId.State = ds1LoopcodeInjectionRx.LoopcodeId.State;
	            Model.Ds1LoopcodeId.Value = ds1LoopcodeInjectionRx.LoopcodeId.Value;

                // Both codes come from the same Loopcodes entry, looked up with the current loop
                // code id, so that id must be present in the collection; the bit patterns are
                // shown as binary strings.
                Model.Ds1DownCode.Value = ds1LoopcodeInjectionRx.Loopcodes.Value[ds1LoopcodeInjectionRx.LoopcodeId.Value].LoopDownCodeValue.BinaryString;
                Model.Ds1DownCode.State = DataState.Editable;

                Model.Ds1UpCode.Value = ds1LoopcodeInjectionRx.Loopcodes.Value[ds1LoopcodeInjectionRx.LoopcodeId.Value].LoopUpCodeValue.BinaryString;
                Model.Ds1UpCode.State = DataState.Editable;
            }
            else
            {
                Model.Ds1LoopbackMode.Value = Ds1LoopbackMode.Manual;
                // Manual mode offers Line and Payload in place of the in-band and out-of-band
                // choices.
                Model.Ds1LoopbackType.AvailableList.AddRange(new[] {Ds1LoopbackType.Line, Ds1LoopbackType.Payload});
	            // While a loopback is active in manual mode the type stays marked Editable, so an
	            // incoming update does not replace the state set by Activate with the instrument's
	            // own state.
	            if (m_isActivated)
	            {
                    Model.Ds1LoopbackType.State = DataState.Editable;
	            }
	            else
	            {
                    Model.Ds1LoopbackType.State = ds1LoopcodeInjectionRx.LoopbackType.State;
	            }
            
	            // As in the auto branch, an unknown loopback type keeps the previous value.
	            if (ds1LoopcodeInjectionRx.LoopbackType.Value == LoopbackType.Line)
	            {
                    Model.Ds1LoopbackType.Value = Ds1LoopbackType.Line;
	            }
	            else if (ds1LoopcodeInjectionRx.LoopbackType.Value == LoopbackType.Payload)
	            {
	                Model.Ds1LoopbackType.Value = Ds1LoopbackType.Payload;
	            }

                // In manual mode no loop code is used, so the code id and codes are shown in
                // Readonly state and keep their last values.
                Model.Ds1LoopcodeId.State = DataState.Readonly;
                Model.Ds1UpCode.State = DataState.Readonly;
                Model.Ds1DownCode.State = DataState.Readonly;
            }

			// One notification goes out after all fields are updated, so observers never see a
			// partly updated model.
			RaiseObjectChanged();
		}

        private void Ds1LoopcodeStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var ds1LoopcodeStatisticRx = dataModel as IDbDs1LoopcodeStatisticRx;

            // Both statuses copy the instrument's value and state without change.
            Model.LoopbackActiveStatus.Value = ds1LoopcodeStatisticRx.LoopbackActiveStatus.Value;
            Model.LoopbackActiveStatus.State = ds1LoopcodeStatisticRx.LoopbackActiveStatus.State;

            Model.LoopcodeReceivedStatus.Value = ds1LoopcodeStatisticRx.LoopcodeReceivedStatus.Value;
            Model.LoopcodeReceivedStatus.State = ds1LoopcodeStatisticRx.LoopcodeReceivedStatus.State;

            // LoopbackActive offers only the last received status: its list is cleared on each
            // injection update and on each statistic update, which then adds its single entry.
            Model.LoopbackActive.AvailableList.Clear();
            Model.LoopbackActive.AvailableList.Add(ds1LoopcodeStatisticRx.LoopcodeReceivedStatus.Value);
            Model.LoopbackActive.Value = ds1LoopcodeStatisticRx.LoopcodeReceivedStatus.Value;
            // LoopbackActive becomes Editable on each statistic update, whatever state the
            // instrument reports for the received status.
            Model.LoopbackActive.State = DataState.Editable;

            RaiseObjectChanged();
        }

        #endregion

        #region IDbNICSUDs1LoopbackCtrl

        public Ds1LoopbackMode Ds1LoopbackMode
        {
            set 
            {
                // Only AutoResponse enables auto-configuration; any other value writes false.
                ModelProvider.Ds1LoopcodeInjectionRxOperation.LoopbackAutoConfigurationEnable = value == Ds1LoopbackMode.AutoResponse;
            }
        }

        public Ds1LoopbackType Ds1LoopbackType
        {
            set
            {
                var ds1LoopbackType = value;
                // InBand and OutOfBand set the loop code type, while Line and Payload set the
                // loopback type, so each call changes only one of the two instrument settings;
                // other values write nothing.
                switch (ds1LoopbackType)
                {
                    case Ds1LoopbackType.InBand:
                        ModelProvider.Ds1LoopcodeInjectionRxOperation.LoopcodeType = LoopcodeType.InBand;
                        break;
                    case Ds1LoopbackType.OutOfBand:
                        ModelProvider.Ds1LoopcodeInjectionRxOperation.LoopcodeType = LoopcodeType.OutBand;
                        break;
                    case Ds1LoopbackType.Line:
                        ModelProvider.Ds1LoopcodeInjectionRxOperation.LoopbackType = LoopbackType.Line;
                        break;
                    case Ds1LoopbackType.Payload:
                        ModelProvider.Ds1LoopcodeInjectionRxOperation.LoopbackType = LoopbackType.Payload;
                        break;
                }
            }
        }

        public LoopcodeId Ds1LoopcodeId
        {
            set
            {
                // The id is passed on unchanged; the model's id and codes change only when the
                // next injection update comes back.
                ModelProvider.Ds1LoopcodeInjectionRxOperation.LoopcodeId = value;
            }
        }

        public void ForcedLoopbackRelease()
        {
            // Only forwards the request; it leaves the local model and m_isActivated as they are.
            ModelProvider.Ds1LoopcodeInjectionRxOperation.ForcedLoopbackRelease();
        }

        /// <summary>
        /// Sends the activation, then marks the type Editable and records the activation so later
        /// injection updates keep that state.
        /// </summary>
        public void Activate()
        {
            ModelProvider.Ds1LoopcodeInjectionRxOperation.LoopbackActive = true;
            Model.Ds1LoopbackType.State = DataState.Editable;
            m_isActivated = true;
            RaiseObjectChanged();
        }

        public void Release()
        {
            ModelProvider.Ds1LoopcodeInjectionRxOperation.LoopbackActive = false;
            // Release reverses Activate: the type becomes Readonly and the flag is cleared, so the
            // next manual injection update takes the type state from the instrument again.
            Model.Ds1LoopbackType.State = DataState.Readonly;
            m_isActivated = false;
            RaiseObjectChanged();
        }

        #endregion
	}
}
