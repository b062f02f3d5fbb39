/*
 * Event arguments carrying the autonaming separator item that a view selected.
 */
using System;
using Ralsanex.Catalog.Optical.Model.AutoNaming;

namespace Ralsanex.Catalog.Optical.Views.AutoNaming
{
    public class SeparatorEventArg  : EventArgs
    {
        public AutoNamingSeparatorItem Separator { get; set; }
    }
}
