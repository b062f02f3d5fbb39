/*
 * Creates the form and page builders used by protocol applications, each given the work context
 * this factory was built with. The context is passed to the ApplicationViewBuilderFactory base and
 * is also kept in WorkContext, so every builder created here receives that same object.
 * CreateProtocolPageBuilder has three overloads, each forwarding to a ProtocolPageBuilder
 * constructor with the same trailing arguments. The second adds keepAlive and the third adds
 * keepAlive and a view tag; the first passes neither, leaving them to that constructor.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Application.ModelServices;


namespace Ralsanex.Protocol.Ethernet.Framework
{
	internal sealed class ProtocolViewBuilderFactory : ApplicationViewBuilderFactory, IProtocolViewBuilderFactory
	{
        /// <summary>
        /// Private setter, assigned once in the constructor and read by every create method below.
        /// </summary>
        private IWorkContext WorkContext { get; set; }

		public ProtocolViewBuilderFactory(IWorkContext workContext, IInvokable invokable) : base(workContext, invokable)
		{
    		WorkContext = workContext;
		}

        public IApplicationFormBuilder<TForm> CreateApplicationWorkspaceFormBuilder<TForm>(WorkspaceBuilder workspaceBuilder,
            IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator) where TForm : class, IApplicationWorkspaceForm
        {
            return new ApplicationWorkspaceFormBuilder<TForm>(WorkContext, workspaceBuilder, applicationWorkspaceFormCreator);
        }

        /// <summary>
        /// The new() constraint requires TPage to have a public parameterless constructor, so
        /// ProtocolPageBuilder&lt;TPage&gt; is able to create pages of that type.
        /// </summary>
        public IProtocolPageBuilder CreateProtocolPageBuilder<TPage>(ViewID viewID, IPageModelProvider pageModelProvider,
            IZoneActivationManager zoneActivationManager, int zonePriority) where TPage : ProtocolPage, new()
        {
            return new ProtocolPageBuilder<TPage>(WorkContext, viewID, pageModelProvider, zoneActivationManager, zonePriority);
        }

        public IProtocolPageBuilder CreateProtocolPageBuilder<TPage>(ViewID viewID, bool keepAlive,
            IPageModelProvider pageModelProvider, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : ProtocolPage, new()
        {
            return new ProtocolPageBuilder<TPage>(WorkContext, viewID, keepAlive, pageModelProvider, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// viewTag is passed through as a plain object, and nothing in this class reads it.
        /// </summary>
        public IProtocolPageBuilder CreateProtocolPageBuilder<TPage>(ViewID viewID, bool keepAlive, object viewTag,
            IPageModelProvider pageModelProvider, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : ProtocolPage, new()
        {
            return new ProtocolPageBuilder<TPage>(WorkContext, viewID, keepAlive, viewTag, pageModelProvider, zoneActivationManager, zonePriority);
        }
	}
}
