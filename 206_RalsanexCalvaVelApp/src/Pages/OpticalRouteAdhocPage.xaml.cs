/*
 * Builds, in code, a visual tree for a templated item: a 75-unit-high border holding a grid with a
 * circular indicator on the left and a content presenter on the right. The indicator's inner dot
 * is registered as "Check" in the border's name scope, so the border's Checked and Unchecked
 * visual states can set its opacity to 1 or 0.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace Ralsanex.CalvaVel.App.Pages
{
    public partial class OpticalRouteAdhocPage
    {
        private static object LoadDataTemplate()
        {
            // One colour is used for the ring's stroke and for the dot's fill and stroke, so
            // changing it restyles the whole indicator.
            var accentBrush = Color.FromArgb("#0069AA");

            var ring = new Ellipse
            {
                Stroke = new SolidColorBrush(accentBrush),
                WidthRequest = 16,
                HeightRequest = 16,
                StrokeThickness = 1,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Fill = Brush.White
            };

            var check = new Ellipse
            {
                StyleId = "Check",
                WidthRequest = 8,
                HeightRequest = 8,
                Fill = new SolidColorBrush(accentBrush),
                Stroke = new SolidColorBrush(accentBrush),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            // Aligned to the start on both axes with a 1-unit top margin, so the indicator stays
            // at the top-left instead of centring in the row.
            var indicator = new Grid
            {
                WidthRequest = 18,
                HeightRequest = 18,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 1, 0, 0)
            };
            Grid.SetColumn(indicator, 0);
            indicator.Children.Add(ring);
            indicator.Children.Add(check);

            var presenter = new ContentPresenter();
            Grid.SetColumn(presenter, 1);

            // The Auto column takes the indicator's width, and the star column gives the presenter
            // the rest.
            var content = new Grid
            {
                Margin = new Thickness(4),
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star)
                }
            };
            content.Children.Add(indicator);
            content.Children.Add(presenter);

            var border = new Border
            {
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 75,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0)
            };

            // A setter with a TargetName finds its element through the name scope, so without this
            // registration the "Check" setters have no target.
            var nameScope = new NameScope();
            NameScope.SetNameScope(border, nameScope);
            ((INameScope)nameScope).RegisterName("Check", check);

            // Stroke and background share one dynamic resource key, so the outline blends into the
            // fill and both follow resource changes at runtime.
            border.SetDynamicResource(Border.StrokeProperty, "PopupBackgroundColor");
            border.SetDynamicResource(VisualElement.BackgroundColorProperty, "PopupBackgroundColor");

            var checkedState = new VisualState { Name = "Checked" };
            checkedState.Setters.Add(new Setter
            {
                TargetName = "Check",
                Property = VisualElement.OpacityProperty,
                Value = 1d
            });

            var uncheckedState = new VisualState { Name = "Unchecked" };
            uncheckedState.Setters.Add(new Setter
            {
                TargetName = "Check",
                Property = VisualElement.OpacityProperty,
                Value = 0d
            });

            var checkedStates = new VisualStateGroup { Name = "CheckedStates" };
            checkedStates.States.Add(checkedState);
            checkedStates.States.Add(uncheckedState);

            // The state names must match those passed to VisualStateManager.GoToState, or the
            // dot's opacity never changes.
            VisualStateManager.SetVisualStateGroups(border, new VisualStateGroupList { checkedStates });

            border.Content = content;
            return border;
        }
    }
}
