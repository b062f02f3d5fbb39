namespace Ralsanex.Kernos.Windows.Controls
{
    public delegate void ColorMorphingAnimationEventHandler(object sender, ColorMorphingAnimationEventArgs e);
}
