namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using TFTypeNamespace = Instrument.TFSonetSdhTypes;

    /// <summary>
    ///     Represents <see cref="IDbGlobalLopTu3InjectionProcessor"/> type instance
    /// </summary>
    public class DbGlobalLopTu3InjectionProcessor : DbGlobalBaseInjectionProcessor<IDbGlobalLopTu3InjectionDependenciesModelProvider>, IDbGlobalLopTu3InjectionProcessor
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="DbGlobalLopTu3InjectionProcessor" /> class.
        /// </summary>
        /// <param name="modelDistributionManager">
        ///     The model distribution manager.
        /// </param>
        public DbGlobalLopTu3InjectionProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, LopTu3InjectionOrganizationId)
        {
        }

        #endregion

        #region  localconst 

        /// <summary>
        ///     The loptu3 injection organization id.
        /// </summary>
		internal static OrganizationID LopTu3InjectionOrganizationId = new OrganizationID(null, "LopTu3Injection");

        #endregion

        #region Methods

        /// <summary>
        ///     Operation to connect to database related models. <see cref="ModelObject.ConnectModels" />
        /// </summary>
        /// <param name="modelProvider">
        ///     The model provider.
        /// </param>
        protected override void OnConnectModels(IDbGlobalLopTu3InjectionDependenciesModelProvider modelProvider)
        {
            // The injection is connected first, so it exists before the layer is registered for
            // it.
            this.ConnectInjection(modelProvider.LopTu3InjectionID, modelProvider.LopTu3InjectionOperation);
            this.RegisterInjectionLayer(modelProvider);
        }

        /// <summary>
        ///     Operation to disconnect from database related models. <see cref="ModelObject.ConnectModels" />
        /// </summary>
        protected override void OnDisconnectModels()
        {
            // Teardown runs in the reverse order of setup, unregistering the layer before the
            // injection is disconnected.
            this.UnregisterInjectionLayer();
            this.DisconnectInjection();
        }

        /// <summary>
        ///     Operation that get the name of injection control error type
        /// </summary>
        /// <param name="data">
        ///     The database object.
        /// </param>
        /// <returns>
        ///     The manual error type.
        /// </returns>
        protected sealed override string GetManualErrorTypeString(IDbObject data)
        {
			// The TU-3 list is always built in Sdh mode, so these labels use SDH terms whatever
			// mode the instrument runs in.
			ValidListReferenceSdhPathTu3ErrorType list = new ValidListReferenceSdhPathTu3ErrorType(SonetSdhMode.Sdh);

            // Objects that do not implement IDbBasePathInjection produce an empty string instead
            // of an exception.
            TFTypeNamespace.IDbBasePathInjection dataObj = data as TFTypeNamespace.IDbBasePathInjection;
            if (null != dataObj)
            {
                // A label is returned only when the field is in the Readonly or Editable state; in any
                // other state the result is an empty string.
                if (dataObj.ManualErrorType.State == DataState.Readonly || dataObj.ManualErrorType.State == DataState.Editable)
                {
                    return list.GetString(dataObj.ManualErrorType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        ///     Operation that get the name of injection control error type
        /// </summary>
        /// <param name="data">
        ///     The database object.
        /// </param>
        /// <returns>
        ///     The automated error type.
        /// </returns>
        protected sealed override string GetAutomatedErrorTypeString(IDbObject data)
        {
            // As with the manual type, the labels always come from the Sdh list.
            ValidListReferenceSdhPathTu3ErrorType list = new ValidListReferenceSdhPathTu3ErrorType(SonetSdhMode.Sdh);
            TFTypeNamespace.IDbBasePathInjection dataObj = data as TFTypeNamespace.IDbBasePathInjection;
            if (null != dataObj)
            {
                // Only a field in the Readonly or Editable state is turned into text; otherwise an empty
                // string is returned.
                if (dataObj.AutomatedErrorType.State == DataState.Readonly || dataObj.AutomatedErrorType.State == DataState.Editable)
                {
                    return list.GetString(dataObj.AutomatedErrorType.Value);
                }
            }
            
            return string.Empty;
        }

        /// <summary>
        ///     Operation that get the name of injection control alarm type
        /// </summary>
        /// <param name="data">
        ///     The database object.
        /// </param>
        /// <returns>
        ///     The alarm type.
        /// </returns>
        protected sealed override string GetAlarmTypeString(IDbObject data)
        {
			// Alarm labels are also always taken in SDH terms.
			ValidListReferenceSdhPathTu3AlarmType list = new ValidListReferenceSdhPathTu3AlarmType(SonetSdhMode.Sdh);

            TFTypeNamespace.IDbBasePathInjection dataObj = data as TFTypeNamespace.IDbBasePathInjection;
            if (null != dataObj)
            {
                // Only a field in the Readonly or Editable state yields a label; otherwise an empty
                // string is returned.
                if (dataObj.AlarmType.State == DataState.Readonly || dataObj.AlarmType.State == DataState.Editable)
                {
                    return list.GetString(dataObj.AlarmType.Value);
                }
            }

            return string.Empty;
        }

        /// <summary>
        ///     Operation that gets the translated layer name.
        /// </summary>
        /// <returns>
        ///     System.String.
        /// </returns>
        protected override string GetTranslatedLayerName()
        {
            return Properties.LanguageResources.TUPath;
        }

        /// <summary>
        ///     Operation that gets the priority index for the pair GlobalInjectionType and GlobalInjectionMode.
        /// </summary>
        /// <returns>
        ///     System.Int32.
        /// </returns>
        protected override int GetPriorityIndex()
        {
            // Fixed priority of this layer, used for ordering among the injection type and mode
            // pairs.
            return 50;
        }

        /// <summary>
        ///     Operation that gets the valid injection modes list by injection type
        /// </summary>
        /// <returns>
        ///     Returns the valid alarm injection modes list by injection type
        /// </returns>
        protected override List<GlobalInjectionMode> GetValidAlarmModes()
        {
            // Alarms on this path can only be injected once; burst and rate are not offered.
            return new List<GlobalInjectionMode>(new[] { GlobalInjectionMode.Manual });
        }

        /// <summary>
        ///     Operation that gets the valid injection modes list by injection type
        /// </summary>
        /// <returns>
        ///     Returns the valid error injection modes list by injection type
        /// </returns>
        protected override List<GlobalInjectionMode> GetValidErrorModes()
        {
            // Errors accept all three modes, including burst and rate.
            return new List<GlobalInjectionMode>(new[] { GlobalInjectionMode.Manual, GlobalInjectionMode.Rate });
        }

        /// <summary>
        ///     Operation that gets the valid list of injection type
        /// </summary>
        /// <returns>
        ///     Returns the valid injection types
        /// </returns>
        protected override List<GlobalInjectionType> GetValidTypes()
        {
            // This layer exposes both alarm injection and error injection.
            return new List<GlobalInjectionType>(new[] { GlobalInjectionType.Alarm, GlobalInjectionType.Error });
        }

        #endregion
    }
}
