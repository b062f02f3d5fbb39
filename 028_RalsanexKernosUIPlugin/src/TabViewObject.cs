/*
 * Bundles what a host needs to show a plug-in tab page: its ID, its tab information, the view
 * builder and the view ID. IPlugService returns these objects for the power-meter, preference and
 * threshold pages, and UpdatePowerMeterPreferencesTabPageData takes one back.
 */
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Kernos.UI.Plugin
{
    public class TabViewObject
    {
        #region ---- PRIVATE MEMBERS ----

        private ViewID pageViewID;
        private IViewBuilder viewBuilder;
        private string tabPageID;       
        private TabViewInfo tabViewInfo;
        #endregion
        
        #region ---- PROPERTIES ----
        public ViewID PageViewID
        {
            get { return pageViewID; }
            set { pageViewID = value; }
        }

        public IViewBuilder ViewBuilder
        {
            get { return viewBuilder; }
            set { viewBuilder = value; }
        }

        public TabViewInfo TabViewInfo
        {
            get { return tabViewInfo; }
            set { tabViewInfo = value; }
        }

        public string TabPageID
        {
            get { return tabPageID; }
            set { tabPageID = value; }
        }

        #endregion

        #region ---- CONSTRUCTOR/DESTRUCTOR ----
        /// <summary>
        /// All four values are stored as given with no null checks, and every property stays
        /// settable afterwards.
        /// </summary>
        public TabViewObject(string tabpageID, TabViewInfo tabinfo, IViewBuilder viewbuilder, ViewID viewID)
        {
            tabPageID = tabpageID;
            tabViewInfo = tabinfo;
            viewBuilder = viewbuilder;
            pageViewID = viewID;
        }
        #endregion
    }
}
