/*
 * A delegate type taking a sender and C1FlexGrid BeforeMouseDownEventArgs and returning void.
 */
namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    public delegate void
        BeforeMouseDownStartedEventHandler(object sender, C1.Win.C1FlexGrid.BeforeMouseDownEventArgs e);
}
