namespace Ralsanex.CalvaVel.App.Pages;

public enum PageOrientation
{
    Portrait,
    Landscape
}
