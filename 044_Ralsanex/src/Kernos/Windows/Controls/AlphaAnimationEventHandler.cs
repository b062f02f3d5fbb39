namespace Ralsanex.Kernos.Windows.Controls
{
    public delegate void AlphaAnimationEventHandler(object sender, AlphaAnimationEventArgs e);
}
