/*
 * Builds in code a control template for a radio button: a bordered row with a round indicator on
 * the left and the button's content on the right. A name scope on the root Border registers the
 * inner dot as "Check", so the visual-state setters can find it by that name. The dot shows only
 * in the Checked state, because each state sets its opacity.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace Ralsanex.CalvaVel.App.Pages
{
    public partial class OpticalTerminalPortDetailsPage : ContentPage
    {
        private sealed partial class RadioButtonTemplate
        {
            internal object LoadDataTemplate()
            {
                // Each channel is divided by 255 because Color takes floats from 0 to 1. Alpha 1
                // makes it opaque. The ring and the dot both use this color.
                var accentColor = new Color(0f, 105f / 255f, 170f / 255f, 1f);

                var border = new Border();
                var nameScope = new NameScope();
                // The scope is attached to the Border so that setters whose TargetName is "Check"
                // resolve inside this template instance. Without the registration below, the state
                // setters would have no element to change.
                NameScope.SetNameScope(border, nameScope);

                var check = new Ellipse();
                ((INameScope)nameScope).RegisterName("Check", check);
                // An existing StyleId is kept; only a null one is filled with the registered name.
                if (check.StyleId == null)
                {
                    check.StyleId = "Check";
                }

                // Dynamic resources follow changes to the resource at runtime. Because the stroke
                // and the background use the same key, the outline blends into the background.
                border.SetDynamicResource(Border.StrokeProperty, "PopupBackgroundColor");
                border.SetDynamicResource(VisualElement.BackgroundColorProperty, "PopupBackgroundColor");
                border.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
                border.SetValue(VisualElement.HeightRequestProperty, 75d);
                border.SetValue(Border.PaddingProperty, new Thickness(0));
                border.SetValue(View.MarginProperty, new Thickness(0));

                // The VisualStateManager switches among states by these names as the button's
                // checked value changes.
                var checkedStates = new VisualStateGroup();
                checkedStates.Name = "CheckedStates";

                var checkedState = new VisualState();
                checkedState.Name = "Checked";
                var checkedSetter = new Setter();
                checkedSetter.TargetName = "Check";
                checkedSetter.Property = VisualElement.OpacityProperty;
                // Checked sets the dot to full opacity, and Unchecked below sets it to 0. The ring
                // stays visible in both states.
                checkedSetter.Value = 1d;
                checkedState.Setters.Add(checkedSetter);
                checkedStates.States.Add(checkedState);

                var uncheckedState = new VisualState();
                uncheckedState.Name = "Unchecked";
                var uncheckedSetter = new Setter();
                uncheckedSetter.TargetName = "Check";
                uncheckedSetter.Property = VisualElement.OpacityProperty;
                uncheckedSetter.Value = 0d;
                uncheckedState.Setters.Add(uncheckedSetter);
                checkedStates.States.Add(uncheckedState);

                var visualStateGroups = new VisualStateGroupList();
                visualStateGroups.Add(checkedStates);
                border.SetValue(VisualStateManager.VisualStateGroupsProperty, visualStateGroups);

                var layoutGrid = new Grid();
                layoutGrid.SetValue(View.MarginProperty, new Thickness(4));
                // The Auto column takes the indicator's width, and the Star column gives the rest
                // of the row to the content.
                layoutGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star)));

                var indicatorGrid = new Grid();
                indicatorGrid.SetValue(VisualElement.WidthRequestProperty, 18d);
                indicatorGrid.SetValue(VisualElement.HeightRequestProperty, 18d);
                indicatorGrid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                indicatorGrid.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
                indicatorGrid.SetValue(Grid.ColumnProperty, 0);
                // With Start alignment and a top margin of 1, the indicator sits near the first
                // line of content instead of the vertical middle.
                indicatorGrid.SetValue(View.MarginProperty, new Thickness(0, 1, 0, 0));

                var outerCircle = new Ellipse();
                outerCircle.SetValue(Shape.StrokeProperty, new SolidColorBrush(accentColor));
                outerCircle.SetValue(VisualElement.WidthRequestProperty, 16d);
                outerCircle.SetValue(VisualElement.HeightRequestProperty, 16d);
                outerCircle.SetValue(Shape.StrokeThicknessProperty, 1d);
                outerCircle.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                outerCircle.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                // The white fill stays behind the ring even when the popup background color
                // changes.
                outerCircle.SetValue(Shape.FillProperty, Brush.White);
                indicatorGrid.Children.Add(outerCircle);

                // The 8 by 8 dot is centered in the 18 by 18 cell, leaving (18 − 8) / 2 = 5 on
                // each side. The 16 by 16 ring leaves 1 on each side.
                check.SetValue(VisualElement.WidthRequestProperty, 8d);
                check.SetValue(VisualElement.HeightRequestProperty, 8d);
                check.SetValue(Shape.StrokeProperty, new SolidColorBrush(accentColor));
                check.SetValue(Shape.FillProperty, new SolidColorBrush(accentColor));
                check.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                check.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                indicatorGrid.Children.Add(check);

                layoutGrid.Children.Add(indicatorGrid);

                // The presenter shows the radio button's own Content in the second column.
                var contentPresenter = new ContentPresenter();
                contentPresenter.SetValue(Grid.ColumnProperty, 1);
                layoutGrid.Children.Add(contentPresenter);

                border.SetValue(Border.ContentProperty, layoutGrid);
                return border;
            }
        }
    }
}
