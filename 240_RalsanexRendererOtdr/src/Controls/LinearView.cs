/*
 * A PictureBox that shows a linear view drawn by a LinearViewLayer. Public setters store requested
 * changes under small per-field locks, while input handlers call into the layer under syncRoot.
 * Unless the control is in design mode, it starts two background threads that each run at most 60
 * times a second. One thread calls Animate. The other copies the pending unit, view mode, size,
 * measurement, trace and event selection into the layer, then hands any redrawn image to the UI
 * thread as a clone. Selection events from the layer are raised again from the control. Dispose
 * sets a stop flag and joins both threads before it disposes the layer and the image being shown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Otdr;
using Ralsanex.Renderer.EventArgs;
using Ralsanex.Renderer.Otdr.Gdi;
using Ralsanex.Renderer.Otdr.Layers;
using Ralsanex.Renderer.Otdr.Models;

namespace Ralsanex.Renderer.Otdr.Controls
{
	public class LinearView : PictureBox
	{
		#region Variables

		/// <summary>
		/// Both threads wait at least Stopwatch.Frequency / 60 ticks between runs. For example, a
		/// frequency of 10,000,000 ticks per second gives about 166,667 ticks, which is roughly
		/// 16.7 ms.
		/// </summary>
		private const Double FrequencyFps = 60;

		private readonly LinearViewLayer linearViewLayer;

		/// <summary>
		/// Guards every call into linearViewLayer from the UI thread, the animate thread and the
		/// render thread.
		/// </summary>
		private readonly object syncRoot = new object();

		/// <summary>
		/// Both threads stay null in design mode, which is why Dispose checks them before Join.
		/// </summary>
		private readonly Thread animateThread;
		private readonly Thread renderThread;
		private readonly object resizeSyncRoot = new object();

		/// <summary>
		/// Holds the latest size recorded by OnResize. Size.Empty means no resize has happened yet,
		/// and the render thread skips it.
		/// </summary>
		private Size resize = Size.Empty;
		/// <summary>
		/// Captured on the creating thread. The render thread installs it as the current formatter
		/// before its loop starts.
		/// </summary>
		private OtdrFormatter otdrFormatter = OtdrFormatter.CurrentFormatter;
		private Font detailsTablesHeaderFont;
		/// <summary>
		/// Set by Dispose. Each thread loop checks it on every pass and returns once it is set.
		/// </summary>
		private Boolean terminateThreads;
		private Boolean disposed;

		private readonly object otdrDataSyncRoot = new object();
		private OtdrData otdrData;
		private readonly object traceSyncRoot = new object();
		
		private SinglePulseTrace trace;
		private ViewMode viewMode = ViewMode.Full;
		private readonly object viewModeSyncRoot = new object();

		private Unit distanceUnit;
		private readonly object distanceUnitSyncRoot = new object();

		/// <summary>
		/// Forces the render thread to apply the data again even when SetOtdrData receives the same
		/// reference a second time.
		/// </summary>
		private Boolean changeOtdrData;
		private Boolean changeTrace;

		/// <summary>
		/// Holds only the most recent selection request, or null when none is pending.
		/// </summary>
		private SelectEventParameters? selectEventParams;
		private readonly object selectEventSyncRoot = new object();

		struct SelectEventParameters
		{
			public Event eventToSelect;
			public Boolean animate;
		}

		#endregion

		#region Constructors

		[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
		public LinearView()
		{
			// The layer starts with the control's initial Size. The render thread later updates
			// ContainerSize from resize.
			linearViewLayer = new LinearViewLayer(new OtdrRenderer(), Size);

            // These go through the properties so the layer's colors are set as well.
            this.MeasureStateNoneForeColor = Color.Black;
            this.MeasureStatePassForeColor = Color.Black;

			// In design mode no events are subscribed and no threads start, so the designer never
			// runs the render loops.
			if (!DesignTimeHelper.IsInDesignMode())
			{
                linearViewLayer.PhysicalEventSelected += this.linearViewLayer_PhysicalEventSelected;
                linearViewLayer.FiberSectionSelected += this.linearViewLayer_FiberSectionSelected;

				animateThread = new Thread(this.AnimateThread)
				{
					Name = String.Format("LinearViewAnimate{0}", Guid.NewGuid()),
					IsBackground = true,
				};
				// Each thread copies the creating thread's culture so that formatting on it
				// matches the UI thread.
				animateThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				animateThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				animateThread.Start();

				renderThread = new Thread(this.RenderThread)
				{
					Name = String.Format("LinearViewRender{0}", Guid.NewGuid()),
					IsBackground = true
				};
				renderThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				renderThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
				renderThread.Start();
			}
		}

		#endregion

		#region Properties

		public ViewMode ViewMode
        {
			// Returns the layer's current mode, which the render thread only applies on its next
			// tick. A read right after a set can therefore still return the previous mode.
			get { return linearViewLayer != null ? linearViewLayer.ViewMode : ViewMode.Full; }
            set
			{
    			lock (viewModeSyncRoot)
    			{
    				viewMode = value;
    			}
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only stores the data. The render thread moves it into the layer on its next tick.
        /// </summary>
        public void SetOtdrData(OtdrData otdrData)
        {
			lock (otdrDataSyncRoot)
			{
				this.otdrData = otdrData;
				this.changeOtdrData = true;
			}
        }

		public void SetSinglePulseTrace(SinglePulseTrace trace)
		{
			lock (traceSyncRoot)
			{
				this.trace = trace;
				this.changeTrace = true;
			}
		}

		/// <summary>
		/// Unlike data and view mode, this value is written straight into the layer under syncRoot.
		/// </summary>
		public Boolean FiberSectionEnable
        {
        	get { return this.linearViewLayer != null && this.linearViewLayer.FiberSectionEnable; }
        	set
        	{
        		if (this.linearViewLayer != null)
        		{
        			lock (this.syncRoot)
					{
						this.linearViewLayer.FiberSectionEnable = value;
					}
        		}
        	}
        }

		public Unit DistanceUnit
		{
			set
			{
				// The value is applied by the render thread, which ignores Unit.None.
				if (linearViewLayer != null)
				{
					lock (distanceUnitSyncRoot)
					{
						distanceUnit = value;
					}
				}
			}
		}

        [Browsable(true)]
        public Font DetailsTablesHeaderFont
        {
            // Each read builds a new Font from the layer's family, size and style and disposes the
            // Font built by the read before it. Dispose releases the last one.
            get
            {
                if (linearViewLayer != null)
                {
					if (detailsTablesHeaderFont != null)
					{
                        detailsTablesHeaderFont.Dispose();
					}
                	
					detailsTablesHeaderFont = new Font(linearViewLayer.DetailsTableHeaderFontFamily, 
					                                   linearViewLayer.DetailsTableHeaderFontSize, 
					                                   linearViewLayer.DetailsTableHeaderFontStyle);
					return detailsTablesHeaderFont;
                }
                return this.Font;
            }
            // Reads Name, Size and Style from value, so a null value throws a
            // NullReferenceException.
            set
            {
				if (linearViewLayer != null)
				{
					lock (this.syncRoot)
					{
                        this.linearViewLayer.DetailsTableHeaderFontFamily = value.Name;
						this.linearViewLayer.DetailsTableHeaderFontSize = value.Size;
						this.linearViewLayer.DetailsTableHeaderFontStyle = value.Style;
					}
				}
            }
        }

        [Browsable(true)]
        public Color MeasureStateNoneForeColor
        {
            get { return linearViewLayer != null ? linearViewLayer.MeasureStateNoneForeColor : Color.Black; }
            set
            {
				if (linearViewLayer != null)
				{
					lock (this.syncRoot)
					{
						this.linearViewLayer.MeasureStateNoneForeColor = value;
					}
				}
            }
        }

        [Browsable(true)]
        public Color MeasureStatePassForeColor
        {
            get { return linearViewLayer != null ? linearViewLayer.MeasureStatePassForeColor : Color.Black; }
            set
            {
				if (linearViewLayer != null)
				{
					lock (this.syncRoot)
					{
						this.linearViewLayer.MeasureStatePassForeColor = value;
					}
				}
            }
        }

        public Image GetFullImage()
        {
			if (linearViewLayer == null) return null;

			lock (syncRoot)
			{
				return linearViewLayer.GetFullImage();
			}
        }

		public Boolean TransparentBackground
        {
			get { return linearViewLayer != null && linearViewLayer.TransparentBackground; }
        	set
        	{
				if (linearViewLayer != null)
				{
					lock (syncRoot)
					{
						linearViewLayer.TransparentBackground = value;
					}
				}
        	}
        }

        public void SelectEvent(Event eventToSelect)
		{
			SelectEvent(eventToSelect, true);
		}

        /// <summary>
        /// A new request replaces any earlier request that has not been applied. The render thread
        /// applies it only on a tick where neither the data nor the trace changed.
        /// </summary>
        public void SelectEvent(Event eventToSelect, Boolean animate)
        {
            if (linearViewLayer != null)
            {
				lock (selectEventSyncRoot)
				{
                    selectEventParams = new SelectEventParameters
					{
						eventToSelect = eventToSelect,
						animate = animate
					};
				}
            }
        }

        public void SelectFirstElement()
        {
            if (linearViewLayer != null)
            {
                lock (syncRoot)
                {
                    linearViewLayer.SelectFirstElement();
                }
            }
        }

        public void SelectLastElement()
        {
            if (linearViewLayer != null)
            {
                lock (syncRoot)
                {
                    linearViewLayer.SelectLastElement();
                }
            }
        }

		#endregion

		#region PictureBox Members

		/// <summary>
		/// The threads must be joined before the layer is disposed, because both lock syncRoot and
		/// call into the layer. Each Join returns once its thread sees terminateThreads, which it
		/// checks after every 1 ms sleep.
		/// </summary>
		protected override void Dispose(Boolean disposing)
        {
	        if (!this.disposed)
	        {
	        	if (disposing)
	        	{
	        		terminateThreads = true;

	        		if (animateThread != null)
					{
						animateThread.Join();
					}
					if (renderThread != null)
					{
						renderThread.Join();
					}

					if (linearViewLayer != null)
                	{
                        linearViewLayer.PhysicalEventSelected -= this.linearViewLayer_PhysicalEventSelected;
                        linearViewLayer.FiberSectionSelected -= this.linearViewLayer_FiberSectionSelected;
                        linearViewLayer.Dispose();
                	}
					if (detailsTablesHeaderFont != null)
					{
                        detailsTablesHeaderFont.Dispose();
					}

					// The control owns the clone it shows, so it is released with the control.
					Image ownedImage = this.Image;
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

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);

			// Only records the size. The render thread pushes it into the layer.
			lock (resizeSyncRoot)
			{
				this.resize = Size;
			}
        }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			// Takes focus so that the key presses handled in OnKeyDown reach this control.
			this.Focus();

			lock (syncRoot)
			{
				this.linearViewLayer.MouseDown(new Point(e.X, e.Y));
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			lock (syncRoot)
			{
				this.linearViewLayer.MouseUp(new Point(e.X, e.Y));
			}
		}

		protected override void OnMouseMove (MouseEventArgs e)
		{
			base.OnMouseMove(e);

			lock (syncRoot)
			{
				this.linearViewLayer.MouseMove(new Point(e.X, e.Y));
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			lock (syncRoot)
			{
				// Left and Right step to the previous and next object, Home and End jump to the
				// first and last element, and every other key is ignored. Up and Down are accepted
				// by IsInputKey but do nothing here.
				switch (e.KeyCode)
				{
					case Keys.Left:
						this.linearViewLayer.SelectPreviousObject(); break;
					case Keys.Right:
						this.linearViewLayer.SelectNextObject(); break;
					case Keys.Home:
						this.linearViewLayer.SelectFirstElement(); break;
					case Keys.End:
						this.linearViewLayer.SelectLastElement(); break;
					default: break;
				}
			}
		}

		public event EventHandler<EventArgs<PhysicalEvent>> PhysicalEventSelected;

        protected virtual void OnPhysicalEventSelected(EventArgs<PhysicalEvent> physicalEventArgs)
        {
            if (this.PhysicalEventSelected != null)
            {
                this.PhysicalEventSelected(this, physicalEventArgs);
            }
        }

        public event EventHandler<EventArgs<FiberSection>> FiberSectionSelected;

        protected virtual void OnFiberSectionSelected(EventArgs<FiberSection> fiberSectionEventArgs)
        {
            if (this.FiberSectionSelected != null)
            {
                this.FiberSectionSelected(this, fiberSectionEventArgs);
            }
        }

		#endregion

		#region Private Methods

		private void AnimateThread()
		{
			Int64 lastTimestamp = 0;
			Double minimumTimeInterval = (Double)Stopwatch.Frequency / FrequencyFps;

			// The loop stops either when the control is disposed or when terminateThreads is set.
			while (!IsDisposed)
			{
				if (terminateThreads) return;

				Int64 now = Stopwatch.GetTimestamp();
				// lastTimestamp starts at 0, so the first pass runs at once. Later passes run only
				// after the 60 fps interval has elapsed.
				if (now >= lastTimestamp + minimumTimeInterval)
				{
					lastTimestamp = Stopwatch.GetTimestamp();

					if (linearViewLayer != null)
					{
						lock (syncRoot)
						{
							linearViewLayer.Animate();
						}
					}
				}

				// Sleeping 1 ms between checks keeps the polling loop from spinning the CPU.
				Thread.Sleep(1);
			}
		}

		private void RenderThread()
		{
			Int64 lastTimestamp = 0;
			Double minimumTimeInterval = (Double)Stopwatch.Frequency / FrequencyFps;
			
			Boolean otdrDataOrTraceChanged = false;

			OtdrFormatter.CurrentFormatter = otdrFormatter;

			while (!IsDisposed)
			{
				if (terminateThreads) return;

				Int64 now = Stopwatch.GetTimestamp();
				if (now >= lastTimestamp + minimumTimeInterval)
				{
					lastTimestamp = Stopwatch.GetTimestamp();

					if (linearViewLayer != null)
					{
						// The lock order is always syncRoot first, then one field lock. The
						// setters take only the field lock, so the two never wait on each other in
						// reverse order.
						lock (syncRoot)
						{
							lock (distanceUnitSyncRoot)
							{
								if (distanceUnit != linearViewLayer.DistanceUnit && distanceUnit != Unit.None)
								{
									linearViewLayer.DistanceUnit = distanceUnit;
								}
							}

		                    lock (viewModeSyncRoot)
		                    {
		                        if (viewMode != linearViewLayer.ViewMode)
		                        {
		                            linearViewLayer.ViewMode = viewMode;
		                        }
		                    }

							lock (resizeSyncRoot)
							{
								if (resize != Size.Empty && resize != linearViewLayer.ContainerSize)
								{
									linearViewLayer.ContainerSize = resize;
								}
							}

							lock (otdrDataSyncRoot)
							{
								// The data is applied when SetOtdrData flagged it, or when the
								// layer's measurement is a different reference from the pending
								// data.
								if (changeOtdrData || otdrData != linearViewLayer.Measurement)
								{
									changeOtdrData = false;
									otdrDataOrTraceChanged = true;
									linearViewLayer.Measurement = otdrData;
								}
								else
								{
									// The flag is reset on every tick here, and the trace block
									// below may set it again.
									otdrDataOrTraceChanged = false;
								}
							}

							lock (traceSyncRoot)
							{
								if (changeTrace || trace != linearViewLayer.Trace)
								{
									changeTrace = false;
									otdrDataOrTraceChanged = true;
									linearViewLayer.Trace = trace;
								}
							}

							// A pending selection is held back on any tick where the data or the
							// trace was just replaced. It is applied on the first later tick where
							// neither changed.
							if (!otdrDataOrTraceChanged)
							{
                                lock (selectEventSyncRoot)
                                {
                                    if (selectEventParams.HasValue)
                                    {
                                        linearViewLayer.SelectEvent(selectEventParams.Value.eventToSelect,
                                                                    selectEventParams.Value.animate);
                                        selectEventParams = null;
                                    }
                                }
                            }
						}

						// This call runs outside syncRoot because GetLinearViewImage takes the
						// lock itself.
						this.GetLinearViewImage();
					}
				}

				Thread.Sleep(1);
			}
		}

		/// <summary>
		/// Reads the layer's image and redraw flag under the lock and clones a redrawn image, so
		/// the control owns a separate copy while the layer keeps its own. When nothing was
		/// redrawn, nothing is pushed. When the redraw produced null, the shown image is cleared.
		/// </summary>
		private void GetLinearViewImage()
		{
			Image image;
			Boolean imageWasRedrawn;
			try
			{
				lock (syncRoot)
				{
					image = linearViewLayer.Image;
					imageWasRedrawn = linearViewLayer.ImageWasRedrawn;
					if (imageWasRedrawn && image != null)
					{
						image = (Image)image.Clone();
					}
				}
			}
			catch
			{
				throw;
			}

			if (imageWasRedrawn)
			{
				if (image != null)
				{
					this.SetImage(image);
				}
				else
				{
					this.SetImage(null);
				}
			}
		}

		/// <summary>
		/// Takes ownership of image. Off the UI thread it posts itself through BeginInvoke. On the
		/// UI thread it swaps the image in and disposes the previous one. If the control is
		/// disposed or has no handle, the image is disposed without being shown.
		/// </summary>
		private void SetImage(Image image)
		{
			if (this.IsDisposed || !this.IsHandleCreated)
			{
				if (image != null) image.Dispose();
				return;
			}

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new Action<Image>(this.SetImage), image);
			}
			else
			{
				Image previousImage = this.Image;

				this.Image = image;

				if (previousImage != null)
				{
					previousImage.Dispose();
				}
			}
		}

        private void linearViewLayer_FiberSectionSelected(Object sender, EventArgs<FiberSection> e)
        {
            this.OnFiberSectionSelected(e);
        }

        private void linearViewLayer_PhysicalEventSelected(Object sender, EventArgs<PhysicalEvent> e)
        {
            this.OnPhysicalEventSelected(e);
        }

		protected override Boolean IsInputKey(Keys keyData)
		{
			// all arrow keys are regular input for the linearView
			if (keyData == Keys.Up || keyData == Keys.Down) return true;
			if (keyData == Keys.Left || keyData == Keys.Right) return true;
			// Home and End are also treated as input keys so that they reach OnKeyDown.
			if (keyData == Keys.Home || keyData == Keys.End) return true;

			return base.IsInputKey(keyData);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);

			lock (syncRoot)
			{
				// The raw wheel delta is passed on, so one standard notch arrives as 120 or -120.
				linearViewLayer.MouseWheel(e.Delta);
			}
		}

		#endregion
	}
}
