/*
 * Defines a Xamarin.Forms Grid whose layout is declared in XAML markup for this partial class, and
 * whose constructor loads that markup so the view is built at creation time.
 */
using System.Diagnostics.CodeAnalysis;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Ralsanex.Opm.MobileApp.Views
{
    // These attributes silence analyzer rules CA1063 and CA1051 for the XAML initialization member
    // and the ThisMpcChannelView field. Targets are given both in the "~M:" documentation-ID form
    // and in the older "#" form, so analyzers that read either syntax match them.
    [SuppressMessage(
        "Design",
        "CA1063:Implement IDisposable Correctly",
        Justification = "This disposes after the visual is created",
        Scope = "member",
        Target = "~M:Ralsanex.Opm.MobileApp.Views.MpcChannelView.__InitComponentRuntime")]
    [SuppressMessage(
        "Microsoft.Design",
        "CA1063:ImplementIDisposableCorrectly",
        Justification = "This disposes after the visual is created",
        Scope = "member",
        Target = "Ralsanex.Opm.MobileApp.Views.MpcChannelView.#__InitComponentRuntime()")]
    [SuppressMessage(
        "Design",
    "CA1063:Implement IDisposable Correctly",
        Justification = "This disposes after the visual is created",
        Scope = "member",
        Target = "~M:Ralsanex.Opm.MobileApp.Views.MpcChannelView.__InitComponentRuntime")]
    [SuppressMessage(
        "Microsoft.Design",
        "CA1063:ImplementIDisposableCorrectly",
        Justification = "This disposes after the visual is created",
        Scope = "member",
        Target = "Ralsanex.Opm.MobileApp.Views.MpcChannelView.#__InitComponentRuntime()")]
    [SuppressMessage(
        "Design",
        "CA1063:Implement IDisposable Correctly",
        Justification = "This disposes after the visual is created",
        Scope = "member",
        Target = "~M:Ralsanex.Opm.MobileApp.Views.MpcChannelView.__InitComponentRuntime")]
    [SuppressMessage(
        "Design",
        "CA1051:Do not declare visible instance fields",
        Justification = "This is the standard Xamarin.Forms format for referencing controls.",
        Scope = "member",
        Target = "Ralsanex.Opm.MobileApp.Views.MpcChannelView.#ThisMpcChannelView")]
    public partial class MpcChannelView : Grid
    {
        #region Constructors
        // InitializeComponent loads the XAML for this view and adds its children to the Grid.
        // Without this call the view would stay an empty Grid.
        public MpcChannelView() => InitializeComponent();
        #endregion
    }
}
