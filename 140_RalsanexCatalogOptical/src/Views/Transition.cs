namespace Ralsanex.Catalog.Optical.Views
{
    /// <summary>
    /// An enumeration defining transitions effects for a given view.
    /// </summary>
    public enum Transition
    {
        None,
        LeftToRight,
        RightToLeft,
        BackToBeginning,
        FadeInOut
    }
}
