#region

using System;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    ///   Define the ZoomInBoxLayoutParam class.
    /// </summary>
    public class ZoomInBoxLayoutParam : IZoomInBoxLayoutParam
    {
        /// <summary>
        ///   Initializes a new instance of the ZoomInBoxLayoutParam class.
        ///   Initialize this instance.
        /// </summary>
        /// 
        /// <param name="showViewAction"> The show View action. </param>
        /// 
        /// <exception cref="ArgumentNullException">
        ///   <paramref name="showViewAction" /> is a null reference.
        /// </exception>
        public ZoomInBoxLayoutParam(ShowViewAction showViewAction)
        {
            // A null action is rejected here, so ShowViewAction is never null after construction.
            Guard.ThrowIfParamNull(showViewAction, "showViewAction");

            ShowViewAction = showViewAction;
        }

        /// <summary>
        ///   Gets or sets the show view action.
        /// </summary>
        public ShowViewAction ShowViewAction { get; private set; }
    }
}
