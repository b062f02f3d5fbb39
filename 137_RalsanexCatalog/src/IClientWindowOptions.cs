using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Defines the options to use for a client window, like title, buttons, boxes, etc.
    /// </summary>
    public interface IClientWindowOptions
    {
        /// <summary>
        /// The title of the window.
        /// Use an XML string for better perfomances, use the Text member instead if you use I18n.
        /// </summary>
        String Title { get; set; }
        /// <summary>
        /// The subtitle of the window.
        /// Use an XML string for better perfomances, use the Text member instead if you use I18n.
        /// </summary>
        String Subtitle { get; set; }
        /// <summary>
        /// The window icon.
        /// </summary>
        Object Icon { get; set; }
        /// <summary>
        /// Visible buttons.
        /// </summary>
        WindowButtons Buttons { get; set; }
        /// <summary>
        /// Visible boxes.
        /// </summary>
        WindowBoxes Boxes { get; set; }
        /// <summary>
        /// Result associated with the accept (Buttons.OK) button.
        /// The default value is WindowResult.OK.
        /// </summary>
        WindowResult AcceptButton { get; set; }
        /// <summary>
        /// one of WindowStartupLocation value
        /// </summary>
        int WindowStartupLocation { get; set; }
        /// <summary>
        /// If Manual
        /// </summary>
        Object ManualStartupPoint { get; set; }
        /// <summary>
        /// one of WindowStartupState value
        /// </summary>
        int WindowStartupState { get; set; }
        /// <summary>
        /// Gets or sets a value that indicates whether a window will size itself to fit the height, 
        /// the width, or both the height and width of its content. 
        /// </summary>
        int SizeToContent { get; set; }
        /// <summary>
        /// Automatically resize the window if content size changes, if CanResize is false.
        /// </summary>
        Boolean AutoSize { get; set; }
        /// <summary>
        /// Whether or not the window can be resized.
        /// </summary>
        Boolean CanResize { get; set; }
        /// <summary>
        /// Whether or not the window can be minimized.
        /// </summary>
        Boolean CanMinimize { get; set; }
        /// <summary>
        /// Whether or not the window can be maximized.
        /// </summary>
        Boolean CanMaximize { get; set; }
        /// <summary>
        /// Default window width; 0 = auto; Minimum specific
        /// </summary>
        Double DefaultWidth { get; set; }
        /// <summary>
        /// Default window height; 0 = auto; Minimum specific
        /// </summary>
        Double DefaultHeight { get; set; }
        /// <summary>
        /// Window Minimum width
        /// </summary>
        Double MinWidth { get; set; }
        /// <summary>
        /// Window Minimum height
        /// </summary>
        Double MinHeight { get; set; }
        /// <summary>
        /// Optionnal WorkerTaskRunner corresponding to this window;
        /// It will be closed together with the window.
        /// </summary>
        WorkerTaskRunner WorkerTaskRunner { get; set; }
        /// <summary>
        /// Define if the window support keypad navigation;
        /// If set to false, even if the device support it, the window won't response to keypad event.
        /// </summary>
        Boolean SupportsKeypadNavigation { get; set; }
        /// <summary>
        /// Define if the window support virtual keyboard;
        /// If set to false, even if the device support it, the window won't response to qwerty sfnkeys.
        /// </summary>
        Boolean SupportsVirtualKeyboard { get; set; }
        /// <summary>
        /// Define if the window support accelerators. Must be TRUE to support esc key handling for cancel button. 
        /// </summary>
        Boolean SupportsAccelerators { get; set; }
        /// <summary>
        /// Define if the window support logical dirty state flag.
        /// If set to false, dirty state will be managed by hosted control
        /// </summary>
        Boolean ManagesDirtyState { get; set; }
        /// <summary>
        /// Define if the window is top most or not.
        /// </summary>
        Boolean TopMost { get; set; }
        /// <summary>
        /// The button index of the button to invoke when OnCancelButton method is called.
        /// </summary>
        Int32 CancelButtonIndex { get; }
        /// <summary>
        /// The button index of the button to invoke when OnAcceptButton method is called.
        /// </summary>
        Int32 AcceptButtonIndex { get; }
        /// <summary>
        /// Gets or sets a tag data corresponding to this window. 
        /// </summary>
        Object Tag { get; set; }
        
        /// <summary>
        /// Test if a button is visible.
        /// </summary>
        Boolean IsButtonVisible(Int32 buttonIndex);
        /// <summary>
        /// Gets a button caption.
        /// </summary>
        String GetButtonText(Int32 buttonIndex);
        /// <summary>
        /// Sets a button caption.
        /// Use an XML string for better perfomances, using I18n may slow down the displaying process.
        /// </summary>
        void SetButtonText(Int32 buttonIndex, String buttonText);
        /// <summary>
        /// An event handler which is raised after the Title property has changed.
        /// </summary>
        event EventHandler<ChangedEventArgs> TitleChanged;
        /// <summary>
        /// An event handler which is raised after the Subtitle property has changed.
        /// </summary>
        event EventHandler<ChangedEventArgs> SubtitleChanged;
    }
}
