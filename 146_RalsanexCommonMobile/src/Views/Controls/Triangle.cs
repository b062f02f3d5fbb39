using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Controls
{
    /// <summary>
    /// A small triangle pointing in the given direction, filled with its background colour.
    /// </summary>
    public class Triangle : View
    {
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(TriangleOrientation), typeof(Triangle), TriangleOrientation.Up);

        public TriangleOrientation Orientation
        {
            get => (TriangleOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }
    }

    public enum TriangleOrientation
    {
        Up,
        Down,
        Left,
        Right
    }
}
