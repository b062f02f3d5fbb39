/*
 * Shows a rendered link view image as a flat button and feeds it from two background threads that
 * share one LinkViewLayer. The animate thread advances layer animation about 60 times a second.
 * The render thread applies state queued by the public API (distance unit, size, measurement data,
 * selection requests), fetches the layer image, clones it when it changed, can stamp an FPS
 * readout on it, and hands the copy to the UI thread. Every access to the layer goes through
 * syncRoot, and each kind of queued state has its own lock, so queued setters take only that lock.
 * Dispose stops and joins both threads before releasing resources.
 */
namespace Ralsanex.Renderer.Olm.Controls
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Security.Permissions;
    using System.Threading;
    using System.Windows.Forms;

    using Kernos.Optical;

    using Ralsanex.Olm;
    using Ralsanex.Otdr;
    using Ralsanex.Renderer.EventArgs;
    using Ralsanex.Renderer.Layers;
    using Ralsanex.Renderer.Olm.EventArgs;
    using Ralsanex.Renderer.Olm.Gdi;
    using Ralsanex.Renderer.Olm.Layers;

    /// <summary>
    /// Derives from Button so it can take focus and key input; InitializeControl makes the border
    /// and the hover, pressed and checked backgrounds white, which hides the button look.
    /// </summary>
    public class LinkView : Button
    {
        #region Fields

        #region Events

        /// <summary>
        /// Layer selection, sound and scroll events are re-raised through the linkViewLayer_
        /// handlers with this control as sender.
        /// </summary>
        public event EventHandler<EventArgs<BaseLinkElement>> LinkElementSelected;

        public event EventHandler<EventArgs<OlmFiberSection>> FiberSectionSelected;

        public event EventHandler<SoundEventArgs> PlaySound;

        public event EventHandler ScrollStarted;

        #endregion
        
        #region Types
        
        /// <summary>
        /// Holds a queued SelectElement call until the render thread applies it on a later frame;
        /// only the newest request is kept.
        /// </summary>
        private class SelectElementParameters
        {
            #region Fields

            public BaseLinkElement element;
            
            public bool singleFrameAnimation;

            public bool centerElement;

            #endregion
        }

        /// <summary>
        /// Holds a queued SelectFiberSection call. Queuing one kind of request clears the other, so
        /// at most one selection is pending.
        /// </summary>
        private class SelectFiberSectionParameters
        {
            #region Fields

            public OlmFiberSection fiberSection;

            public bool singleFrameAnimation;

            public bool centerFiberSection;

            #endregion
        }

        #endregion

        /// <summary>
        /// Both threads stay null in design mode, where the constructor does not start them.
        /// </summary>
        private readonly Thread animateThread;

        private readonly Thread renderThread;

        /// <summary>
        /// Set by Dispose so both thread loops exit before they are joined.
        /// </summary>
        private bool terminateThreads;

        private bool disposed;

        private readonly OlmRenderer olmRenderer = new OlmRenderer();

        private readonly LinkViewLayer linkViewLayer;

        /// <summary>
        /// Guards every access to linkViewLayer from the UI thread, the animate thread and the
        /// render thread.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Guards resize, which OnResize writes and the render thread reads.
        /// </summary>
        private readonly object resizeSyncRoot = new object();

        /// <summary>
        /// Set when non-null measurement data is loaded; the next GetLinkViewImage then scrolls the
        /// selection into view and regenerates the image.
        /// </summary>
        private bool ensureSelectionVisible;

        private PMFormatter pmFormatter;

        /// <summary>
        /// Guards olmData, thresholdsValidator and changeOlmData between SetOlmData and the render
        /// thread.
        /// </summary>
        private readonly object olmDataSyncRoot = new object();
        
        private readonly object distanceUnitSyncRoot = new object();

        /// <summary>
        /// Guards the two pending selection requests.
        /// </summary>
        private readonly object selectObjectSyncRoot = new object();

        /// <summary>
        /// FPS overlay resources, released in Dispose.
        /// </summary>
        private Brush fpsBlackBrush = new SolidBrush(Color.Black);

        private Brush fpsWhiteBrush = new SolidBrush(Color.White);

        private Font fpsFont = new Font("Tahoma", 9, FontStyle.Bold);

        /// <summary>
        /// False until a non-null image has been handed to the control. It is reset for each new
        /// non-null measurement, so the first frame of that data is cloned and shown even if the
        /// layer reports no redraw.
        /// </summary>
        private bool imageSetOneTime;

        /// <summary>
        /// Pending measurement; the render thread copies it and thresholdsValidator into the layer.
        /// </summary>
        private OlmData olmData;

        private ThresholdsValidator thresholdsValidator;

        /// <summary>
        /// Forces a reload even when SetOlmData passes the OlmData instance the layer already
        /// holds.
        /// </summary>
        private bool changeOlmData;

        /// <summary>
        /// Pending distance unit; Unit.None is never applied to the layer.
        /// </summary>
        private Ralsanex.Kernos.Unit distanceUnit;

        /// <summary>
        /// Captured on the creating thread and installed as the current formatter when the render
        /// thread starts.
        /// </summary>
        private OtdrFormatter otdrFormatter = OtdrFormatter.CurrentFormatter;

        /// <summary>
        /// Latest control size from OnResize. Size.Empty means no resize has been seen yet, so the
        /// layer keeps the size it was built with.
        /// </summary>
        private Size resize = Size.Empty;

        private SelectElementParameters selectElementParams;

        private SelectFiberSectionParameters selectFiberSectionParams;

        private readonly ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Delay timer that runs once per trigger, using the tooltip's InitialDelay, so a tooltip
        /// shows only after the text stops changing for that long.
        /// </summary>
        private readonly System.Windows.Forms.Timer toolTipTimer = new System.Windows.Forms.Timer();

        private string toolTipText = string.Empty;

        private Point toolTipLocation = Point.Empty;

        #endregion

        #region Construction and Destructor
        
        /// <summary>
        /// Uses PMFormatter.CurrentFormatter.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public LinkView()
            : this(null)
        {
        }

        /// <summary>
        /// Builds the layer at the control's current size and subscribes to its events, then starts
        /// the threads unless it is running in a designer. Each thread name gets a GUID so every
        /// instance's threads are distinct. Both threads copy the creating thread's culture and UI
        /// culture, so text drawn off the UI thread is formatted like the UI. Both are background
        /// threads and do not keep the process alive.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public LinkView(PMFormatter pmFormatter)
        {
            if (pmFormatter == null)
            {
                this.pmFormatter = PMFormatter.CurrentFormatter;
            }
            else
            {
                this.pmFormatter = pmFormatter;
            }

            // Runs before the layer exists; it only styles the button and wires up the tooltip
            // timer.
            this.InitializeControl();

            this.linkViewLayer = new LinkViewLayer(olmRenderer, this.Size);
            this.linkViewLayer.LinkElementSelected += linkViewLayer_LinkElementSelected;
            this.linkViewLayer.FiberSectionSelected += linkViewLayer_FiberSectionSelected;
            this.linkViewLayer.PlaySound += linkViewLayer_PlaySound;
            this.linkViewLayer.ToolTipTextTriggered += linkViewLayer_ToolTipTextTriggered;
            this.linkViewLayer.ScrollStarted += this.LinkViewLayer_ScrollStarted;

            if (!DesignTimeHelper.IsInDesignMode())
            {
                this.animateThread = new Thread(this.AnimateThread) { Name = string.Format("LinkViewAnimate{0}", Guid.NewGuid()), IsBackground = true };
                this.animateThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                this.animateThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                this.animateThread.Start();

                this.renderThread = new Thread(this.RenderThread) { Name = string.Format("LinkViewRender{0}", Guid.NewGuid()), IsBackground = true };
                this.renderThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                this.renderThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                this.renderThread.Start();
            }
        }

        #endregion
        
        #region Properties

        public bool IsPostItActivated
        {
            get
            {
                return this.linkViewLayer.IsPostItActivated;
            }
            set
            {
                this.linkViewLayer.IsPostItActivated = value;
            }
        }
        #endregion

        #region Members

        /// <summary>
        /// Only queues the data; the render thread loads it into the layer on its next frame. Right
        /// after this returns, the layer still holds the old measurement.
        /// </summary>
        public void SetOlmData(OlmData olmData, ThresholdsValidator thresholdsValidator)
        {
            lock (olmDataSyncRoot)
            {
                this.olmData = olmData;
                this.thresholdsValidator = thresholdsValidator;
                changeOlmData = true;
            }
        }

        /// <summary>
        /// The getter reports the unit the layer uses now, and the setter only queues a new one.
        /// Reading right after setting can return the old unit until the render thread applies it,
        /// and setting Unit.None leaves the layer's unit unchanged.
        /// </summary>
        public Ralsanex.Kernos.Unit DistanceUnit
        {
            get 
            { 
                return this.linkViewLayer.DistanceUnit; 
            }
            set
            {
                lock (distanceUnitSyncRoot)
                {
                    this.distanceUnit = value;
                }
            }
        }

        /// <summary>
        /// Unlike the queued setters, this is applied to the layer at once under syncRoot, so it
        /// waits for any frame in progress.
        /// </summary>
        public bool FiberSectionsEnabled
        {
            get
            {
                return this.linkViewLayer.FiberSectionsEnabled;
            }
            set
            {
                lock (this.syncRoot)
                {
                    this.linkViewLayer.FiberSectionsEnabled = value;
                }
            }
        }

        public void SelectElement(BaseLinkElement element)
        {
            this.SelectElement(element, false, false);
        }

        /// <summary>
        /// Queues the request and replaces any pending element or fiber section request. The render
        /// thread applies it only on a frame that did not also load new data, so a selection queued
        /// together with SetOlmData takes effect one frame later, against the new measurement.
        /// </summary>
        public void SelectElement(BaseLinkElement element, bool singleFrameAnimation, bool centerElement)
        {
            lock (selectObjectSyncRoot)
            {
                this.selectElementParams = new SelectElementParameters() { element = element, singleFrameAnimation = singleFrameAnimation, centerElement = centerElement };
                this.selectFiberSectionParams = null;
            }
        }

        public void SelectFiberSection(OlmFiberSection fiberSection)
        {
            this.SelectFiberSection(fiberSection, false, false);
        }

        /// <summary>
        /// Queues the request and drops any pending element request; the render thread applies it
        /// the same way as SelectElement.
        /// </summary>
        public void SelectFiberSection(OlmFiberSection fiberSection, bool singleFrameAnimation, bool centerFiberSection)
        {
            lock (selectObjectSyncRoot)
            {
                this.selectFiberSectionParams = new SelectFiberSectionParameters() { fiberSection = fiberSection, singleFrameAnimation = singleFrameAnimation, centerFiberSection = centerFiberSection };
                this.selectElementParams = null;
            }
        }

        /// <summary>
        /// Returns 0 when the layer has no measurement or no measurement layer; otherwise asks the
        /// measurement layer under syncRoot.
        /// </summary>
        public int GetLinkElementPosition(Ralsanex.Olm.BaseLinkElement linkElement)
        {
            if (this.linkViewLayer.Measurement == null || this.linkViewLayer.MeasurementLayer == null)
            {
                return 0;
            }

            lock (this.syncRoot)
            {
                return this.linkViewLayer.MeasurementLayer.GetLinkElementPosition(linkElement);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Stops both loops and waits for them to end before it unsubscribes and disposes the layer
        /// and the drawing resources, so no thread uses them after release. The shown image is
        /// detached before it is disposed, since the images SetImage assigns are clones this
        /// control owns. The disposed flag makes repeated calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    this.terminateThreads = true;

                    if (this.animateThread != null)
                    {
                        this.animateThread.Join();
                    }

                    if (this.renderThread != null)
                    {
                        this.renderThread.Join();
                    }

                    if (this.linkViewLayer != null)
                    {
                        this.linkViewLayer.LinkElementSelected -= linkViewLayer_LinkElementSelected;
                        this.linkViewLayer.FiberSectionSelected -= linkViewLayer_FiberSectionSelected;
                        this.linkViewLayer.PlaySound -= linkViewLayer_PlaySound;
                        this.linkViewLayer.ToolTipTextTriggered -= linkViewLayer_ToolTipTextTriggered;
                        this.linkViewLayer.ScrollStarted -= this.LinkViewLayer_ScrollStarted;
                        this.linkViewLayer.Dispose();
                    }

                    if (this.fpsFont != null)
                    {
                        this.fpsFont.Dispose();
                    }

                    if (this.fpsWhiteBrush != null)
                    {
                        this.fpsWhiteBrush.Dispose();
                    }

                    if (this.fpsBlackBrush != null)
                    {
                        this.fpsBlackBrush.Dispose();
                    }

                    if (this.toolTipTimer != null)
                    {
                        this.toolTipTimer.Tick -= new EventHandler(this.toolTipTimer_Tick);
                        this.toolTipTimer.Dispose();
                    }

                    if (this.toolTip != null)
                    {
                        this.toolTip.Dispose();
                    }

                    var ownedImage = this.Image;
                    this.Image = null;

                    if (ownedImage != null)
                    {
                        ownedImage.Dispose();
                    }
                }

                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Pointer input goes to the layer under syncRoot because the animate and render threads
        /// use the layer at the same time.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            lock (this.syncRoot)
            {
                this.linkViewLayer.MouseDown(new Point(e.X, e.Y));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            lock (this.syncRoot)
            {
                this.linkViewLayer.MouseUp(new Point(e.X, e.Y));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            lock (this.syncRoot)
            {
                this.linkViewLayer.MouseMove(new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Arrow keys step the selection with SelectNextObject, and Home and End jump with
        /// SelectFirstElement; the flag picks the direction. These keys reach this handler only
        /// because IsInputKey claims them.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            lock (this.syncRoot)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        this.linkViewLayer.SelectNextObject(true);
                        break;
                    case Keys.Right:
                        this.linkViewLayer.SelectNextObject(false);
                        break;
                    case Keys.Home:
                        this.linkViewLayer.SelectFirstElement(false);
                        break;
                    case Keys.End:
                        this.linkViewLayer.SelectFirstElement(true);
                        break;
                }
            }
        }

        /// <summary>
        /// Only records the new size; the render thread resizes the layer on its next frame.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);

            lock (this.resizeSyncRoot)
            {
                this.resize = this.Size;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Each On method raises its event only when a handler is attached.
        /// </summary>
        protected void OnLinkElementSelected(EventArgs<BaseLinkElement> e)
        {
            if (this.LinkElementSelected != null)
            {
                this.LinkElementSelected(this, e);
            }
        }

        protected void OnFiberSectionSelected(EventArgs<OlmFiberSection> e)
        {
            if (this.FiberSectionSelected != null)
            {
                this.FiberSectionSelected(this, e);
            }
        }

        protected void OnPlaySound(SoundEventArgs e)
        {
            if (this.PlaySound != null)
            {
                this.PlaySound(this, e);
            }
        }

        protected void OnScrollStarted()
        {
            if (this.ScrollStarted != null)
            {
                this.ScrollStarted(this, System.EventArgs.Empty);
            }
        }

        #endregion

        #region Thread methods

        /// <summary>
        /// Advances the layer's animations at most once per interval, polling with a 1 ms sleep.
        /// The interval is in Stopwatch ticks: at 10,000,000 ticks per second it is about 166,667
        /// ticks, which is 1/60 s. The loop ends when the control is disposed or terminateThreads
        /// is set.
        /// </summary>
        private void AnimateThread()
        {
            var renderTime = 0L;
            var interval = Stopwatch.Frequency / 60.0;

            while (!this.IsDisposed)
            {
                if (this.terminateThreads)
                {
                    break;
                }

                if (Stopwatch.GetTimestamp() >= (renderTime + interval))
                {
                    renderTime = Stopwatch.GetTimestamp();

                    lock (this.syncRoot)
                    {
                        this.linkViewLayer.Animate();
                    }
                }

                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Produces frames at most about 60 times a second. Each frame applies queued state under
        /// syncRoot, gets the layer image, decides whether a new copy must be shown and passes it
        /// to SetImage. lowerQuality holds the ShowFPS setting and turns on the FPS overlay. The
        /// fps text is recomputed at most every half second, since fpsInteval is half the Stopwatch
        /// frequency.
        /// </summary>
        private void RenderThread()
        {
            var renderTime = 0L;
            var interval = Stopwatch.Frequency / 60.0;

            var imageWasRedrawn = false;
            var lowerQuality = Properties.RenderingSettings.Default.ShowFPS;
            var fpsTime = 0L;
            var fpsInteval = Stopwatch.Frequency / 2.0;
            var fps = string.Empty;
            var lastFps = string.Empty;

            // Installs the formatters captured at construction for this thread's formatting.
            OtdrFormatter.CurrentFormatter = this.otdrFormatter;
            PMFormatter.CurrentFormatter = this.pmFormatter;
    
            while (!this.IsDisposed)
            {
                if (this.terminateThreads)
                {
                    break;
                }

                var time = Stopwatch.GetTimestamp();
                 
                if (time >= (renderTime + interval))
                {
                    if (lowerQuality && time >= (fpsTime + fpsInteval))
                    {
                        // The rate is 1000 divided by the milliseconds since the previous frame;
                        // with 0.02 s between frames this gives "FPS: 50.00".
                        fps = string.Format("FPS: {0:0.00}", 1000 / ((time - renderTime) / (double)Stopwatch.Frequency * 1000));
                        fpsTime = Stopwatch.GetTimestamp();
                    }

                    renderTime = Stopwatch.GetTimestamp();
                    Image image;
                    bool imageChanged;

                    #region Check parameters and generate link view image

                    // syncRoot is always taken first, then one inner lock at a time. The public
                    // setters take only an inner lock, so keep this order when adding locks to
                    // avoid deadlocks with the render thread.
                    lock (this.syncRoot)
                    {
                        lock (this.distanceUnitSyncRoot)
                        {
                            // Unit.None counts as no request, so it never overwrites the layer's
                            // unit.
                            if (this.distanceUnit != this.linkViewLayer.DistanceUnit && this.distanceUnit != Ralsanex.Kernos.Unit.None)
                            {
                                this.linkViewLayer.DistanceUnit = this.distanceUnit;
                            }
                        }

                        lock (this.resizeSyncRoot)
                        {
                            // Size.Empty means OnResize has not run yet; otherwise the layer is
                            // resized only when the size differs.
                            if (this.resize != Size.Empty && this.resize != this.linkViewLayer.ContainerSize)
                            {
                                this.linkViewLayer.ContainerSize = this.resize;
                            }
                        }

                        lock (this.olmDataSyncRoot)
                        {
                            // Reloads when SetOlmData was called or the pending data differs from
                            // the layer's. imageWasRedrawn marks the reload, which also postpones
                            // any queued selection to the next frame. Non-null data schedules
                            // EnsureSelectionVisible and clears imageSetOneTime; loading null
                            // leaves imageSetOneTime as it was.
                            if (this.changeOlmData || this.olmData != this.linkViewLayer.Measurement)
                            {
                                imageWasRedrawn = true;
                                this.changeOlmData = false;

                                if (this.olmData != null)
                                {
                                    this.ensureSelectionVisible = true;
                                    this.imageSetOneTime = false;
                                }

                                this.linkViewLayer.ThresholdsValidator = this.thresholdsValidator;
                                this.linkViewLayer.Measurement = this.olmData;
                            }
                            else
                            {
                                imageWasRedrawn = false;
                            }
                        }

                        if (!imageWasRedrawn)
                        {
                            // The setters already keep at most one request pending. Each applied
                            // request is cleared so it runs only once.
                            lock (this.selectObjectSyncRoot)
                            {
                                if (this.selectElementParams != null)
                                {
                                    this.linkViewLayer.SelectElement(this.selectElementParams.element, this.selectElementParams.singleFrameAnimation, this.selectElementParams.centerElement);
                                    this.selectElementParams = null;
                                }
                                else if (this.selectFiberSectionParams != null)
                                {
                                    this.linkViewLayer.SelectFiberSection(this.selectFiberSectionParams.fiberSection, this.selectFiberSectionParams.singleFrameAnimation, this.selectFiberSectionParams.centerFiberSection);
                                    this.selectFiberSectionParams = null; 
                                }
                            }
                        }
                    }

                    // Fetched outside the inner locks; GetLinkViewImage takes syncRoot itself.
                    image = this.GetLinkViewImage();

                    #endregion

                    #region Adjust image if fps solving needed

                    // imageChanged2 starts as the layer's own image and becomes a clone before it
                    // is shown or drawn on, so the layer's image is never handed to the control or
                    // altered. A clone is made when the layer redrew or when nothing has been
                    // shown yet for the current data.
                    var imageChanged2 = image;
                    imageChanged = false;

                    if (this.linkViewLayer.ImageWasRedrawn || this.imageSetOneTime == false)
                    {
                        if (image != null)
                        {
                            imageChanged2 = image.Clone() as Image;
                            imageChanged = true;
                        }
                    }

                    // With the FPS overlay on, the text is drawn on a clone. An existing clone is
                    // reused; otherwise the layer image is cloned first.
                    if (imageChanged2 != null && lowerQuality)
                    {
                        if (lastFps != fps || this.linkViewLayer.ImageWasRedrawn)
                        {
                            if (imageChanged2 == image)
                            {
                                imageChanged2 = image.Clone() as Image;
                                imageChanged = true;
                            }

                            this.DrawFPS(imageChanged2, fps);
                        }
                    }

                    #endregion

                    // Only clones reach SetImage, plus null when the layer has no image, which
                    // clears the control. Otherwise the control keeps its current image and no UI
                    // update is posted.
                    if (imageChanged || imageChanged2 == null)
                    {
                        this.SetImage(imageChanged2);

                        if (imageChanged2 != null)
                        {
                            this.imageSetOneTime = true;
                        }
                    }
                }

                Thread.Sleep(1);
            }
        }
        #endregion

        #region Helpers

        #region Render Helpers

        /// <summary>
        /// After new data is loaded, scrolls the selection into view, calls Animate once and
        /// regenerates the image, so the first frame shown for the new data already has the
        /// selection visible. Re-entering syncRoot here works because Monitor locks are reentrant
        /// on the same thread.
        /// </summary>
        private Image GetLinkViewImage()
        {
            var image = this.GenerateLinkViewImage();

            if (this.ensureSelectionVisible)
            {
                lock (this.syncRoot)
                {
                    this.ensureSelectionVisible = false;
                    this.linkViewLayer.EnsureSelectionVisible();
                    this.linkViewLayer.Animate();
                    image = this.GenerateLinkViewImage();
                }
            }

            return image;
        }

        /// <summary>
        /// Reads the layer's Image under syncRoot because the animate thread changes layer state at
        /// the same time. The image belongs to the layer, so callers clone it before keeping it or
        /// drawing on it.
        /// </summary>
        private Image GenerateLinkViewImage()
        {
            try
            {
                lock (this.syncRoot)
                {
                    return this.linkViewLayer.Image;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Draws the text at the top-left over a white box sized by MeasureString, so it stays
        /// readable on any background. RenderThread passes a clone, never the layer's own image.
        /// </summary>
        private void DrawFPS(Image image, string fpsText)
        {
            if (image != null)
            {
                try
                {
                    using (var graphics = Graphics.FromImage(image))
                    {
                        SizeF fontSize = graphics.MeasureString(fpsText, this.fpsFont);
                        graphics.FillRectangle(this.fpsWhiteBrush, 0, 0, (int)fontSize.Width, (int)fontSize.Height);
                        graphics.DrawString(fpsText, this.fpsFont, this.fpsBlackBrush, 0, 0);
                    }
                }
                catch
                {
                    // Skips the FPS text on failure, for example when the image is in use.
                }
            }
        }

        /// <summary>
        /// Moves the call to the UI thread with BeginInvoke, which does not block the render
        /// thread, then swaps in the new image and disposes the old one. RenderThread passes only
        /// clones or null, so what gets disposed is a copy from an earlier frame rather than the
        /// layer's image.
        /// </summary>
        private void SetImage(Image image)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Image>(this.SetImage), new object[] { image });
                return;
            }

            var oldImage = this.Image;
            this.Image = image;

            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }
        #endregion

        #region Event Helpers

        /// <summary>
        /// Re-raises layer events with this control as sender.
        /// </summary>
        private void linkViewLayer_LinkElementSelected(object sender, EventArgs<BaseLinkElement> e)
        {
            this.OnLinkElementSelected(e);
        }

        private void linkViewLayer_FiberSectionSelected(object sender, EventArgs<OlmFiberSection> e)
        {
            this.OnFiberSectionSelected(e);
        }

        private void linkViewLayer_PlaySound(object sender, SoundEventArgs e)
        {
            this.OnPlaySound(e);
        }

        private void LinkViewLayer_ScrollStarted(object sender, System.EventArgs e)
        {
            this.OnScrollStarted();
        }

        #endregion

        #region Control Helpers

        /// <summary>
        /// Marks the arrow, Home and End keys as input keys, so the button receives them in
        /// OnKeyDown instead of using them to move focus.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Up || keyData == Keys.Down)
            {
                return true;
            }

            if (keyData == Keys.Left || keyData == Keys.Right)
            {
                return true;
            }

            if (keyData == Keys.Home || keyData == Keys.End)
            {
                return true;
            }

            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Passes the wheel delta, usually a multiple of 120 per notch, to the layer under
        /// syncRoot.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            lock (this.syncRoot)
            {
                this.linkViewLayer.MouseWheel(e.Delta);
            }
        }

        private void InitializeControl()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderColor = Color.White;
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.CheckedBackColor = Color.White;
            this.FlatAppearance.MouseOverBackColor = Color.White;
            this.FlatAppearance.MouseDownBackColor = Color.White;

            this.toolTipTimer.Interval = this.toolTip.InitialDelay;
            this.toolTipTimer.Tick += new EventHandler(this.toolTipTimer_Tick);
        }

        /// <summary>
        /// Each trigger cancels any pending tooltip and stores the text, with a location ScaleY(20)
        /// pixels above the pointer. Non-empty text restarts the countdown, so the tooltip appears
        /// only after InitialDelay passes without a new trigger; empty text clears the tooltip.
        /// </summary>
        private void linkViewLayer_ToolTipTextTriggered(object sender, ToolTipEventArgs e)
        {
            this.toolTipTimer.Enabled = false;
            this.toolTipText = e.Text;
            this.toolTipLocation = new Point(e.X, e.Y - olmRenderer.ScaleY(20));

            if (!string.IsNullOrEmpty(this.toolTipText))
            {
                this.toolTipTimer.Enabled = true;
                this.toolTipTimer.Stop();
                this.toolTipTimer.Start();
            }
            else
            {
                this.toolTip.SetToolTip(this, string.Empty);
            }
        }

        /// <summary>
        /// Turns itself off so the tooltip shows once per trigger, at the stored location relative
        /// to this control.
        /// </summary>
        private void toolTipTimer_Tick(object sender, System.EventArgs e)
        {
            this.toolTipTimer.Enabled = false;
            this.toolTip.Show(this.toolTipText, this, this.toolTipLocation.X, this.toolTipLocation.Y);
        }
        #endregion

        #endregion
    }
}
