using System.Drawing;
using Ralsanex.Kernos.AppModel;
using Ralsanex.Kernos.UI.WinForms.Properties;

namespace Ralsanex.Kernos.UI.WinForms
{
    public static class WindowIconExtensions
    {
        /// <summary>
        /// The message image of the icon: Success shares the Pass image and Busy the Information
        /// image; None has no image.
        /// </summary>
        public static Image GetImage(this WindowIcon icon)
        {
            switch (icon)
            {
                case WindowIcon.Information:
                case WindowIcon.Busy:
                    return PDResources.MsgInfo;
                case WindowIcon.Question:
                    return PDResources.MsgQuestion;
                case WindowIcon.Warning:
                    return PDResources.MsgWarning;
                case WindowIcon.Error:
                    return PDResources.MsgError;
                case WindowIcon.Pass:
                case WindowIcon.Success:
                    return PDResources.MsgPass;
                case WindowIcon.Fail:
                    return PDResources.MsgFail;
                default:
                    return null;
            }
        }
    }
}
