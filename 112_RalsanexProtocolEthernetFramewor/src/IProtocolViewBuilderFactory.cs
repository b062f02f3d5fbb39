/*
 * Factory for protocol page builders and application workspace form builders.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IProtocolViewBuilderFactory : IApplicationViewBuilderFactory
    {
        /// <summary>
        /// The new() constraint lets the builder create a TPage itself; each overload takes the
        /// page model provider, a zone activation manager and a zone priority.
        /// </summary>
        IProtocolPageBuilder CreateProtocolPageBuilder<TPage>(ViewID viewID, IPageModelProvider pageModelProvider, IZoneActivationManager zoneActivationManager, int zonePriority) 
            where TPage : ProtocolPage, new();

        /// <summary>
        /// Same as the shorter overload, plus a keepAlive flag.
        /// </summary>
        IProtocolPageBuilder CreateProtocolPageBuilder<TPage>(ViewID viewID, bool keepAlive, IPageModelProvider pageModelProvider, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : ProtocolPage, new();

        /// <summary>
        /// Adds a viewTag object on top of the keepAlive overload.
        /// </summary>
        IProtocolPageBuilder CreateProtocolPageBuilder<TPage>(ViewID viewID, bool keepAlive, object viewTag, IPageModelProvider pageModelProvider, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : ProtocolPage, new();
        
        /// <summary>
        /// TForm must be a reference type that implements IApplicationWorkspaceForm; the creator
        /// passed in supplies the form instance.
        /// </summary>
        IApplicationFormBuilder<TForm> CreateApplicationWorkspaceFormBuilder <TForm>(WorkspaceBuilder workspaceBuilder, IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator)
               where TForm : class, IApplicationWorkspaceForm;
    }
}
