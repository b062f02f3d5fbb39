/*
 * Shows two details tables, events and fiber sections, in a two-column grid with a tab button
 * beside them, and only one table is visible at a time. The constructor adds the tables and sets a
 * fixed first column as wide as a tab button plus two half-height rows. It then creates the
 * buttons and selects the initial tab. Each tab change goes through SelectEventsTab or
 * SelectFiberSectionsTab, which set table visibility and button state together and raise
 * TabSelected. While Dragging is on, hit points become horizontal RequestDrag events once movement
 * passes a tolerance, and Measure redraws the canvas only when the container size changes.
 */
using System;
using System.Drawing;
using Ralsanex.Renderer.EventArgs;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Otdr.Interfaces;
using Ralsanex.Renderer.Otdr.Properties;
using Ralsanex.Renderer.Otdr.EventArgs;

namespace Ralsanex.Renderer.Otdr.Layers.DetailTables
{
    public class SplitDetailsTableLayer : TableLayout
    {
        private DetailsTableLayer eventsDetailsTableLayer;
        private DetailsTableLayer fiberSectionsDetailsTableLayer;
        private SplitDetailsTableTabButtonLayer eventsTabButton;
        private SplitDetailsTableTabButtonLayer fiberSectionsTabButton;

        private bool dragging;
        private Point lastDragPoint = Point.Empty;
        /// <summary>
        /// True while movement since the anchor point has stayed under the drag tolerance.
        /// </summary>
        private bool dragToleranceWait;

        /// <summary>
        /// Carries the direction and the horizontal pixel delta between two consecutive hits.
        /// </summary>
        public event EventHandler<DragEventArgs> RequestDrag;
        public event EventHandler<EventArgs<SplitDetailsTableTabButtonLayer.ImageToDisplay>> TabSelected;

        public SplitDetailsTableLayer(IOtdrRenderer renderer, DetailsTableLayer eventsDetailsTableLayer, DetailsTableLayer fiberSectionsDetailsTableLayer, SplitDetailsTableTabButtonLayer.ImageToDisplay selectedTab) :
            base(renderer)
        {
            this.eventsDetailsTableLayer = eventsDetailsTableLayer;
            this.fiberSectionsDetailsTableLayer = fiberSectionsDetailsTableLayer;

            Layers.Add(eventsDetailsTableLayer);
            Layers.Add(fiberSectionsDetailsTableLayer);

            ColumnCount = 2;
            // The first column is the scaled width of a tab button, and the second column takes
            // the remaining space.
            ColumnStyles.Add(0, new TableLayoutColumnStyle(Layouts.LayoutParameters.LayoutSizeMode.Fixed, Renderer.ScaleX(SplitDetailsTableTabButtonLayer.SPLIT_DETAILS_TABLE_TAB_BUTTON_SIZE.Width)));
            ColumnStyles.Add(1, new TableLayoutColumnStyle(Layouts.LayoutParameters.LayoutSizeMode.Auto, 0));

            RowCount = 2;
            // Two equal rows, one for each tab button.
            RowStyles.Add(0, new TableLayoutRowStyle(Layouts.LayoutParameters.LayoutSizeMode.Percent, 50));
            RowStyles.Add(1, new TableLayoutRowStyle(Layouts.LayoutParameters.LayoutSizeMode.Percent, 50));

            CreateTabLayers();

            // TabSelected is raised here too, but no handler can be attached yet at this point.
            SelectTab(selectedTab);
        }

        public bool Dragging
        {
            get { return dragging; }
            set
            {
                // Any real change resets Dragged, the anchor point and the tolerance wait, so each
                // drag starts fresh. Setting the same value keeps the current state.
                if (value != dragging)
                {
                    dragging = value;
                    Dragged = false;
                    lastDragPoint = Point.Empty;
                    dragToleranceWait = false;
                }
            }
        }

        /// <summary>
        /// Set once movement has passed the tolerance, and stays set until Dragging changes.
        /// </summary>
        public bool Dragged { get; private set; }

