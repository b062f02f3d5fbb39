using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    /// <summary>
    /// A table cell with a label above a multi-line editor.
    /// </summary>
    public class ExtendedEditorCell : ViewCell
    {
        public ExtendedEditorCell()
        {
            var label = new Xamarin.Forms.Label();
            label.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Label), source: this));
            var input = new Editor();
            input.SetBinding(InputView.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
            input.SetBinding(Editor.PlaceholderProperty, new Binding(nameof(Placeholder), source: this));
            View = new StackLayout { Children = { label, input } };
        }

        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(ExtendedEditorCell), null);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ExtendedEditorCell), null, BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ExtendedEditorCell), null);

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }
    }
}
