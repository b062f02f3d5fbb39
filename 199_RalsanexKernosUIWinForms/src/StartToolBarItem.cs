/*
 * A toolbar button that switches between a start face and a stop face. Each face has its own text
 * and its own normal and pressed images, while one disabled image serves both. UpdateButton copies
 * the face chosen by StopState into the base item's Text and image properties, and the text
 * setters and the StopState setter call it. Clicks arrive through the owning panel's
 * ToolBarItemClicked event, which the ToolBar setter subscribes to, and become ButtonClick
 * followed by either StartPressed or StopPressed.
 */
using System;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms
{
	public class StartToolBarItem : ToolBarItem
    {
		/// <summary>
		/// The image sets for both faces are built once here, and UpdateButton swaps them in by
		/// reference instead of loading resources again.
		/// </summary>
		private readonly ScaledImages startNormalImages;
		private readonly ScaledImages startPressedImages;
		private readonly ScaledImages stopNormalImages;
		private readonly ScaledImages stopPressedImages;
		
		public StartToolBarItem()
		{
			startNormalImages =
				new ScaledImages(Properties.PDResources.StartNormal);
			startPressedImages =
				new ScaledImages(Properties.PDResources.StartPressed);
			stopNormalImages =
				new ScaledImages(Properties.PDResources.StopNormal);
			stopPressedImages =
				new ScaledImages(Properties.PDResources.StopPressed);
			
			// The item starts on the start face, which matches the false default of StopState.
			this.NormalImages = startNormalImages;
			this.PressedImages = startPressedImages;
			this.DisabledImages =
				new ScaledImages(Properties.PDResources.StartStopDisabled);
			this.Font = RalsanexFonts.CreateDefaultBold();
			this.ForeColor = RalsanexColors.NormalText;
			this.ImageTextRelation = ImageAndTextRelation.TextOverImage;
		}
		
		public event EventHandler ButtonClick;
		
		public event EventHandler StartPressed;
		
		public event EventHandler StopPressed;

		public override ToolBarPanel ToolBar
		{
			get { return base.ToolBar; }
			internal set
			{
				// Detach from the previous panel before assigning, so a reassignment leaves the
				// handler attached only to the current panel and one click is not handled twice.
				if (base.ToolBar != null)
					base.ToolBar.ToolBarItemClicked -= 
						OnToolBarItemClicked;
				base.ToolBar = value;
				if (base.ToolBar != null)
					base.ToolBar.ToolBarItemClicked += 
						OnToolBarItemClicked;
			}
		}

		string startText;
		public string StartText
		{
			get { return startText; }
			set
			{
				// The text is only stored here, and UpdateButton decides whether it shows. Setting
				// StartText while in stop state changes nothing visible until the state flips
				// back.
				startText = value;
				UpdateButton();
				PaintRequest();
			}
		}
		
		string stopText;
		public string StopText
		{
			get { return stopText; }
			set
			{
				stopText = value;
				UpdateButton();
				PaintRequest();
			}
		}
		
		string subText;
		public string SubText
		{
			get { return subText; }
			set
			{
				if (value != subText)
				{
					subText = value;
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// When true, each click flips StopState before the events are raised. When false, the
		/// owner has to set StopState itself.
		/// </summary>
		bool autoToggle;
		[System.ComponentModel.DefaultValue(false)]
		public bool AutoToggle
		{
			get { return autoToggle; }
			set
			{
				autoToggle = value;
			}
		}

		private bool stopState;
		[System.ComponentModel.DefaultValue(false)]
		public bool StopState
		{
			get { return stopState; }
			set
			{
				// The face is swapped only when the state actually changes.
				if (value != stopState)
				{
					stopState = value;
					UpdateButton();
				}
			}
		}
		
		internal override bool IsStartButton
		{
			get { return true; }
		}
		
		private void OnToolBarItemClicked(object sender,
			ToolBarItemEventArgs args)
		{
			// The pressed event is chosen from the state before any toggle. For example, with
			// AutoToggle on and StopState false, a click sets StopState to true, raises
			// ButtonClick, then raises StartPressed.
			bool oldStopState = stopState;
			if (autoToggle)
			{
				stopState = !stopState;
				UpdateButton();
			}
			if (ButtonClick != null)
				ButtonClick(this, EventArgs.Empty);
			EventHandler handler =
				(oldStopState) ? StopPressed : StartPressed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
		
		private void UpdateButton()
		{
			if (stopState)
			{
				this.Text = stopText;
				this.NormalImages = stopNormalImages;
				this.PressedImages = stopPressedImages;
			}
			else
			{
				this.Text = startText;
				this.NormalImages = startNormalImages;
				this.PressedImages = startPressedImages;
			}
		}
    }
}
