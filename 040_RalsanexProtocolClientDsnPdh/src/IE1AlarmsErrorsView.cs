/*
 * Page view holding an E1 title text item and the E1 alarms and E1 errors subviews.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IE1AlarmsErrorsView : IApplicationViewContent
    {
        #region Properties - Public

        ITextViewItem E1Title { get; }

        IE1AlarmsView E1AlarmsView { get; }

        IE1ErrorsView E1ErrorsView { get; }

        #endregion
    }
}
