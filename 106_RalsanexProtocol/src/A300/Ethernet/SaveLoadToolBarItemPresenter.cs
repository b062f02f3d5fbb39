/*
 * Shows a toolbar button that opens the shared Save/Load popup for this application. When
 * notifications are registered, the presenter rewires the layout parameter's save/load action to
 * its own model provider. It also greys out the button whenever test injection reports a running
 * test. On a click it gives the action a factory for the popup and runs it. The nested creator
 * builds that popup through the view-builder factory, using a deck workspace in a "Popup" context.
 */
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.SaveAndLoad.UI;
    using Ralsanex.Protocol.Ethernet.Framework;
    using System;
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Existing design complies to layering scheme.")]
    public sealed class SaveLoadToolBarItemPresenter : SharedUIToolBarItemApplicationViewPresenter
    {
        /// <summary>
        /// Supplies the SaveAndLoadAction used both at registration and on click. The action is
        /// read from here each time, not cached.
        /// </summary>
        private readonly ISaveAndLoadLayoutParam m_param;
        private readonly ISaveLoadToolBarItemModelProvider m_modelProvider;

        private readonly IProtocolViewBuilderFactory m_viewBuilderFactory;

        /// <summary>
        /// Initializes a new instance of the SaveLoadToolBarItemPresenter class.
        /// </summary>
        public SaveLoadToolBarItemPresenter(IToolBarItemView view, IInvokable invokable, ISaveLoadToolBarItemModelProvider modelProvider, IProtocolViewBuilderFactory viewBuilderFactory, ISaveAndLoadLayoutParam param)
            : base(view, invokable)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(viewBuilderFactory, "viewBuilderFactory");
            Guard.ThrowIfParamNull(param, "param");

            m_modelProvider = modelProvider;
            m_viewBuilderFactory = viewBuilderFactory;
            m_param = param;
        }

        protected override void OnSharedUIToolBarItemConnectView()
        {
            View.Icon = Properties.Resources.SaveAndLoad24x24;
            // The CRLF puts the save and load labels on two lines of the button text.
            View.DisplayText = string.Concat(LanguageSaveAndLoad.SaveAndLoad_SaveButton, "\r\n", LanguageSaveAndLoad.SaveAndLoad_LoadButton);
        }

        protected override void OnSharedUIToolBarItemDisconnectView()
        {
        }

        protected override void OnRegisterBaseObjectForNotification()
        {
            var saveLoadAction = m_param.SaveAndLoadAction;
            Guard.ThrowIfParamNull(saveLoadAction, "action");

            // The action is disconnected before it is connected, so registering again does not
            // leave it tied to an earlier model provider.
            saveLoadAction.DisconnectModels();
            saveLoadAction.ConnectModels(m_modelProvider);
            RegisterBaseObjectForNotification(m_modelProvider.TestInjectionModel, UpdateView);
        }

        private void UpdateView(IBaseObject baseObject)
        {
            var testInjectionObject = baseObject as ITestInjection;
            Guard.ThrowIfParamNull(testInjectionObject, "testInjection");
            // The button is disabled for as long as test injection is running and enabled again
            // when it stops.
            View.Enabled = !testInjectionObject.RunningStatus;
        }

        protected override void OnToolBarItemClick(object sender, EventArgs args)
        {
            var saveLoadAction = m_param.SaveAndLoadAction;
            Guard.ThrowIfParamNull(saveLoadAction, "action");

            // A fresh lambda is assigned on every click; the popup is only built if the action
            // calls it, and each call makes a new creator.
            saveLoadAction.CreateSaveAndLoadPopup = () => new SaveAndLoadPopupCreator(m_viewBuilderFactory, m_modelProvider).CreateForm();
            saveLoadAction.Execute();
        }

        /// <summary>
        /// Builds the Save/Load popup. It is both the form creator passed to the builder and the
        /// caller that asks the builder for the form.
        /// </summary>
        private sealed class SaveAndLoadPopupCreator : IApplicationWorkspaceFormCreator<SaveAndLoadPopup>
        {
            private readonly IProtocolViewBuilderFactory m_viewBuilderFactory;
            private readonly IPageModelProvider m_pageModelProvider;

            public SaveAndLoadPopupCreator(IProtocolViewBuilderFactory viewBuilderFactory, IPageModelProvider pageModelProvider)
            {
                Guard.ThrowIfParamNull(pageModelProvider, "pageModelProvider");
                Guard.ThrowIfParamNull(viewBuilderFactory, "viewBuilderFactory");

                m_viewBuilderFactory = viewBuilderFactory;
                m_pageModelProvider = pageModelProvider;
            }

            public SaveAndLoadPopup CreateWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
            {
                // Repeats the constructor guard on the same readonly field.
                Guard.ThrowIfParamNull(m_pageModelProvider, "m_pageModelProvider");

                return new SaveAndLoadPopup(workContext, workspaceBuilder, m_pageModelProvider);
            }

            public SaveAndLoadPopup CreateForm()
            {
                // A deck workspace with the "Popup" view context hosts the form.
                DeckWorkspaceBuilder deckBuilder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")));
                IApplicationFormBuilder<SaveAndLoadPopup> builder = m_viewBuilderFactory.CreateApplicationWorkspaceFormBuilder(
                    deckBuilder,
                    this);
                return builder.CreateForm();
            }
        }
    }
}
