/*
 * Keeps the four graph markers (MarkerA, SubMarkerA, MarkerB, SubMarkerB) consistent with the
 * plug-in's measurement mode and lock settings, and passes marker positions to the open
 * measurements. SetMarkersState first activates the markers the current mode uses, then calls
 * LockUnlockMarkersForLoss, which works out four booleans from marker selection and
 * OtdrFileProcessing.OtdrPlugSettings and applies them in one SetMarkersSelected call. The
 * LockAll, LockBb and LockaA change handlers first copy the settings into the graph's
 * MoveMarkerMode flags through SetLockMode, then adjust selection directly.
 * UpdateMarkerPositionAndValueInMarkersTab limits how often a full update runs while a marker is
 * dragged, and each update goes through UpdateMarkerPositionForAllMeasurements, which converts
 * marker X values to meters.
 */
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Base;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Element.TabPages;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug.Classes;
using Ralsanex.FastReporter.OtdrPlug.Supporting_Classes;
using Ralsanex.FastReporter.OtdrPlug.UI.Elements;
using Ralsanex.FastReporter.OtdrPlug.UI.Elements.ContextPane;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.TabPages;
using Ralsanex.FastReporter.OtdrOlm.UI;
using Ralsanex.FastReporter.OtdrOlm.UI.Interfaces;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.DataInterface;
using Ralsanex.Kernos.UI.Framework.Enums;
using Ralsanex.Kernos.UI.Framework.Support;
using Ralsanex.Otdr.Windows.Forms.Graph;
using Ralsanex.Report.FoNet;
using Ralsanex.Report.FoNet.Support;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OtdrPlug.UI
{
    internal partial class OtdrSingleDirectionGraph : UserControl, IEditFeatures, IGraphFeatureService, IOtdrGraph, IGraph
    {
        /// <summary>
        /// Builds the four lock flags from each marker's Selected state and the plug-in settings,
        /// then applies them all at the end. The outer split is by mode: the first branch handles
        /// two-point mode, where none of Fourpt, ThreePtRefl or ThreePtMaxRefl is set, and the else
        /// branch handles the four-point and three-point modes. Branches overwrite only some flags,
        /// so any flag a branch does not assign keeps the start value computed at the top of the
        /// method.
        /// </summary>
        private void LockUnlockMarkersForLoss()
        {
            // The ternary yields LockAll when it is set and LockaA otherwise, so the expression
            // equals MarkerA.Selected || LockAll || LockaA. Example: MarkerA unselected, LockAll
            // off and LockaA on gives true.
            bool LockMarkerA = graph.Markers.MarkerA.Selected || (OtdrFileProcessing.OtdrPlugSettings.LockAll ? OtdrFileProcessing.OtdrPlugSettings.LockAll : OtdrFileProcessing.OtdrPlugSettings.LockaA);
            // This is the same derivation for the B side using LockBb. MarkerB starts locked when
            // it is selected, when LockAll is on or when LockBb is on.
            bool LockMarkerB = graph.Markers.MarkerB.Selected || (OtdrFileProcessing.OtdrPlugSettings.LockAll ? OtdrFileProcessing.OtdrPlugSettings.LockAll : OtdrFileProcessing.OtdrPlugSettings.LockBb);
            if (!(LockMarkerA) && !(LockMarkerB))
            {
                if (graph.Markers.MarkerA.Selected)
                {
                    LockMarkerA = true;
                }
                if (graph.Markers.MarkerB.Selected)
                {
                    LockMarkerB = true;
                }
            }
            // The sub-markers start from their own selection or the same settings, written here as
            // a plain OR. SubMarkerA follows LockaA and SubMarkerB follows LockBb, with LockAll
            // setting both.
            bool LockSubMarkerA = graph.Markers.SubMarkerA.Selected || OtdrFileProcessing.OtdrPlugSettings.LockAll || OtdrFileProcessing.OtdrPlugSettings.LockaA;
            bool LockSubMarkerB = graph.Markers.SubMarkerB.Selected || OtdrFileProcessing.OtdrPlugSettings.LockAll || OtdrFileProcessing.OtdrPlugSettings.LockBb;
            // When no marker is selected and no lock setting is on, MarkerA is picked so the mode
            // branches start from at least one locked marker. The branches below can still change
            // it.
            if (!(LockMarkerA) && !(LockMarkerB) && !(LockSubMarkerA) && !(LockSubMarkerB))
            {
                LockMarkerA = true;
            }

            // Two-point mode. In this mode SetMarkersState leaves only MarkerA and MarkerB active.
            if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl))
            {
                // When MarkerB is not selected, the result is reset to MarkerA alone, with MarkerB
                // and SubMarkerA cleared. SubMarkerB is settled by the cases that follow.
                if (!(graph.Markers.MarkerB.Selected))
                {
                    LockMarkerA = true;
                    LockMarkerB = false;
                    LockSubMarkerA = false;
                    // The mode test repeats the outer condition and holds here, so this case
                    // depends only on MarkerA and SubMarkerA both being selected. Both are then
                    // locked together, and SubMarkerB keeps its start value.
                    if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl) && graph.Markers.SubMarkerA.Selected && graph.Markers.MarkerA.Selected)
                    {
                        LockMarkerA = true;
                        LockSubMarkerA = true;
                    }
                    else if (graph.Markers.SubMarkerA.Selected && graph.Markers.MarkerA.Selected && !(graph.Markers.MarkerB.Selected) && graph.Markers.SubMarkerB.Selected)
                    {
                        LockSubMarkerB = true;
                    }
                    else
                    {
                        // In the remaining case SubMarkerB is cleared, even when LockBb or LockAll
                        // set it at the top.
                        LockSubMarkerB = false;
                    }
                }
                else
                {
                    // MarkerB is selected here, so LockMarkerB is already true from its start
                    // value. With both the A and B lock settings on, only MarkerA is reconsidered.
                    // The mode terms in the inner test hold in this branch, so MarkerA's own
                    // selection decides the result.
                    if (OtdrFileProcessing.OtdrPlugSettings.LockBb && OtdrFileProcessing.OtdrPlugSettings.LockaA)
                    {
                        if (OtdrFileProcessing.OtdrPlugSettings.LockBb && OtdrFileProcessing.OtdrPlugSettings.LockaA && !(OtdrFileProcessing.OtdrPlugSettings.Fourpt) &&
                            !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && graph.Markers.MarkerA.Selected)
                        {
                            LockMarkerA = true;
                        }
                        else
                        {
                            // Example: LockaA and LockBb on, MarkerA unselected. MarkerA drops out
                            // even though LockaA made its start value true.
                            LockMarkerA = false;
                        }

                    }
                    else
                    {
                        // This is reached when LockaA and LockBb are not both on. With LockaA on,
                        // the three cases below amount to LockAll, or MarkerA and SubMarkerA both
                        // selected. The SubMarkerB test only splits that second case. With LockaA
                        // off, every flag keeps its start value.
                        if (OtdrFileProcessing.OtdrPlugSettings.LockaA && graph.Markers.MarkerB.Selected)
                        {
                            if (OtdrFileProcessing.OtdrPlugSettings.LockaA && OtdrFileProcessing.OtdrPlugSettings.LockAll)
                            {
                                LockMarkerA = true;

                            }
                            else if (OtdrFileProcessing.OtdrPlugSettings.LockaA && graph.Markers.MarkerB.Selected && graph.Markers.MarkerA.Selected &&
                                graph.Markers.SubMarkerA.Selected && !(graph.Markers.SubMarkerB.Selected))
                            {
                                LockMarkerA = true;
                            }
                            else if (OtdrFileProcessing.OtdrPlugSettings.LockaA && graph.Markers.MarkerB.Selected && graph.Markers.MarkerA.Selected
                                && graph.Markers.SubMarkerA.Selected && graph.Markers.SubMarkerB.Selected)
                            {
                                LockMarkerA = true;
                            }
                            else
                            {
                                // Example: LockaA on, LockAll off, MarkerA selected and SubMarkerA
                                // unselected. No case matches, so MarkerA is released and MarkerB
                                // stays locked alone, apart from any sub-marker start values.
                                LockMarkerA = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // Four-point and three-point modes. This first branch covers LockaA on with
                // MarkerB selected. MarkerB is already true from its start value, and each case
                // below sets MarkerA and SubMarkerA to the same value, so the A pair is locked or
                // released as one.
                if (OtdrFileProcessing.OtdrPlugSettings.LockaA && graph.Markers.MarkerB.Selected)
                {
                    // LockAll takes precedence. Without it, the A pair stays locked only when
                    // MarkerA and MarkerB are both selected and either SubMarkerA is selected or
                    // LockBb is on together with Fourpt or ThreePtRefl. The later cases split
                    // these combinations further.
                    if (OtdrFileProcessing.OtdrPlugSettings.LockAll && OtdrFileProcessing.OtdrPlugSettings.LockaA)
                    {
                        LockMarkerA = true;
                        LockSubMarkerA = true;
                    }
                    else if (OtdrFileProcessing.OtdrPlugSettings.LockaA && graph.Markers.MarkerA.Selected && graph.Markers.MarkerB.Selected &&
                        graph.Markers.SubMarkerA.Selected && graph.Markers.SubMarkerB.Selected && !(OtdrFileProcessing.OtdrPlugSettings.LockAll))
                    {
                        LockMarkerA = true;
                        LockSubMarkerA = true;
                    }
                    else if (graph.Markers.MarkerA.Selected && graph.Markers.MarkerB.Selected && OtdrFileProcessing.OtdrPlugSettings.LockaA && OtdrFileProcessing.OtdrPlugSettings.LockBb &&
                        OtdrFileProcessing.OtdrPlugSettings.Fourpt)
                    {
                        LockMarkerA = true;
                        LockSubMarkerA = true;
                    }
                    else if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && OtdrFileProcessing.OtdrPlugSettings.LockaA && OtdrFileProcessing.OtdrPlugSettings.LockBb &&
                        OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl && graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerA.Selected && graph.Markers.MarkerB.Selected)
                    {
                        LockMarkerA = true;
                        LockSubMarkerA = true;
                    }
                    else if (graph.Markers.MarkerA.Selected && graph.Markers.MarkerB.Selected && OtdrFileProcessing.OtdrPlugSettings.LockBb && OtdrFileProcessing.OtdrPlugSettings.LockaA
                        && OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl && !(OtdrFileProcessing.OtdrPlugSettings.Fourpt))
                    {
                        LockMarkerA = true;
                        LockSubMarkerA = true;
                    }
                    else if (graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerA.Selected && graph.Markers.MarkerB.Selected && !(graph.Markers.SubMarkerB.Selected))
                    {
                        LockMarkerA = true;
                        LockSubMarkerA = true;
                    }
                    else
                    {
                        // Example: LockaA on, LockAll off, MarkerB selected, MarkerA unselected.
                        // No case matches, both A-side markers are released, and only the B side
                        // stays locked.
                        LockMarkerA = false;
                        LockSubMarkerA = false;
                    }
                }
                else
                {
                    // This mirrors the case above for the B side: LockBb on with MarkerA and
                    // SubMarkerA selected. LockAll, or all four markers selected, keeps MarkerB
                    // and SubMarkerB locked. Otherwise both are released, and the A-side flags
                    // keep their start values.
                    if (OtdrFileProcessing.OtdrPlugSettings.LockBb && graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerA.Selected)
                    {
                        if (OtdrFileProcessing.OtdrPlugSettings.LockAll && OtdrFileProcessing.OtdrPlugSettings.LockBb)
                        {
                            LockMarkerB = true;
                            LockSubMarkerB = true;
                        }
                        else if (OtdrFileProcessing.OtdrPlugSettings.LockBb && graph.Markers.MarkerA.Selected && graph.Markers.MarkerB.Selected && graph.Markers.SubMarkerA.Selected
                            && graph.Markers.SubMarkerB.Selected && !(OtdrFileProcessing.OtdrPlugSettings.LockAll))
                        {
                            LockMarkerB = true;
                            LockSubMarkerB = true;
                        }
                        else
                        {
                            LockMarkerB = false;
                            LockSubMarkerB = false;
                        }
                    }
                    else
                    {
                        // The previous test failed with LockBb on and SubMarkerA selected, so
                        // MarkerA is unselected here. If every marker except MarkerA is selected,
                        // the B pair is locked. Otherwise the lock falls to SubMarkerA and the B
                        // pair is released, while MarkerA keeps its start value.
                        if (OtdrFileProcessing.OtdrPlugSettings.LockBb && graph.Markers.SubMarkerA.Selected)
                        {
                            if (graph.Markers.SubMarkerA.Selected && !(graph.Markers.MarkerA.Selected) && graph.Markers.SubMarkerB.Selected
                                && graph.Markers.MarkerB.Selected && OtdrFileProcessing.OtdrPlugSettings.LockBb)
                            {
                                LockMarkerB = true;
                                LockSubMarkerB = true;
                            }
                            else
                            {
                                LockMarkerB = false;
                                LockSubMarkerA = true;
                                LockSubMarkerB = false;
                            }
                        }
                        else
                        {
                            // LockaA is on with SubMarkerB selected. MarkerB is unselected here,
                            // because the LockaA-and-MarkerB case above would otherwise have taken
                            // this path. In the three-point modes the lock moves to the A pair. In
                            // four-point mode SubMarkerB is the only marker left locked.
                            if (OtdrFileProcessing.OtdrPlugSettings.LockaA && graph.Markers.SubMarkerB.Selected)
                            {
                                if (OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl || OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl)
                                {
                                    LockMarkerA = true;
                                    LockSubMarkerA = true;
                                    LockMarkerB = false;
                                    LockSubMarkerB = false;
                                }
                                else
                                {
                                    LockMarkerA = false;
                                    LockSubMarkerA = false;
                                    LockMarkerB = false;
                                    LockSubMarkerB = true;
                                }

                            }
                            else
                            {
                                // Four-point mode with LockBb on and MarkerA selected. SubMarkerA
                                // is unselected here, because the earlier LockBb test on MarkerA
                                // and SubMarkerA failed. LockAll, or MarkerB and SubMarkerB both
                                // selected, locks the B pair. Otherwise the pair is released.
                                if (OtdrFileProcessing.OtdrPlugSettings.Fourpt && OtdrFileProcessing.OtdrPlugSettings.LockBb && graph.Markers.MarkerA.Selected)
                                {
                                    if (OtdrFileProcessing.OtdrPlugSettings.Fourpt && OtdrFileProcessing.OtdrPlugSettings.LockBb && OtdrFileProcessing.OtdrPlugSettings.LockAll)
                                    {
                                        LockMarkerB = true;
                                        LockSubMarkerB = true;
                                    }
                                    else if (OtdrFileProcessing.OtdrPlugSettings.LockBb && !(graph.Markers.SubMarkerA.Selected) && graph.Markers.MarkerA.Selected &&
                                        graph.Markers.MarkerB.Selected && graph.Markers.SubMarkerB.Selected)
                                    {
                                        LockMarkerB = true;
                                        LockSubMarkerB = true;
                                    }
                                    else
                                    {
                                        LockMarkerB = false;
                                        LockSubMarkerB = false;
                                    }
                                }
                                else
                                {
                                    // SubMarkerA selected together with MarkerB locks SubMarkerA
                                    // whether Fourpt is on or off. The two tests differ only in
                                    // that term, and the other flags keep their earlier values.
                                    if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && graph.Markers.SubMarkerA.Selected && graph.Markers.MarkerB.Selected)
                                    {
                                        LockSubMarkerA = true;
                                    }
                                    else
                                    {
                                        if (OtdrFileProcessing.OtdrPlugSettings.Fourpt && graph.Markers.SubMarkerA.Selected && graph.Markers.MarkerB.Selected)
                                        {
                                            LockSubMarkerA = true;
                                        }
                                        else
                                        {
                                            // Four-point mode with MarkerA and SubMarkerA selected
                                            // and MarkerB not. Both ThreePtRefl branches use the
                                            // same test. Because its other three terms already
                                            // hold, each branch reduces to SubMarkerB's own
                                            // selection.
                                            if (OtdrFileProcessing.OtdrPlugSettings.Fourpt && !(graph.Markers.MarkerB.Selected) && graph.Markers.SubMarkerA.Selected && graph.Markers.MarkerA.Selected)
                                            {
                                                if (OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl)
                                                {
                                                    if (graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerA.Selected && graph.Markers.SubMarkerB.Selected && !(graph.Markers.MarkerB.Selected))
                                                    {
                                                        LockSubMarkerB = true;
                                                    }
                                                    else
                                                    {
                                                        LockSubMarkerB = false;
                                                    }
                                                }
                                                else if (!(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl))
                                                {
                                                    if (graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerA.Selected && graph.Markers.SubMarkerB.Selected && !(graph.Markers.MarkerB.Selected))
                                                    {
                                                        LockSubMarkerB = true;
                                                    }
                                                    else
                                                    {
                                                        LockSubMarkerB = false;
                                                    }
                                                }
                                                else
                                                {
                                                    LockSubMarkerB = true;
                                                }
                                            }
                                            else
                                            {
                                                // Four-point mode with MarkerB selected, MarkerA
                                                // unselected and ThreePtRefl off. Of the four flags,
                                                // only SubMarkerA is decided in this block.
                                                if (OtdrFileProcessing.OtdrPlugSettings.Fourpt && graph.Markers.MarkerB.Selected && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl)
                                                        && !(graph.Markers.MarkerA.Selected))
                                                {
                                                    if (OtdrFileProcessing.OtdrPlugSettings.Fourpt && graph.Markers.MarkerB.Selected && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && !(graph.Markers.MarkerA.Selected)
                                                        && OtdrFileProcessing.OtdrPlugSettings.LockBb)
                                                    {
                                                        if (!(OtdrFileProcessing.OtdrPlugSettings.LockAll) && !(OtdrFileProcessing.OtdrPlugSettings.LockaA))
                                                        {
                                                            if (!(OtdrFileProcessing.OtdrPlugSettings.LockBb))
                                                            {
                                                                LockSubMarkerA = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // With LockBb on, having LockAll or LockaA on as
                                                            // well releases SubMarkerA.
                                                            LockSubMarkerA = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // LockBb is off here. When no lock setting is on,
                                                        // SubMarkerA is locked only if SubMarkerB is
                                                        // inactive and selected. The second case requires
                                                        // SubMarkerB to be unselected, because MarkerA is
                                                        // already known to be unselected.
                                                        if (!(OtdrFileProcessing.OtdrPlugSettings.LockAll) && !(OtdrFileProcessing.OtdrPlugSettings.LockBb) && !(OtdrFileProcessing.OtdrPlugSettings.LockaA))
                                                        {
                                                            if (!(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && OtdrFileProcessing.OtdrPlugSettings.Fourpt && graph.Markers.MarkerB.Selected && !(graph.Markers.MarkerA.Selected))
                                                            {
                                                                if (graph.Markers.SubMarkerB.Active)
                                                                {
                                                                    LockSubMarkerA = false;
                                                                }
                                                                else if (!(graph.Markers.MarkerA.Selected) && !(graph.Markers.SubMarkerB.Selected))
                                                                {
                                                                    LockSubMarkerA = false;
                                                                }
                                                                else
                                                                {
                                                                    LockSubMarkerA = true;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                LockSubMarkerA = false;
                                                            }

                                                        }
                                                        else
                                                        {
                                                            // With LockAll or LockaA on, SubMarkerA is locked.
                                                            LockSubMarkerA = true;
                                                        }
                                                    }


                                                }
                                                else
                                                {
                                                    // This mirrors the block above for four-point mode
                                                    // with MarkerA selected, MarkerB unselected and
                                                    // ThreePtRefl off. Only SubMarkerB is decided here.
                                                    if (OtdrFileProcessing.OtdrPlugSettings.Fourpt && graph.Markers.MarkerA.Selected && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && !(graph.Markers.MarkerB.Selected))
                                                    {
                                                        if (OtdrFileProcessing.OtdrPlugSettings.Fourpt && graph.Markers.MarkerA.Selected && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && !(graph.Markers.MarkerB.Selected) &&
                                                            OtdrFileProcessing.OtdrPlugSettings.LockaA)
                                                        {
                                                            if (!(OtdrFileProcessing.OtdrPlugSettings.LockAll) && !(OtdrFileProcessing.OtdrPlugSettings.LockBb))
                                                            {
                                                                if (!(OtdrFileProcessing.OtdrPlugSettings.LockaA))
                                                                {
                                                                    LockSubMarkerB = true;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // With LockaA on, having LockAll or LockBb on as
                                                                // well releases SubMarkerB.
                                                                LockSubMarkerB = false;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // LockaA is off here. When no lock setting is on and
                                                            // SubMarkerB is active, SubMarkerB is locked only if
                                                            // it is selected and SubMarkerA is not. If
                                                            // SubMarkerB is inactive, its start value stands.
                                                            if (!(OtdrFileProcessing.OtdrPlugSettings.LockAll) && !(OtdrFileProcessing.OtdrPlugSettings.LockBb) && !(OtdrFileProcessing.OtdrPlugSettings.LockaA))
                                                            {
                                                                if (!(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && OtdrFileProcessing.OtdrPlugSettings.Fourpt && graph.Markers.MarkerA.Selected && !(graph.Markers.MarkerB.Selected)
                                                                    && graph.Markers.SubMarkerB.Active)
                                                                {
                                                                    if (!(graph.Markers.SubMarkerA.Selected) && graph.Markers.MarkerA.Selected && !(graph.Markers.MarkerB.Selected) && graph.Markers.SubMarkerB.Selected)
                                                                    {
                                                                        LockSubMarkerB = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        LockSubMarkerB = false;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // With LockAll or LockBb on, SubMarkerB is locked.
                                                                LockSubMarkerB = true;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Three-point mode with no lock setting on; Fourpt
                                                        // is off and this is the multi-point branch. The
                                                        // cases below work as a table over the four
                                                        // selections, and the first match wins. Example:
                                                        // only MarkerA selected gives MarkerA alone.
                                                        if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && !(OtdrFileProcessing.OtdrPlugSettings.LockAll) && !(OtdrFileProcessing.OtdrPlugSettings.LockaA) && !(OtdrFileProcessing.OtdrPlugSettings.LockBb))
                                                        {
                                                            if (graph.Markers.MarkerA.Selected && !(graph.Markers.SubMarkerA.Selected) && !(graph.Markers.MarkerB.Selected) && !(graph.Markers.SubMarkerB.Selected))
                                                            {
                                                                LockMarkerA = true;
                                                                LockSubMarkerA = false;
                                                                LockMarkerB = false;
                                                                LockSubMarkerB = false;
                                                            }
                                                            else if (graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerA.Selected && graph.Markers.SubMarkerB.Selected && !(graph.Markers.MarkerB.Selected))
                                                            {
                                                                LockMarkerA = true;
                                                            }
                                                            else if (graph.Markers.SubMarkerA.Selected && graph.Markers.SubMarkerB.Selected && !(graph.Markers.MarkerA.Selected) && !(graph.Markers.MarkerB.Selected))
                                                            {
                                                                LockSubMarkerB = true;
                                                            }
                                                            else if (graph.Markers.MarkerA.Selected && graph.Markers.MarkerB.Selected && !(graph.Markers.SubMarkerA.Selected) && !(graph.Markers.SubMarkerB.Selected))
                                                            {
                                                                LockMarkerA = true;
                                                                LockSubMarkerA = false;
                                                                LockMarkerB = true;
                                                            }
                                                            else if (graph.Markers.MarkerA.Selected && !(graph.Markers.SubMarkerA.Selected) && !(graph.Markers.MarkerB.Selected) && graph.Markers.SubMarkerB.Selected)
                                                            {
                                                                LockMarkerA = true;
                                                                LockSubMarkerA = false;
                                                                LockSubMarkerB = true;

                                                            }
                                                            else if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl && OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl && graph.Markers.MarkerB.Selected)
                                                            {
                                                                if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl && OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl && graph.Markers.MarkerB.Selected && graph.Markers.SubMarkerB.Selected)
                                                                {
                                                                    LockMarkerB = true;
                                                                    LockSubMarkerB = true;
                                                                }
                                                                else
                                                                {
                                                                    LockMarkerA = false;
                                                                    LockSubMarkerA = false;
                                                                    LockMarkerB = true;
                                                                    LockSubMarkerB = false;
                                                                }
                                                            }
                                                            else if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl &&
                                                                OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl && graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerA.Selected
                                                                && !(graph.Markers.MarkerB.Selected) && !(graph.Markers.SubMarkerB.Selected))
                                                            {
                                                                LockMarkerA = true;
                                                                LockSubMarkerA = true;
                                                                LockMarkerB = false;
                                                                LockSubMarkerB = false;
                                                            }
                                                            else if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl &&
                                                                !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && !(graph.Markers.MarkerA.Selected) && !(graph.Markers.SubMarkerA.Selected)
                                                                && graph.Markers.MarkerB.Selected && !(graph.Markers.SubMarkerB.Selected))
                                                            {
                                                                LockMarkerA = false;
                                                                LockSubMarkerA = false;
                                                                LockMarkerB = true;
                                                                LockSubMarkerB = false;
                                                            }
                                                            else if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl) &&
                                                                OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl && !(graph.Markers.MarkerA.Selected) && !(graph.Markers.SubMarkerA.Selected)
                                                                && graph.Markers.MarkerB.Selected && !(graph.Markers.SubMarkerB.Selected))
                                                            {
                                                                LockMarkerA = false;
                                                                LockSubMarkerA = false;
                                                                LockMarkerB = true;
                                                                LockSubMarkerB = false;
                                                            }
                                                            else if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl) &&
                                                                OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl && !(graph.Markers.MarkerA.Selected) && !(graph.Markers.SubMarkerA.Selected)
                                                                && graph.Markers.MarkerB.Selected && graph.Markers.SubMarkerB.Selected)
                                                            {
                                                                LockMarkerA = false;
                                                                LockSubMarkerA = false;
                                                                LockMarkerB = true;
                                                                LockSubMarkerB = true;
                                                            }
                                                            else if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl &&
                                                                !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && !(graph.Markers.MarkerA.Selected) && !(graph.Markers.SubMarkerA.Selected)
                                                                && graph.Markers.MarkerB.Selected && graph.Markers.SubMarkerB.Selected)
                                                            {
                                                                LockMarkerA = false;
                                                                LockSubMarkerA = false;
                                                                LockMarkerB = true;
                                                                LockSubMarkerB = true;
                                                            }
                                                            else if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl &&
                                                                !(OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl) && graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerA.Selected
                                                                && !(graph.Markers.MarkerB.Selected) && !(graph.Markers.SubMarkerB.Selected))
                                                            {
                                                                LockMarkerA = true;
                                                                LockSubMarkerA = true;
                                                                LockMarkerB = false;
                                                                LockSubMarkerB = false;
                                                            }
                                                            else if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && !(OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl) &&
                                                                OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl && graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerA.Selected
                                                                && !(graph.Markers.MarkerB.Selected) && !(graph.Markers.SubMarkerB.Selected))
                                                            {
                                                                LockMarkerA = true;
                                                                LockSubMarkerA = true;
                                                                LockMarkerB = false;
                                                                LockSubMarkerB = false;
                                                            }
                                                            else
                                                            {

                                                                // Any other combination leaves SubMarkerA as the
                                                                // only locked marker. Example: both three-point
                                                                // settings on with only SubMarkerB selected matches
                                                                // none of the cases and ends here.
                                                                LockMarkerA = false;
                                                                LockSubMarkerA = true;
                                                                LockMarkerB = false;
                                                                LockSubMarkerB = false;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // This is reached with Fourpt on or some lock
                                                            // setting on. Only three-point mode with LockBb on
                                                            // is handled. In any other case, every flag keeps
                                                            // its value from the earlier steps.
                                                            if (!(OtdrFileProcessing.OtdrPlugSettings.Fourpt) && OtdrFileProcessing.OtdrPlugSettings.LockBb)
                                                            {
                                                                if (OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl || OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl)
                                                                {
                                                                    // The B pair is selected and LockAll is off. MarkerA
                                                                    // is added when it is selected without SubMarkerA.
                                                                    // Otherwise the result is the B pair alone.
                                                                    if (graph.Markers.MarkerB.Selected && graph.Markers.SubMarkerB.Selected && !(OtdrFileProcessing.OtdrPlugSettings.LockAll))
                                                                    {
                                                                        if (graph.Markers.MarkerB.Selected && graph.Markers.MarkerA.Selected && graph.Markers.SubMarkerB.Selected && !(graph.Markers.SubMarkerA.Selected))
                                                                        {
                                                                            LockMarkerA = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            LockMarkerA = false;
                                                                            LockSubMarkerA = false;
                                                                            LockMarkerB = true;
                                                                            LockSubMarkerB = true;
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Both main markers are selected without
                                                                        // sub-markers. MarkerB is locked, and MarkerA is
                                                                        // already locked from its selection.
                                                                        if (graph.Markers.MarkerB.Selected && graph.Markers.MarkerA.Selected && !(graph.Markers.SubMarkerA.Selected) && !(graph.Markers.SubMarkerB.Selected))
                                                                        {
                                                                            LockMarkerB = true;
                                                                        }
                                                                        else
                                                                        {
                                                                            // Only MarkerA and SubMarkerB are selected, and
                                                                            // SubMarkerB is locked alongside MarkerA.
                                                                            if (!(graph.Markers.SubMarkerA.Selected) && graph.Markers.MarkerA.Selected && !(graph.Markers.MarkerB.Selected) && graph.Markers.SubMarkerB.Selected)
                                                                            {
                                                                                LockSubMarkerB = true;
                                                                            }
                                                                            else
                                                                            {
                                                                                // With ThreePtMaxRefl on and only SubMarkerA
                                                                                // selected, SubMarkerA is locked. Any other
                                                                                // selection falls back to MarkerA alone.
                                                                                if (OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl && graph.Markers.SubMarkerA.Selected && !(graph.Markers.MarkerA.Selected) && !(graph.Markers.MarkerB.Selected) && !(graph.Markers.SubMarkerB.Selected))
                                                                                {
                                                                                    LockSubMarkerA = true;
                                                                                }
                                                                                else
                                                                                {
                                                                                    LockMarkerA = true;
                                                                                    LockSubMarkerA = false;
                                                                                    LockMarkerB = false;
                                                                                    LockSubMarkerB = false;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // All four results are applied in one call, in the order MarkerA, MarkerB, SubMarkerA,
            // SubMarkerB. The lock-change handlers below pass their arguments in the same order.
            graph.Markers.SetMarkersSelected(LockMarkerA, LockMarkerB, LockSubMarkerA, LockSubMarkerB);
        }

        /// <summary>
        /// Pushes marker positions to the measurements. Repeated calls during a mouse or keyboard
        /// drag are throttled: most calls do a light update that skips the summary tab, and only
        /// some do the full update that also rebuilds the markers tab groups. The counter and the
        /// last mouse position are fields, so they persist between calls and are shared by the
        /// mouse and keyboard paths.
        /// </summary>
        private void UpdateMarkerPositionAndValueInMarkersTab(bool updateMarkerTabPage)
        {
            // Only OTDR and BDR main measurements are handled. For any other type the call does
            // nothing.
            if (measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "OTDR" ||
                measurementManagement.MainMeasurement.TraceMeasurement.MeasurementType == "BDR")
            {
                // When the caller passes true, the throttling is skipped and the full update runs
                // at once.
                if (updateMarkerTabPage == false)
                {
                    // Mouse drag: a full update runs on every fourth call, or sooner when the
                    // pointer has moved far enough since the last full update.
                    if (isMarkerIsSelectedForDragging)
                    {
                        // The counter goes 0, 1, 2, 3. The call that finds it at 3 resets it and
                        // falls through to the full update.
                        if (counterForUpdatingMarkerGrid != 3)
                        {
                            counterForUpdatingMarkerGrid++;
                            // The test is true when the horizontal distance is at least 20 screen
                            // pixels, since Control.MousePosition is in screen coordinates.
                            // Example: last full update at X 100 and pointer now at 125 gives 120
                            // <= 125, so the counter resets and a full update runs.
                            if (mousePositionOnUpdateValuesInMarkersGrid.X - 20 >= Control.MousePosition.X ||
                            mousePositionOnUpdateValuesInMarkersGrid.X + 20 <= Control.MousePosition.X)
                            {
                                counterForUpdatingMarkerGrid = 0;

                            }
                            else
                            {
                                // A small move gives a light update of the measurements without
                                // the summary tab, and the method returns before the markers tab
                                // is rebuilt.
                                UpdateMarkerPositionForAllMeasurements(false);
                                return;
                            }

                        }
                        else
                        {
                            counterForUpdatingMarkerGrid = 0;
                        }

                        // The position is recorded only on calls that reach the full update, so
                        // the 20-pixel distance is measured from the last full update, not from
                        // the previous call.
                        mousePositionOnUpdateValuesInMarkersGrid = Control.MousePosition;
                    }

                    // Keyboard drag uses the same counter without the distance test. Starting from
                    // 0, three calls make light updates and the fourth resets and makes a full
                    // one. If the mouse path above has just reset the counter, this block then
                    // takes the light path.
                    if (isMarkerDraggingUsingKeyBoard)
                    {
                        if (counterForUpdatingMarkerGrid != 3)
                        {
                            counterForUpdatingMarkerGrid++;
                            UpdateMarkerPositionForAllMeasurements(false);
                            return;
                        }

                        counterForUpdatingMarkerGrid = 0;
                    }
                }

                // Full update: the main measurement also updates its summary tab.
                UpdateMarkerPositionForAllMeasurements(true);

                // The markers tab groups are rebuilt from the main trace measurement after the
                // positions are applied.
                OtdrMarkersTabPage.BuildMarkerGroups(measurementManagement.MainMeasurement.TraceMeasurement);
            }
        }

        /// <summary>
        /// Sends the current marker positions and change flags to each selected OTDR or BDR
        /// measurement. Only the one that matches the main measurement may update its summary tab,
        /// and only when the argument is true.
        /// </summary>
        private void UpdateMarkerPositionForAllMeasurements(bool updateMarkerSummaryTabPage)
        {
            // A single MarkerPositions object is built once and the same instance is passed to
            // every measurement in the loop.
            MarkerPositions markerPositions = new MarkerPositions();
            // Graph X values are in the application's distance unit and are converted to meters
            // before being stored.
            markerPositions.SubMarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(graph.Markers.SubMarkerA.XValue, ServiceRepository.ApplicationSetting.DistanceUnit);
            markerPositions.MarkerAPosition = OtdrBaseFileProcessing.TransformValueToMeters(graph.Markers.MarkerA.XValue, ServiceRepository.ApplicationSetting.DistanceUnit);
            markerPositions.MarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(graph.Markers.MarkerB.XValue, ServiceRepository.ApplicationSetting.DistanceUnit);
            markerPositions.SubMarkerBPosition = OtdrBaseFileProcessing.TransformValueToMeters(graph.Markers.SubMarkerB.XValue, ServiceRepository.ApplicationSetting.DistanceUnit);

            // The change flags are copied from fields of this class as they are.
            markerPositions.SubMarkerAChanged = subMarkerAChanged;
            markerPositions.MarkerAChanged = markerAChanged;
            markerPositions.MarkerBChanged = markerBChanged;
            markerPositions.SubMarkerBChanged = subMarkerBChanged;

            // Measurements of any other type are skipped, as are OTDR or BDR measurements that are
            // neither an OtdrMeasurement nor a BidirectionalMeasurement.
            foreach (IMeasurement measurement in OtdrBaseFileProcessing.SelectedMeasurements)
            {
                if (measurement.MeasurementType == "OTDR" || measurement.MeasurementType == "BDR")
                {
                    OtdrMeasurement otdrMeasurement = measurement as OtdrMeasurement;
                    if (otdrMeasurement != null)
                    {
                        // The main measurement is identified by matching both file name and
                        // MeasurementId. A different measurement from the same file therefore gets
                        // false.
                        if (measurementManagement.MainMeasurement.TraceMeasurement.TestFile.FileName == measurement.TestFile.FileName
                            && measurementManagement.MainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId == measurement.MeasurementWindowInfo.MeasurementId)
                        {
                            otdrMeasurement.UpdateMeasurementsForMarkers(markerPositions, updateMarkerSummaryTabPage);
                        }
                        else
                        {
                            // Every other measurement is updated without touching the summary tab.
                            otdrMeasurement.UpdateMeasurementsForMarkers(markerPositions, false);
                        }

                    }
                    else
                    {

                        BidirectionalMeasurement bidirectionalMeasurement = measurement as BidirectionalMeasurement;
                        if (bidirectionalMeasurement != null)
                        {
                            if (measurementManagement.MainMeasurement.TraceMeasurement.TestFile.FileName == measurement.TestFile.FileName
                                && measurementManagement.MainMeasurement.TraceMeasurement.MeasurementWindowInfo.MeasurementId == measurement.MeasurementWindowInfo.MeasurementId)
                            {
                                // Bidirectional measurements also receive the main measurement's
                                // trace direction.
                                bidirectionalMeasurement.UpdateMeasurementsForMarkers(markerPositions, measurementManagement.MainMeasurement.TraceDirection, updateMarkerSummaryTabPage);
                            }
                            else
                            {
                                bidirectionalMeasurement.UpdateMeasurementsForMarkers(markerPositions, measurementManagement.MainMeasurement.TraceDirection, false);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Activates the markers used by the current measurement mode, then recomputes the locks so
        /// they match the new active set.
        /// </summary>
        public void SetMarkersState()
        {
            // Four-point mode uses all four markers.
            if (OtdrFileProcessing.OtdrPlugSettings.Fourpt)
            {
                graph.Markers.MarkerA.Active = true;
                graph.Markers.SubMarkerA.Active = true;
                graph.Markers.MarkerB.Active = true;
                graph.Markers.SubMarkerB.Active = true;

            }
            else if (OtdrFileProcessing.OtdrPlugSettings.ThreePtRefl || OtdrFileProcessing.OtdrPlugSettings.ThreePtMaxRefl)
            {

                // Either three-point mode uses MarkerA, SubMarkerA and MarkerB, and deactivates
                // SubMarkerB.
                graph.Markers.MarkerA.Active = true;
                graph.Markers.SubMarkerA.Active = true;
                graph.Markers.MarkerB.Active = true;
                graph.Markers.SubMarkerB.Active = false;

            }
            else
            {

                // Two-point mode keeps only the main markers active.
                graph.Markers.MarkerA.Active = true;
                graph.Markers.SubMarkerA.Active = false;
                graph.Markers.MarkerB.Active = true;
                graph.Markers.SubMarkerB.Active = false;
            }

            // The lock flags are recomputed last, because several branches in
            // LockUnlockMarkersForLoss depend on marker state such as SubMarkerB.Active.
            LockUnlockMarkersForLoss();
        }

        /// <summary>
        /// Copies the settings into MoveMarkerMode, then selects all four markers. It does this
        /// both when LockAll is turned on and when it is turned off.
        /// </summary>
        internal void LockAllChanged()
        {
            SetLockMode();
            graph.Markers.SetMarkersSelected(true, true, true, true);
        }

        /// <summary>
        /// Copies the settings into MoveMarkerMode, then updates the B-side selection to match
        /// LockBb.
        /// </summary>
        internal void LockBbChanged()
        {
            SetLockMode();
            if (OtdrFileProcessing.OtdrPlugSettings.LockBb)
            {
                // Turning the B lock on keeps the A side as it is and selects MarkerB and
                // SubMarkerB.
                graph.Markers.SetMarkersSelected(graph.Markers.MarkerA.Selected, true, graph.Markers.SubMarkerA.Selected, true);
            }
            else
            {
                // Turning the B lock off while LockAll is on leaves the selection unchanged.
                if (!(OtdrFileProcessing.OtdrPlugSettings.LockAll))
                {
                    // The B pair is deselected only when an active A-side marker is selected. If
                    // only the B pair were selected, deselecting it would leave no active marker
                    // selected.
                    if ((graph.Markers.MarkerA.Active && graph.Markers.MarkerA.Selected) || (graph.Markers.SubMarkerA.Active && graph.Markers.SubMarkerA.Selected))
                    {
                        graph.Markers.SetMarkersSelected(graph.Markers.MarkerA.Selected, false, graph.Markers.SubMarkerA.Selected, false);
                    }
                }

            }
        }

        /// <summary>
        /// Mirrors LockBbChanged for the A side: it copies the settings, then selects or deselects
        /// MarkerA and SubMarkerA to match LockaA.
        /// </summary>
        internal void LockAaChanged()
        {
            SetLockMode();
            if (OtdrFileProcessing.OtdrPlugSettings.LockaA)
            {
                graph.Markers.SetMarkersSelected(true, graph.Markers.MarkerB.Selected, true, graph.Markers.SubMarkerB.Selected);
            }
            else
            {

                if (!(OtdrFileProcessing.OtdrPlugSettings.LockAll))
                {
                    // The A pair is deselected only when an active B-side marker is selected, so
                    // some active marker stays selected.
                    if ((graph.Markers.MarkerB.Active && graph.Markers.MarkerB.Selected) || (graph.Markers.SubMarkerB.Active && graph.Markers.SubMarkerB.Selected))
                    {
                        graph.Markers.SetMarkersSelected(false, graph.Markers.MarkerB.Selected, false, graph.Markers.SubMarkerB.Selected);
                    }
                }

            }
        }

        /// <summary>
        /// Rebuilds the graph's MoveMarkerMode flags from the three lock settings. Each setting
        /// sets or clears its own bit in turn, and the result is written back once at the end.
        /// </summary>
        private void SetLockMode()
        {
            // The method starts from the current mode, so any bits it does not handle are kept
            // unless all locks are off.
            LockMode lockModeTMP = graph.Markers.MoveMarkerMode;
            if (OtdrFileProcessing.OtdrPlugSettings.LockaA)
            {
                lockModeTMP |= LockMode.Aa;
                // Each enabled lock also clears the LockMode.None bits alongside setting its own
                // bit.
                lockModeTMP &= ~LockMode.None;
            }
            else
            {
                lockModeTMP &= ~LockMode.Aa;
            }

            if (OtdrFileProcessing.OtdrPlugSettings.LockBb)
            {
                lockModeTMP &= ~LockMode.None;
                lockModeTMP |= LockMode.Bb;
            }
            else
            {
                lockModeTMP &= ~(LockMode.Bb);
            }

            if (OtdrFileProcessing.OtdrPlugSettings.LockAll)
            {
                lockModeTMP &= ~LockMode.None;
                lockModeTMP |= LockMode.All;
            }
            else
            {
                lockModeTMP &= ~(LockMode.All);
            }

            // With every lock setting off, the mode is replaced by exactly LockMode.None, which
            // discards any other bits it carried.
            if (!(OtdrFileProcessing.OtdrPlugSettings.LockaA) && !(OtdrFileProcessing.OtdrPlugSettings.LockBb) && !(OtdrFileProcessing.OtdrPlugSettings.LockAll))
            {
                lockModeTMP = LockMode.None;
            }

            graph.Markers.MoveMarkerMode = lockModeTMP;
        }
    }
}
