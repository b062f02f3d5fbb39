/*
 * Plays frame-based story animations chosen through AnimationToPlay, compositing each frame with
 * two small role labels in which the active role gets a rounded highlight. Changing the animation
 * can first play out the remaining frames of earlier stories from a queue on the resume timer.
 * When that queue is empty, EndResume starts the new story on the animation timer. Animation ticks
 * advance frames with optional pause ticks before and after each loop, and StoryEnded can cancel
 * the restart. Each new frame replaces the picture box image, and the previous image is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.WinForms;

namespace Ralsanex.Oltsx.UI.WinForms
{
	public class StoryBox : UserControl
	{
        /// <summary>
        /// Stories whose remaining frames are played out before the newly selected story begins.
        /// </summary>
        private readonly Queue<Story> resumeQueue = new Queue<Story>();
	    private AnimToPlay animToPlay = AnimToPlay.None;
		private Story storyToPlay;
		private Timer animTimer;
		private Timer resumeTimer;
		private int preTicks;
		private int postTicks;
		/// <summary>
		/// Set when a loop restarts, so that the first frame of the next pass triggers the
		/// pre-pause.
		/// </summary>
		private bool resetted;
		private Bitmap mainRoleBmp;
		private Bitmap remoteRoleBmp;
		private UnitRole unitRole = UnitRole.Main;
        private int marginTop = 0;
		private static Color RoleBackColor = Color.FromArgb(255, 192, 0);
		private PictureBox PicBox;
		private System.Windows.Forms.Label LblAnim;

        /// <summary>
        /// Raised each time the current story runs out of frames. Setting Cancel skips the reset
        /// and the post-pause.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler StoryEnded;

		public StoryBox()
		{
			InitializeComponent();

			animTimer = new Timer();
			animTimer.Tick += new EventHandler(animTimer_Tick);

			resumeTimer = new Timer();
			resumeTimer.Tick += new EventHandler(resumeTimer_Tick);
		}

        [DefaultValue(AnimToPlay.None)]
		public AnimToPlay AnimationToPlay
		{
			get { return animToPlay; }
			// Stops both timers and resets the pause counters before deciding whether a resume
			// phase is needed. Role bitmaps are created on first use, because frames cannot be
			// composited without them.
			set	{
                if (value != animToPlay) {
                    if (mainRoleBmp == null || remoteRoleBmp == null) {
                        CreateRoleBitmaps();
                    }

                    preTicks = 0;
                    postTicks = 0;
                    resetted = false;

                    animTimer.Enabled = false;
                    resumeTimer.Enabled = false;

                    bool resume = false;

                    Story newStoryToPlay = StoryRepository.Instance.GetStory(value);
                    // A story that voids resuming drops all queued stories. Otherwise the outgoing
                    // multi-frame story joins the queue, and a non-empty queue starts the resume
                    // timer at its head's interval.
                    if (newStoryToPlay != null && newStoryToPlay.VoidsResumingFrames) {
                        resumeQueue.Clear();
                    }
                    else {
                        if (storyToPlay != null && !storyToPlay.HasOnlyOneFrame) {
                            resumeQueue.Enqueue(storyToPlay);
                        }
                        if (resumeQueue.Count > 0) {
                            resumeTimer.Interval = resumeQueue.Peek().ResumeFrameDuration;
                            resumeTimer.Enabled = true;
                            resume = true;
                        }
                    }

                    // Assigned before EndResume runs, because EndResume reads both fields.
                    animToPlay = value;
                    storyToPlay = newStoryToPlay;

                    if (!resume) {
                        EndResume();
                    }
                }
			}
		}

        [DefaultValue(UnitRole.Main)]
		public UnitRole Role
		{
			get { return unitRole; }
			set {
                if (value != unitRole) {
					unitRole = value;
					CreateRoleBitmaps();
				}
			}
		}

        [DefaultValue(0)]
        public int MarginTop
        {
            get { return marginTop; }
            set { marginTop = value; }
        }

		/// <summary>
		/// Freezes playback on the current image; nothing is reset.
		/// </summary>
		public void Stop()
		{
			animTimer.Enabled = false;
			resumeTimer.Enabled = false;
		}
	
		private void Cleanup()
		{
            if (mainRoleBmp != null) {
                mainRoleBmp.Dispose();
                mainRoleBmp = null;
            }

            if (remoteRoleBmp != null) {
                remoteRoleBmp.Dispose();
                remoteRoleBmp = null;
            }
		}

		/// <summary>
		/// Clears the post-pause and queues the current story for resuming. Returns false, queuing
		/// nothing, when there is no story.
		/// </summary>
		private bool Resume()
		{
			postTicks = 0;

			if (storyToPlay != null)
			{
				resumeQueue.Enqueue(storyToPlay);
				return true;
			}

			return false;
		}

		private void EndResume()
		{
			resumeTimer.Enabled = false;

			// With no animation or no story found, the picture is replaced by a label showing the
			// animation's string value, or an empty string for None.
			if (animToPlay == AnimToPlay.None || storyToPlay == null)
			{
				PicBox.Visible = false;
				SetImage(null);
				LblAnim.Text = animToPlay != AnimToPlay.None ? animToPlay.GetStringValue() : String.Empty;
				LblAnim.Visible = true;
			}
			else {
                // Waits for loading to finish and rewinds the story before its first frame is
                // requested.
                storyToPlay.WaitLoaded();

                storyToPlay.Reset();

				LblAnim.Visible = false;
				PicBox.Visible = true;

                if (storyToPlay.HasOnlyOneFrame) {
                    SetImage(GetCombinedFrame(storyToPlay));
                }
                else {
                    animTimer.Interval = storyToPlay.FrameDuration;
                    animTimer.Enabled = true;
                }
			}
		}

		/// <summary>
		/// Each tick spends a pending post-pause tick first, then a pre-pause tick, and advances a
		/// frame only when both counters are zero.
		/// </summary>
		private void animTimer_Tick(object sender, EventArgs e)
		{
			if (postTicks > 0) {
				postTicks--;
			}
			else {
				if (preTicks > 0) {
					preTicks--;
				}
				else {
                    if (!storyToPlay.MoveNext()) {
                        bool okToEnd = true;
                        if (StoryEnded != null) {
                            CancelEventArgs args = new CancelEventArgs();
                            StoryEnded(this, args);
                            okToEnd = !args.Cancel;
                        }

                        if (okToEnd) {
                            storyToPlay.Reset();

                            // Example: with PostTicks 3, the three ticks after a reset change
                            // nothing, and the following tick shows the first frame again.
                            postTicks = storyToPlay.PostTicks;
                            resetted = true;
                        }
                    }
                    else {
                        SetImage(GetCombinedFrame(storyToPlay));

                        if (resetted)
                        {
                            preTicks = storyToPlay.PreTicks;
                            resetted = false;
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Advances the head of the queue one frame per tick. When it finishes, it is dequeued and
		/// the next head starts at its own interval. Once the queue is empty, EndResume starts the
		/// selected story.
		/// </summary>
		private void resumeTimer_Tick(object sender, EventArgs e)
		{
            if (resumeQueue.Count > 0) {
                Story resumeStoryToPlay = resumeQueue.Peek();

                if (resumeStoryToPlay.MoveNext()) {
                    SetImage(GetCombinedFrame(resumeStoryToPlay));
                }
                else {
                    resumeTimer.Enabled = false;
                    resumeQueue.Dequeue();
                    if (resumeQueue.Count > 0) {
                        resumeStoryToPlay = resumeQueue.Peek();
                        resumeTimer.Interval = resumeStoryToPlay.ResumeFrameDuration;
                        resumeTimer.Enabled = true;
                    }
                }
            }

            if (resumeQueue.Count == 0) {
                EndResume();
			}
		}
	
		private Bitmap GetCombinedFrame(Story story)
		{
    		// Centres the frame horizontally: a 300-wide frame in the 440-wide control starts at x
    		// 70.
    		return story.CombineFrames(mainRoleBmp, remoteRoleBmp, (Width - story.CombinedFrameWidth) / 2, marginTop);
		}

		/// <summary>
		/// The previous image is disposed after the swap, so an image passed in here must not be
		/// used anywhere else.
		/// </summary>
		private void SetImage(Image img)
		{
			Image oldImage = PicBox.Image;
			PicBox.Image = img;
            if (oldImage != null) {
                oldImage.Dispose();
            }
		}

		/// <summary>
		/// Each label is the text size plus 10 pixels wide and 2 pixels tall, with the text drawn
		/// at (5, 2). Only the bitmap for the current role gets the highlight. Colours are captured
		/// now, so later ForeColor or BackColor changes take effect only when the bitmaps are
		/// rebuilt.
		/// </summary>
		private void CreateRoleBitmaps()
		{
			Cleanup();

			using(Graphics gx = CreateGraphics())
			using(Pen pen = new Pen(RoleBackColor))
			using(SolidBrush brush = new SolidBrush(RoleBackColor))
			using(SolidBrush textBrush = new SolidBrush(ForeColor))
			using(Font font = new Font("Tahoma", 9.0f, FontStyle.Regular, GraphicsUnit.Point))
			{
				SizeF mainSize = gx.MeasureString(SharedResources.Main, font);
				SizeF remoteSize = gx.MeasureString(SharedResources.Remote, font);

				mainRoleBmp = new Bitmap((int)Math.Ceiling(mainSize.Width) + 10, (int)Math.Ceiling(mainSize.Height) + 2);
				remoteRoleBmp = new Bitmap((int)Math.Ceiling(remoteSize.Width) + 10, (int)Math.Ceiling(remoteSize.Height) + 2);

				using(Graphics mainGx = Graphics.FromImage(mainRoleBmp))
				using(Graphics remoteGx = Graphics.FromImage(remoteRoleBmp))
				{
					mainGx.Clear(BackColor);
					remoteGx.Clear(BackColor);

					if (unitRole == UnitRole.Main)
					{
						Rectangle rect = new Rectangle(0, 0, mainRoleBmp.Width, mainRoleBmp.Height);
						DrawRoleIndicator(mainGx, pen, brush, rect, 8);
					}
					else if (unitRole == UnitRole.Remote)
					{
						Rectangle rect = new Rectangle(0, 0, remoteRoleBmp.Width, remoteRoleBmp.Height);
						DrawRoleIndicator(remoteGx, pen, brush, rect, 8);
					}

					mainGx.DrawString(SharedResources.Main, font, textBrush, 5, 2);
					remoteGx.DrawString(SharedResources.Remote, font, textBrush, 5, 2);
				}
			}
		}

		/// <summary>
		/// Insets the rectangle by the pen width so the outline stays inside the bitmap, then joins
		/// four corner arcs, each in a radius-by-radius square.
		/// </summary>
		private static void DrawRoleIndicator(Graphics gx, Pen pen, Brush fillBrush, Rectangle rect, int radius)
		{
			int penWidth = Convert.ToInt32(Math.Ceiling(pen.Width));
			rect = Rectangle.Inflate(rect, -penWidth, -penWidth);
			pen.StartCap = LineCap.Round;
			pen.EndCap = LineCap.Round;

			using (GraphicsPath path = new GraphicsPath())
			{
				path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
				path.AddArc(rect.X + rect.Width - radius, rect.Y, radius, radius, 270, 90);
				path.AddArc(rect.X + rect.Width - radius, rect.Y + rect.Height - radius, radius, radius, 0, 90);
				path.AddArc(rect.X, rect.Y + rect.Height - radius, radius, radius, 90, 90);
				path.CloseAllFigures();

				gx.FillPath(fillBrush, path);
				gx.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// Stops both timers and frees the role bitmaps before base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				Stop();
				Cleanup();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The picture box fills the control. The label, added first and so in front, stays hidden
		/// until EndResume shows it.
		/// </summary>
		private void InitializeComponent()
		{
            this.PicBox = new System.Windows.Forms.PictureBox();
            this.LblAnim = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // PicBox
            // 
            this.PicBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PicBox.Location = new System.Drawing.Point(0, 0);
            this.PicBox.Margin = new System.Windows.Forms.Padding(0);
            this.PicBox.Name = "PicBox";
            this.PicBox.Size = new System.Drawing.Size(440, 200);
            this.PicBox.TabIndex = 0;
            this.PicBox.TabStop = false;
            // 
            // LblAnim
            // 
            this.LblAnim.AutoSize = true;
            this.LblAnim.Location = new System.Drawing.Point(28, 89);
            this.LblAnim.Name = "LblAnim";
            this.LblAnim.Size = new System.Drawing.Size(13, 13);
            this.LblAnim.TabIndex = 1;
            this.LblAnim.Text = "?";
            this.LblAnim.Visible = false;
            // 
            // StoryBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.LblAnim);
            this.Controls.Add(this.PicBox);
            this.Name = "StoryBox";
            this.Size = new System.Drawing.Size(440, 200);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
