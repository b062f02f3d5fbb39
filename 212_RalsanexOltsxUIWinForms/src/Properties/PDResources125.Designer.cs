// Properties resource class of the OLTS controls, in the form the StronglyTypedResourceBuilder writes:
// the file was not in the tree; its entries are the ones the controls read (see PDResources125.resx).
namespace Ralsanex.Oltsx.UI.WinForms.Properties {
    internal class PDResources125 {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal PDResources125() {
        }
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Oltsx.UI.WinForms.Properties.PDResources125", typeof(PDResources125).Assembly);
                }
                return resourceMan;
            }
        }
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        internal static System.Drawing.Bitmap BaseSourceMeter {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BaseSourceMeter", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap BlackConnector {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("BlackConnector", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap ConBlackToYellow {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ConBlackToYellow", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap ConRedToYellow {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ConRedToYellow", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap ConYellowToBlack {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ConYellowToBlack", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap ConYellowToRed {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ConYellowToRed", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Connector {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Connector", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap CurveToLeft {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CurveToLeft", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap CurveToRight {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("CurveToRight", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Downstream {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Downstream", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap DownstreamDisabled {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DownstreamDisabled", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap DuplexCurveToLeft {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DuplexCurveToLeft", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap DuplexCurveToRight {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DuplexCurveToRight", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Fail16 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Fail16", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Fail24 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Fail24", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap FiberSection {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("FiberSection", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap GrayFiberSection {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GrayFiberSection", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap GrayFiberVerticalLeft {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GrayFiberVerticalLeft", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap GrayFiberVerticalRight {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("GrayFiberVerticalRight", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Info24 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Info24", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap InfoBack24 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("InfoBack24", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Pass16 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Pass16", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Pass24 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Pass24", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap PositionA {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PositionA", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap PositionB {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PositionB", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap RedConnector {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("RedConnector", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Source {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Source", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Splice {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Splice", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap Upstream {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Upstream", resourceCulture))); }
        }
        internal static System.Drawing.Bitmap UpstreamDisabled {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("UpstreamDisabled", resourceCulture))); }
        }
    }
}
