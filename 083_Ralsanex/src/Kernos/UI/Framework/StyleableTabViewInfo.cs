/*
 * Adds a TabStyle to tab view info through a chain of constructors. The chain fills in defaults
 * (an empty title and description, priority order 0 and enabled true) and ends in the base
 * TabViewInfo constructor.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// An extension to TabViewInfo that also contains a TabStyle property.
    /// This class is used when the caller wants to control the look of a Tab Item. 
    /// </summary>
    public class StyleableTabViewInfo : TabViewInfo
    {

        public StyleableTabViewInfo()
            : this(string.Empty, string.Empty)
        { }
        public StyleableTabViewInfo(TabStyle tabStyle)
            : this(string.Empty, string.Empty, tabStyle)
        { }
        /// <summary>
        /// The literal 0 binds to the int priorityOrder overload, not the TabStyle one, because an
        /// exact int match wins overload resolution.
        /// </summary>
        public StyleableTabViewInfo(string title, string description)
            : this(title, description, 0)
        { }
        public StyleableTabViewInfo(string title, string description, TabStyle tabStyle)
            : this(title, description, 0, tabStyle)
        { }
        public StyleableTabViewInfo(string title, string description, int priorityOrder)
            : this(title, description, true, priorityOrder)
        { }
        public StyleableTabViewInfo(string title, string description, int priorityOrder, TabStyle tabStyle)
            : this(title, description, true, priorityOrder, tabStyle)
        { }
        /// <summary>
        /// This is the one chain end that never assigns TabStyle, so TabStyle stays as the base
        /// initialises it.
        /// </summary>
        public StyleableTabViewInfo(string title, string description, bool enabled, int priorityOrder)
            : base(title, description, enabled, priorityOrder)
        { }
        public StyleableTabViewInfo(string title, string description, bool enabled, int priorityOrder, TabStyle tabStyle)
            : base(title, description, enabled, priorityOrder)
        {
            this.TabStyle = tabStyle;
        }

        public override void CopyTo(out IViewInfo destination)
        {
            // Relies on the base CopyTo creating a StyleableTabViewInfo; any other destination
            // type makes the cast throw InvalidCastException.
            base.CopyTo(out destination);
            ((StyleableTabViewInfo)destination).TabStyle = this.TabStyle;
        }
    }
}
