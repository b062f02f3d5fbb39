/*
 * It has three read-write properties and a change event, but the interface cannot make setters
 * raise that event.
 */
using System;

namespace Ralsanex.FastReporter.HostApplication
{
    interface IGraphicSetting
    {
        String WebUrl { get; set; }
        bool OpenWenInNewBrowser { get; set; }
        bool DisplayWebInGraphic { get; set; }
        event EventHandler WebGraphicSettingChanged;
    }
}
