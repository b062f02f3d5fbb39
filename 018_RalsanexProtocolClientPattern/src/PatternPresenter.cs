/*
 * Abstract presenter that binds a pattern view's pattern list, invert toggle and hexadecimal user
 * pattern value to a pattern configuration model. OnRegisterViewItemPresenter creates and
 * registers the item presenters. OnApplicationConnectModels subscribes to the configuration ID,
 * and each received model is pushed into the presenters. Edits made in the view are written to
 * ModelProvider.PatternConfigurationOperation. Subclasses extend the class through three hooks:
 * extra presenters, extra model subscriptions and extra handling of a received configuration.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public abstract class PatternPresenter<TModel, TModelProvider> : DbModelApplicationViewPresenter
        where TModel : IDbPatternConfigurationCoupled
        where TModelProvider : IDbPatternConfigurationCoupledCtrl
    {
        /// <summary>
        /// These fields are assigned in OnRegisterViewItemPresenter. The receive handler
        /// dereferences them, so registration must happen before any configuration arrives.
        /// </summary>
        private IDbDataValidListViewItemPresenter<PatternID> m_patternListPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_invertBoolPresenter;
        private IDbDataUintTextViewItemPresenter m_userPatternValueTextPresenter;

        protected PatternPresenter(IPatternView view,
            IPatternConfigurationModelProvider<TModelProvider> modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both arguments are checked here, even though the view is also passed to the base
            // constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;
        }

        protected IPatternConfigurationModelProvider<TModelProvider> ModelProvider { get; private set; }
        protected IPatternView View { get; private set; }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The selectable pattern IDs come from the reference list of
            // ValidListReferencePatternID, not from the received model.
            m_patternListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.PatternList,
                new ValidListReferencePatternID().ReferenceList, OnPatternListViewItemSelectionChanged);

            // The hook runs before the base registrations below, so any presenter a subclass
            // registers here is registered ahead of the three base presenters.
            RegisterDirectionSpecificViewItemPresenters();

            m_invertBoolPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.Invert, new PatternInvertedValueTranslator(), OnInvertViewItemChanged);

            // The user pattern value is shown and edited as hexadecimal with the Hexadecimal4x2
            // mask and a hexadecimal text input manager.
            m_userPatternValueTextPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(View.UserPatternValue,
                OnUserPatternViewItemChanged,
                new ValueTranslatorHexadecimal(MaskStrings.Hexadecimal4x2),
                LanguageResources.UserPatternValueCaption,
                InputManagerCreatorHelper.CreateHexadecimalTextInputManager);

            RegisterViewItemPresenter(m_patternListPresenter);
            RegisterViewItemPresenter(m_invertBoolPresenter);
            RegisterViewItemPresenter(m_userPatternValueTextPresenter);
        }

        protected virtual void RegisterDirectionSpecificViewItemPresenters()
        {
        }

        protected sealed override void OnApplicationConnectView()
        {
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The base subscription is added before the subclass hook, so it comes first in the
            // distribution order. Instant delivery hands over each update as it occurs.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternConfigurationID).To(OnPatternConfigurationReceivedHandler).At(DeliveryRate.Instant));
            OnPatternApplicationConnectModels();
        }

        private void OnPatternConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // A null model is stopped by the guard with an ApplicationException.
            var patternConfigurationRxSetup = (TModel)dataModel;
            Guard.ThrowIfTrue(patternConfigurationRxSetup == null, new ApplicationException("dataModel must be of type IDbPatternConfigurationRx"));

            m_invertBoolPresenter.SetDbData(patternConfigurationRxSetup.InvertedPatternStatus);
            m_patternListPresenter.SetDbData(patternConfigurationRxSetup.Pattern);
            m_userPatternValueTextPresenter.SetDbData(patternConfigurationRxSetup.CurrentUserPatternValue);
            // The subclass hook sees the model only after the three base presenters have been
            // updated.
            OnDirectionSpecificPatternConfigurationReceivedHandler(patternConfigurationRxSetup);
        }

        /// <summary>
        /// The selected pattern goes straight to the operation controller; any skipping of
        /// unchanged values is left to that controller.
        /// </summary>
        private void OnPatternListViewItemSelectionChanged(PatternID args)
        {
            var model = ModelProvider.PatternConfigurationOperation;
            model.Pattern = args;
        }

        private void OnInvertViewItemChanged(bool args)
        {
            var model = ModelProvider.PatternConfigurationOperation;
            model.InvertedPatternStatus = args;
        }

        private void OnUserPatternViewItemChanged(uint args)
        {
            var model = ModelProvider.PatternConfigurationOperation;
            model.CurrentUserPatternValue = args;
        }

        protected virtual void OnDirectionSpecificPatternConfigurationReceivedHandler(TModel patternConfigurationRxSetup)
        {
        }

        protected virtual void OnPatternApplicationConnectModels()
        {
        }
    }
}