        /// <summary>
        /// (-1, -1) never equals a real container size, so the first Measure always renders.
        /// </summary>
        private Size previousContainerSize = new Size(-1, -1);

        private IOtdrRenderer OtdrRenderer
        {
            get { return Renderer as IOtdrRenderer; }
        }

        public void LayoutDetailsTables()
        {
            if (eventsDetailsTableLayer != null)
            {
                eventsDetailsTableLayer.LayoutParameters.Clear();
                eventsDetailsTableLayer.LayoutParameters.Add(new Layouts.LayoutParameters.TableLayoutParameters(0, 1, 2, 1) { AdoptCellWidth = true });
                // The table's first column fills what is left of 122 scaled units after the tab
                // column. If ScaleX returned its argument unchanged, this would be 122 - 25 = 97.
                eventsDetailsTableLayer.ColumnStyles[0].Width = Renderer.ScaleX(122) - this.ColumnStyles[0].Width;
                eventsDetailsTableLayer.Visible = true;
            }

            if (fiberSectionsDetailsTableLayer != null)
            {
                fiberSectionsDetailsTableLayer.LayoutParameters.Clear();
                fiberSectionsDetailsTableLayer.LayoutParameters.Add(new Layouts.LayoutParameters.TableLayoutParameters(0, 1, 2, 1) { AdoptCellWidth = true });
                fiberSectionsDetailsTableLayer.ColumnStyles[0].Width = Renderer.ScaleX(122) - this.ColumnStyles[0].Width;
		        fiberSectionsDetailsTableLayer.Visible = false;
            }

            // Re-applies visibility from the button state, so the fiber sections table is shown
            // again if its tab is selected.
            RefreshSelectedTab();
        }

        /// <summary>
        /// Both tables are scrolled, including the hidden one.
        /// </summary>
        public void Scroll(Animation.Vector direction, int duration)
        {
            if (eventsDetailsTableLayer != null)
            {
                eventsDetailsTableLayer.Scroll(direction, duration);
            }

            if (fiberSectionsDetailsTableLayer != null)
            {
                fiberSectionsDetailsTableLayer.Scroll(direction, duration);
            }
        }

        public void SelectTab(SplitDetailsTableTabButtonLayer.ImageToDisplay tab)
        {
            switch (tab)
            {
                case SplitDetailsTableTabButtonLayer.ImageToDisplay.Event:
                    SelectEventsTab();
                    break;
                case SplitDetailsTableTabButtonLayer.ImageToDisplay.FiberSection:
                    SelectFiberSectionsTab();
                    break;
                // Any other value leaves the tabs unchanged and raises no event.
                default:
                    break;
            }
        }

        public void SelectEventsTab()
        {
            if (eventsDetailsTableLayer != null)
            {
                eventsDetailsTableLayer.Visible = true;
            }

            if (fiberSectionsDetailsTableLayer != null)
            {
                fiberSectionsDetailsTableLayer.Visible = false;
            }

            if (eventsTabButton != null)
            {
                eventsTabButton.Selected = true;
            }

            if (fiberSectionsTabButton != null)
            {
                fiberSectionsTabButton.Selected = false;
            }

            // Raised even when this tab was already selected.
            OnTabSelected(new EventArgs<SplitDetailsTableTabButtonLayer.ImageToDisplay>(SplitDetailsTableTabButtonLayer.ImageToDisplay.Event));
        }

        public void SelectFiberSectionsTab()
        {
            if (eventsDetailsTableLayer != null)
            {
                eventsDetailsTableLayer.Visible = false;
            }

            if (fiberSectionsDetailsTableLayer != null)
            {
                fiberSectionsDetailsTableLayer.Visible = true;
            }

            if (eventsTabButton != null)
            {
                eventsTabButton.Selected = false;
            }

            if (fiberSectionsTabButton != null)
            {
                fiberSectionsTabButton.Selected = true;
            }

            OnTabSelected(new EventArgs<SplitDetailsTableTabButtonLayer.ImageToDisplay>(SplitDetailsTableTabButtonLayer.ImageToDisplay.FiberSection));
        }

