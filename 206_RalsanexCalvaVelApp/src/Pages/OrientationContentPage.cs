/*
 * Tracks the page's last allocated size and raises OnOrientationChanged when a new allocation
 * changes the width, reporting Portrait when width is less than height and Landscape otherwise.
 * The first allocation, while the stored width is still -1, only records the size.
 */
namespace Ralsanex.CalvaVel.App.Pages;

public class OrientationContentPage : ContentPage
{
    double _width;
    double _height;

    /// <summary>
    /// Starts with an empty handler so the Invoke call below has a target even when nobody has
    /// subscribed.
    /// </summary>
    public event EventHandler<PageOrientationEventArgs> OnOrientationChanged = (_, _) => { };

    public OrientationContentPage()
    {
        Init();
    }

    void Init()
    {
        _width = Width;
        _height = Height;
    }

    protected override void OnSizeAllocated(double width,double height)
    {
        var oldWidth = _width;

        base.OnSizeAllocated(width, height);

        if (object.Equals(_width, width) && object.Equals(_height, height))
            return;

        if (_width != width || _height != height)
        {
            _width = width;
            _height = height;
        }

        // An old width of -1 means no earlier size was recorded, so this first allocation stores
        // the size without raising the event.
        if (object.Equals(oldWidth, -1d))
            return;

        // Only a width change raises the event: 400x800 followed by 800x400 reports Landscape
        // because 800 is not less than 400, while a change of height alone raises nothing.
        if (!object.Equals(width, oldWidth))
        {
            OnOrientationChanged.Invoke(this, new PageOrientationEventArgs(width < height ? PageOrientation.Portrait : PageOrientation.Landscape));
        }
    }
}

public class PageOrientationEventArgs : EventArgs
{
    public PageOrientation Orientation { get; }

    public PageOrientationEventArgs(PageOrientation orientation)
    {
        Orientation = orientation;
    }
}
