using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Component interface for a reusable SharedUIItem (above the ApplicationFramework interface)
    /// Two upper level interfaces are used with this.
    /// 1. ISharedUIItemController - Used to control the ISharedUIItem
    /// 2. ISharedUIItemEvents - The events Which can be captured
    /// </summary>
    public interface ISharedUIItem : IApplicationViewContent, ISharedUIItemEvents, ISharedUIItemController, IDisposable
    {
        /// <summary>
        /// Initialize the ISharedUIItem
        /// </summary>
        void Initialize();

        /// <summary>
        /// Uninitialize the ISharedUIItem
        /// </summary>
        void UnInitialize();
    }
}