        protected override void Measure()
        {
            // Rendering happens only on a size change. The canvas is reset, drawn by the details
            // table renderer, rendered, and then the size is recorded.
            if (containerSize != previousContainerSize)
            {
                ResetCanvas();
                OtdrRenderer.DetailsTableRenderer.Render(ref canvas, this);
                Render(false);

                previousContainerSize = containerSize;
            }

            base.Measure();
        }

        protected override void OnLayerHit(EventArgs<Point> e)
        {
            base.OnLayerHit(e);

            // Only the X change counts, and a delta of zero is reported as Right. Example with a
            // tolerance of 10 and hits at x = 100, 104, 108, 116, 120: 100 becomes the anchor; 104
            // is under the tolerance, so it becomes the anchor and the wait starts; 108 is still
            // under 10 from 104 and is ignored; 116 crosses the tolerance, sets Dragged and
            // becomes the anchor without an event; 120 raises RequestDrag Right 4.
            if (Dragging && (e.Value != lastDragPoint))
            {
                if (lastDragPoint != Point.Empty)
                {
                    int deltaX = e.Value.X - lastDragPoint.X;

                    // If the first move after the anchor already reaches the tolerance, no wait
                    // occurs and RequestDrag is raised at once with the full delta.
                    if (!Dragged && Math.Abs(deltaX) < Renderer.ScaleX(RenderingSettings.Default.DragStartTolerance))
                    {
                        if (!dragToleranceWait)
                        {
                            lastDragPoint = e.Value;
                        }

                        dragToleranceWait = true;
                        return;
                    }

                    if (dragToleranceWait)
                    {
                        lastDragPoint = e.Value;
                        Dragged = true;
                        dragToleranceWait = false;
                        return;
                    }

                    OnRequestDrag(new DragEventArgs(deltaX < 0 ? ControlDirection.Left : ControlDirection.Right, deltaX));
                    Dragged = true;
                }

                lastDragPoint = e.Value;
            }
        }

        private void OnRequestDrag(DragEventArgs e)
        {
            if (RequestDrag != null)
            {
                RequestDrag(this, e);
            }
        }

        private void OnTabSelected(EventArgs<SplitDetailsTableTabButtonLayer.ImageToDisplay> eventArgs)
        {
            if (TabSelected != null)
            {
                TabSelected(this, eventArgs);
            }
        }

        /// <summary>
        /// Each button's hit handler selects its own tab, so a click goes through the same path as
        /// SelectTab.
        /// </summary>
        private void CreateTabLayers()
        {
            eventsTabButton = new SplitDetailsTableTabButtonLayer(OtdrRenderer, SplitDetailsTableTabButtonLayer.ImageToDisplay.Event);
            eventsTabButton.LayoutParameters.Add(new Layouts.LayoutParameters.TableLayoutParameters(0, 0));
            eventsTabButton.LayerHit += eventsTabButton_LayerHit;
            Layers.Add(eventsTabButton);

            fiberSectionsTabButton = new SplitDetailsTableTabButtonLayer(OtdrRenderer, SplitDetailsTableTabButtonLayer.ImageToDisplay.FiberSection);
            fiberSectionsTabButton.LayoutParameters.Add(new Layouts.LayoutParameters.TableLayoutParameters(1, 0));
            fiberSectionsTabButton.LayerHit += fiberSectionsTabButton_LayerHit;
            Layers.Add(fiberSectionsTabButton);
        }

        private void RefreshSelectedTab()
        {
            // Falls back to the events tab when neither button is selected.
            if (eventsTabButton != null && eventsTabButton.Selected)
            {
                SelectEventsTab();
            }
            else if (fiberSectionsTabButton != null && fiberSectionsTabButton.Selected)
            {
                SelectFiberSectionsTab();
            }
            else
            {
                SelectEventsTab();
            }
        }

        private void eventsTabButton_LayerHit(object sender, EventArgs<Point> e)
        {
            SelectEventsTab();
        }

        private void fiberSectionsTabButton_LayerHit(object sender, EventArgs<Point> e)
        {
            SelectFiberSectionsTab();
        }
    }
}
