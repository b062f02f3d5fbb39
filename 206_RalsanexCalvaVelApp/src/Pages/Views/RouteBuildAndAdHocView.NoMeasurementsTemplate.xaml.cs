/*
 * Supplies a DataTemplate that renders the localized no-measurements message as a centered label
 * with 40-unit top and bottom margins.
 */
using Ralsanex.CalvaVel.App.Resources;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class RouteBuildAndAdHocView : ContentView
{
    private static DataTemplate CreateNoMeasurementsTemplate()
    {
        // The factory lambda runs on each instantiation, so every use gets its own Label instead
        // of sharing one instance.
        return new DataTemplate(() => new Label
        {
            Text = Localization.LABEL_NO_MEASUREMENTS_FOUND,
            HorizontalTextAlignment = TextAlignment.Center,
            Margin = new Thickness(0, 40, 0, 40)
        });
    }
}
