/*
 * View with three fixed category slots. Each slot has a settable title string, a get-only list of
 * push-down button controls and a settable visibility flag.
 */
using System;

using System.Collections.Generic;




using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Kernos.UI.Framework;

using Ralsanex.Protocol.Application.UI;





namespace Ralsanex.Protocol.Application.Core

{
    public interface ITestApplicationSelectionView

        : IApplicationViewContent

    {

        String Category1String { set; }



        String Category2String { set; }



        String Category3String { set; }



        /// <summary>
        /// There is no setter, so callers work with the list instance the view returns rather than
        /// replacing it; the same holds for the other two button lists.
        /// </summary>
        List<ITestApplicationPushDownButtonViewControl> AvailableCategory1Buttons { get; }



        List<ITestApplicationPushDownButtonViewControl> AvailableCategory2Buttons { get; }



        List<ITestApplicationPushDownButtonViewControl> AvailableCategory3Buttons { get; }



        Boolean Category1Visible { set; }



        Boolean Category2Visible { set; }



        Boolean Category3Visible { set; }

    }

}
