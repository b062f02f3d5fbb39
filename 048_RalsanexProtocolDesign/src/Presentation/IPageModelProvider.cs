/*
 * Declares a provider that looks up page models by PageModelID, and a page model form that
 * connects to and disconnects from an instrument of a class type.
 */
using System;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IPageModelProvider : IProtocolModelProviderProvider, IModelProvider
    {
        IPageModel GetPageModel(PageModelID pageModelId);
    }

    public interface IPageModel<TInstrumentType> : IPageModel, IDisposable where TInstrumentType : class
    {
        void Connect(TInstrumentType instrument);
        void Disconnect();
    }

}
