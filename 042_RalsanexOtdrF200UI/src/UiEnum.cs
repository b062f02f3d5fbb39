using System;
using Ralsanex.Kernos.UI;
using Ralsanex.Otdr.Configuration;
using Ralsanex.Otdr.F200.UI.Configuration;
using System.Windows.Forms;

namespace Ralsanex.Otdr.F200.UI {
    /// <summary>
    /// The application graphical modes
    /// </summary>
    public enum GraphicMode {
        Select = 0,
        Zoom = 1,
        Pan = 2,
        ZoomIn = 3,
        ZoomOut = 4
    }

    /// <summary>
    /// The application view containing the graphic.
    /// </summary>
    public enum ApplicationView {
        /// <summary>
        /// For the moment, no trace available.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Main trace shown.
        /// </summary>
        Main = 1,
        /// <summary>
        /// Reference traces shown.
        /// </summary>
        Reference = 2,
        /// <summary>
        /// Bidir trace shown.
        /// </summary>
        Bidirectional = 3,
        /// <summary>
        /// Trace A->B, in unidirectional direction, shown.
        /// </summary>
        UnidirectionalA = 4,
        /// <summary>
        /// Trace B->A, in unidirectional direction, shown.
        /// </summary>
        UnidirectionalB = 5
    }

    /// <summary>
    /// Defines the permission by fonctions for a trace.
    /// </summary>
    [Flags]
    public enum OtdrTracePermission {
        /// <summary>
        /// None and Nothing are distinct values; Nothing is a bit of its own, not the empty set.
        /// </summary>
        None = 0,
        Nothing = 0x00001,
        Analyze = 0x00002,
        EditEvent = 0x00004,
        InsertEvent = 0x00008,
        DeleteEvent = 0x00010,
        /// <summary>
        /// The IOR, helix and Rbs bits are checked together to decide whether the fibre
        /// characteristics can be replaced as a whole.
        /// </summary>
        ChangeIor = 0x00020,
        ChangeHelix = 0x00040,
        ChangeRbs = 0x00080,
        Documentation = 0x00100,
        SpanManagement = 0x00200,
        BidirectionalManagement = 0x00400,
        TemplateManagement = 0x00800,
        Save = 0x01000,
        Macrobend = 0x02000,
        Update = 0x04000
    }
}
