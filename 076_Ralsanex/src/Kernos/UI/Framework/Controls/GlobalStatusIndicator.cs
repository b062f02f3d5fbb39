using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;

using Action = Ralsanex.Kernos.Framework.Core.Action;

namespace Ralsanex.Kernos.UI.Framework.Controls {
	/// <summary>
	/// Description r?sum?e de GlobalIndicatorPanel.
	/// </summary>
	public class GlobalStatusIndicator : GradientRoundedPanel {
		/// <summary>
		/// Only invoked through ExecuteClickAction, which skips it when null.
		/// </summary>
		private Action m_clickAction;
		private bool m_isMouseDown;
		/// <summary>
		/// Set on key-down, cleared by CancelEdition; while set the panel paints in its pressed
		/// style.
		/// </summary>
		private bool m_editing;
		/// <summary>
		/// Held true only while OnGlobalIndicatorClick notifies the edition observer, so
		/// EnterEditModeOnKeyDown cannot set m_editing during that notification.
		/// </summary>
		private bool m_lockEdition;

		private XAlarmListViewItem m_globalAlarmIndicator;
		private XAlarmListViewItem m_globalPassFailIndicator;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private RunningTimer m_runningTimer;
		private GlobalAlarmConfiguration m_alarmStatusConfiguration = GlobalAlarmConfiguration.PassFailAndAlarmStatus;
		private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_alarmListView;

		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="GlobalStatusIndicator"/>.
		/// </summary>
		public GlobalStatusIndicator() {
			// Created before InitializeComponent so that ConfigureAlarmStatus, called at the end
			// of the constructor, has both items to add.
			m_globalAlarmIndicator = new XAlarmListViewItem();
			m_globalPassFailIndicator = new XAlarmListViewItem();

			//Cette chaine d'appels est requise par le Concepteur Windows.Forms.
			InitializeComponent();

			// The single column's width is reset to the list view's width in OnResize, so 98 only
			// applies until the first resize.
			m_alarmListView.Columns.Add(new XAlarmListViewColumn(98));

			m_alarmListView.HistoryMode = HistoryMode.Fixed;

			m_globalPassFailIndicator.StringAlignment = StringAlignment.Center;
			m_globalAlarmIndicator.StringAlignment = StringAlignment.Center;

			m_globalPassFailIndicator.AlarmState = XAlarmState.NotAvailable;
			m_globalAlarmIndicator.AlarmState = XAlarmState.NotAvailable;

			// Turning off inheritance makes the pass/fail row ignore the list view's history
			// setting, so it never shows a history indicator.
			m_globalPassFailIndicator.InheritHistoryIndicatorPresence = false;
			m_globalPassFailIndicator.HistoryIndicatorPresent = false;

			// Clicks on either child run the click action, as the panel itself would.
			m_runningTimer.Click += new EventHandler(OnGlobalIndicatorClick);
			m_alarmListView.Click += new EventHandler(OnGlobalIndicatorClick);

			// Forwarding child presses to this control keeps the pressed look and the release
			// handling the same wherever the user touches.
			m_alarmListView.MouseDown += new MouseEventHandler(OnChildMouseDown);
			m_alarmListView.MouseUp += new MouseEventHandler(OnChildMouseUp);
			m_runningTimer.MouseDown += new MouseEventHandler(OnChildMouseDown);
			m_runningTimer.MouseUp += new MouseEventHandler(OnChildMouseUp);

			// Must run after InitializeComponent because it reads m_alarmListView.Height and fills
			// its item list.
			ConfigureAlarmStatus();
		}

		/// <summary>
		/// Obtient ou d?finit la m?thode grace ? laquelle les indicateurs d'?tats g?n?raux s'affichent.
		/// </summary>
		/// <value>
		/// La m?thode grace ? laquelle les indicateurs d'?tats g?n?raux s'affichent.
		/// </value>
		public GlobalAlarmConfiguration GlobalAlarmStatusConfiguration {
			get {
				return m_alarmStatusConfiguration;
			}
			set {
				// Rebuilding clears and re-adds the items, so it is skipped when the value does
				// not change.
				if(m_alarmStatusConfiguration != value) {
					m_alarmStatusConfiguration = value;
					ConfigureAlarmStatus();
				}
			}
		}

		/// <summary>
		/// Obtient ou d?finit une action ? executer lorsque l'objet est cliqu?.
		/// </summary>
		/// <value>
		/// Une action ? executer lorsque l'objet est cliqu?.
		/// </value>
		public Action ClickAction {
			get {
				return m_clickAction;
			}
			set {
				m_clickAction = value;
			}
		}

		/// <summary>
		/// Obtient ou d?finit l'?tat des alarmes.
		/// </summary>
		/// <value>
		/// L'?tat des alarmes.
		/// </value>
		public XAlarmState AlarmStatus {
			get {
				return m_globalAlarmIndicator.AlarmState;
			}
			set {
				m_globalAlarmIndicator.AlarmState = value;
			}
		}

		/// <summary>
		/// Obtient ou d?finit l'?tat de l'historique pour le controle.
		/// </summary>
		/// <value>
		/// L'?tat de l'historique pour le controle.
		/// </value>
		public XHistoryState HistoryState {
			get {
				return m_globalAlarmIndicator.HistoryState;
			}
			set {
				m_globalAlarmIndicator.HistoryState = value;
			}
		}

		/// <summary>
		/// Obtient ou definit le mode d'affichage des indicateurs d'historique ( seulement pour les items qui heritent le parametre d'historique du controle )
		/// </summary>
		/// <value>
		/// Le mode d'affichage des indicateurs d'historique.
		/// </value>
		public HistoryMode HistoryMode {
			get {
				return m_alarmListView.HistoryMode;
			}
			set {
				m_alarmListView.HistoryMode = value;
			}
		}

		/// <summary>
		/// Obtient ou d?finit le status Pass/Fail.
		/// </summary>
		/// <value>
		/// Le status Pass/Fail.
		/// </value>
		public XAlarmState PassFailStatus {
			get {
				return m_globalPassFailIndicator.AlarmState;
			}
			set {
				m_globalPassFailIndicator.AlarmState = value;
			}
		}

		/// <summary>
		/// Obtient ou d?finit la valeur de <see cref="Control.Text"/> de l'indicateur d'alarme.
		/// </summary>
		/// <value>
		/// La valeur de <see cref="Control.Text"/> de l'indicateur d'alarme.
		/// </value>
		public string AlarmStatusText {
			get {
				return m_globalAlarmIndicator.Text;
			}
			set {
				m_globalAlarmIndicator.Text = value;
			}
		}

		/// <summary>
		/// Obtient ou d?finit la valeur de <see cref="Control.Text"/> de l'indicateur Pass/Fail.
		/// </summary>
		/// <value>
		/// La valeur de <see cref="Control.Text"/> de l'indicateur Pass/Fail.
		/// </value>
		public string PassFailStatusText {
			get {
				return m_globalPassFailIndicator.Text;
			}
			set {
				m_globalPassFailIndicator.Text = value;
			}
		}

		/// <summary>
		/// Obtient ou d?finit la valeur de <see cref="Control.Enabled"/> de l'indicateur d'alarme.
		/// </summary>
		/// <value>
		/// La valeur de <see cref="Control.Enabled"/> de l'indicateur d'alarme.
		/// </value>
		public bool AlarmStatusEnabled {
			get {
				return m_globalAlarmIndicator.Enabled;
			}
			set {
				m_globalAlarmIndicator.Enabled = value;
			}
		}

		/// <summary>
		/// Obtient ou d?finit la valeur de <see cref="Control.Enabled"/> de l'indicateur pass/fail.
		/// </summary>
		/// <value>
		/// La valeur de <see cref="Control.Enabled"/> de l'indicateur pass/fail.
		/// </value>
		public bool PassFailStatusEnabled {
			get {
				return m_globalPassFailIndicator.Enabled;
			}
			set {
				m_globalPassFailIndicator.Enabled = value;
			}
		}

		/// <summary>
		/// Obtient ou d?finit la valeur de <see cref="XAlarmListViewItem.HistoryOn"/> de l'indicateur d'alarme.
		/// </summary>
		/// <value>
		/// La valeur de <see cref="XAlarmListViewItem.HistoryOn"/> de l'indicateur d'alarme.
		/// </value>
		public bool AlarmHistoryOn {
			get {
				return m_globalAlarmIndicator.HistoryOn;
			}
			set {
				m_globalAlarmIndicator.HistoryOn = value;
			}
		}

		/// <summary>
		/// Obtient l'objet servant ? afficher le temps ?coul?.
		/// </summary>
		/// <value>
		/// L'objet servant ? afficher le temps ?coul?.
		/// </value>
		public RunningTimer RunningTimer {
			get {
				return m_runningTimer;
			}
		}

		/// <summary>
		/// Obtient l'objet servant ? afficher les indicateurs d'alarme.
		/// </summary>
		/// <value>
		/// L'objet servant ? afficher les indicateurs d'alarme.
		/// </value>
		public XAlarmListView AlarmListView {
			get {
				return m_alarmListView;
			}
		}

		/// <summary>
		/// Obtient ou d?finit la police pour les indicateurs d'?tats et Pass\Fail.
		/// </summary>
		/// <value>
		/// La police pour les indicateurs d'?tats et Pass\Fail.
		/// </value>
		public Font GlobalIndicatorFont {
			get {
				return m_alarmListView.Font;
			}
			set {
				if(m_alarmListView.Font != value) {
					m_alarmListView.Font = value;
				}
			}
		}

		/// <summary>
		/// Obtient ou d?finit la police pour le controle d'affichage du temps ?coul?.
		/// </summary>
		/// <value>
		/// La police pour le controle d'affichage du temps ?coul?.
		/// </value>
		public Font RunningTimerFont {
			get {
				return m_runningTimer.Font;
			}
			set {
				if(m_runningTimer.Font != value) {
					m_runningTimer.Font = value;
				}
			}
		}

		/// <summary>
		/// Dessine l'objet lorsque le syst?me l?ve l'?v?nement <see cref="Control.Paint"/> .
		/// </summary>
		/// <param name="e">Un objet <see cref="PaintEventArgs"/> contenant les donn?es de l'?v?nement.</param>
		protected override void OnPaint(PaintEventArgs e) {
			// Drawing into an off-screen bitmap and copying it once avoids flicker from the
			// layered fills.
			using (Bitmap buffer = new Bitmap(Width, Height)) {
				using (Graphics bufferGraphics = Graphics.FromImage(buffer)) {
					// One pixel is removed from width and height so the outline drawn along these
					// bounds stays inside the control.
					Rectangle actualBounds = new Rectangle(0, 0, Width-1, Height-1);
					Color backColor = ((ISelectionPainter)this).PaintSelection ? RalsanexColors.FocusBackColor : RalsanexColors.PanelBackColor;

					Color gradientEndColor;
					Color gradientStartColor;
					ColorBlend gradientColorBlend;
					// Pressed or editing: dark at the top, light at the bottom, and fully
					// transparent back color between 20% and 80% of the height, giving a sunken
					// look.
					if(m_isMouseDown || m_editing) {
						gradientStartColor = Color.FromArgb(63, Color.Black);
						gradientEndColor = Color.FromArgb(127, Color.White);
						gradientColorBlend = new ColorBlend(4);
						gradientColorBlend.Colors[0] = gradientStartColor;
						gradientColorBlend.Colors[1] = Color.FromArgb(0, backColor);
						gradientColorBlend.Colors[2] = Color.FromArgb(0, backColor);
						gradientColorBlend.Colors[3] = gradientEndColor;
						gradientColorBlend.Positions[0] = 0f;
						gradientColorBlend.Positions[1] = 0.2f;
						gradientColorBlend.Positions[2] = 0.8f;
						gradientColorBlend.Positions[3] = 1f;
					}
					else {
						// At rest: the same faint white at top and bottom, fading to transparent
						// at the vertical middle (position 0.5).
						gradientEndColor = Color.FromArgb(60, Color.White);
						gradientStartColor = Color.FromArgb(63, Color.Black);
						gradientColorBlend = new ColorBlend(3);
						gradientColorBlend.Colors[0] = gradientEndColor;
						gradientColorBlend.Colors[1] = Color.FromArgb(0, backColor);
						gradientColorBlend.Colors[2] = gradientEndColor;
						gradientColorBlend.Positions[0] = 0f;
						gradientColorBlend.Positions[1] = 0.5f;
						gradientColorBlend.Positions[2] = 1f;
					}

					using(Brush backColorBrush = new SolidBrush(backColor)) {
						
						using(Brush bufferBackgroundFillBrush = new SolidBrush(BackColor)) {
							using(Pen bufferGradientPen = new Pen(RalsanexColors.FocusBackColor)) {
								using(LinearGradientBrush bufferVertGradientBrush = new LinearGradientBrush(actualBounds, gradientStartColor, gradientEndColor, LinearGradientMode.Vertical)) {
									bufferVertGradientBrush.InterpolationColors = gradientColorBlend;
									DrawRoundedGradient(bufferGraphics, bufferBackgroundFillBrush, backColorBrush, bufferVertGradientBrush, bufferGradientPen);
								}
							}
						}
					}

					e.Graphics.DrawImage(buffer, 0, 0);
				}
			}
		}

		/// <summary>
		/// Entre en mode d'?dition lors du passage du KeyDown.
		/// </summary>
		/// <returns>Retourne True pour marquer l'?v?nement comme ?tant trait?.</returns>
		public override bool EnterEditModeOnKeyDown() {
			// Repeated key-down events while already editing do nothing; the result is true in
			// every case, so the key is always reported as handled.
			if(!m_editing && !m_lockEdition) {
				m_editing = true;
				Invalidate();
			}
			return true;
		}

		/// <summary>
		/// Entre en mode d'?dition lors du passage du KeyUp.
		/// </summary>
		/// <returns>Retourne True pour marquer l'?v?nement comme ?tant trait?.</returns>
		public override bool EnterEditModeOnKeyUp() {
			// Key release finishes the edit, and that is when the click action runs.
			CancelEdition();
			return true;
		}

		/// <summary>
		/// Annule l'?dition en cours.
		/// </summary>
		public override void CancelEdition() {
			// Only acts while editing, so the action runs once per press even if this is called
			// several times. The action runs before the end of edit mode is raised.
			if(m_editing) {
				ExecuteClickAction();
				RaiseEndEditMode();
				m_editing = false;
				Invalidate();
			}
		}

		/// <summary>
		/// G?re l'?v?nement <see cref="Control.MouseDown"/> de l'objet.
		/// </summary>
		/// <param name="e">Un objet <see cref="MouseEventArgs"/> contenant les donn?es de l'?v?nement.</param>
		protected override void OnMouseDown(MouseEventArgs e) {
			// Only the left button of an enabled control starts a press.
			if(Enabled) {
				if(e.Button == MouseButtons.Left) {
					m_isMouseDown = true;
					Invalidate();
				}
			}
			base.OnMouseDown(e);
		}

		/// <summary>
		/// G?re l'?v?nement <see cref="Control.MouseUp"/> de l'objet.
		/// </summary>
		/// <param name="e">Un objet <see cref="MouseEventArgs"/> contenant les donn?es de l'?v?nement.</param>
		protected override void OnMouseUp(MouseEventArgs e) {
			// The action runs only when the press started on this control or a child; the flag is
			// cleared on every release.
			if(m_isMouseDown) {
				CancelEdition();
				Invalidate();
			}
			m_isMouseDown = false;
			base.OnMouseUp(e);
		}

		/// <summary>
		/// G?re l'?v?nement <see cref="Control.MouseUp"/> du controle enfant.
		/// </summary>
		/// <param name="sender">L'objet source de l'?v?nement.</param>
		/// <param name="e">Un objet <see cref="MouseEventArgs"/> contenant les donn?es de l'?v?nement.</param>
		private void OnChildMouseUp(object sender, MouseEventArgs e) {
			OnMouseUp(e);
		}

		/// <summary>
		/// G?re l'?v?nement <see cref="Control.MouseDown"/> du controle enfant.
		/// </summary>
		/// <param name="sender">L'objet source de l'?v?nement.</param>
		/// <param name="e">Un objet <see cref="MouseEventArgs"/> contenant les donn?es de l'?v?nement.</param>
		private void OnChildMouseDown(object sender, MouseEventArgs e) {
			OnMouseDown(e);
		}

		/// <summary>
		/// G?re l'?v?nement <see cref="Control.Click"/> de l'objet.
		/// </summary>
		/// <param name="e">Un objet <see cref="EventArgs"/> contenant les donn?es de l'?v?nement.</param>
		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
			// A click on the panel outside the children asks the observer to enter edit mode
			// instead of running the action directly.
			if(!m_editing && EditionObserver != null) {
				EditionObserver.NotifyEnterEditMode(this);
			}
		}

		/// <summary>
		/// G?re l'?v?nement <see cref="Control.Resize"/> de l'objet.
		/// </summary>
		/// <param name="e">Un objet <see cref="EventArgs"/> contenant les donn?es de l'?v?nement.</param>
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// Guards against an empty column list; the column is stretched to fill the list view.
			if(m_alarmListView.Columns.Count > 0) {
				m_alarmListView.Columns[0].Width = m_alarmListView.Width;
			}
		}

		/// <summary>
		/// Configure le contr?le ? partir du mode d'affichage des indicateurs d'alarmes. (ie. dans quel ordre ils s'affichent et lequel doit ?tre de la bonne taille).
		/// </summary>
		private void ConfigureAlarmStatus() {
			// The list is emptied first so each mode shows each indicator at most once. A value
			// matching no case leaves the list empty.
			m_alarmListView.Items.Clear();

			switch (m_alarmStatusConfiguration) {
				case GlobalAlarmConfiguration.PassFailAndAlarmStatus:
					m_alarmListView.Items.Add(m_globalPassFailIndicator);
					m_alarmListView.Items.Add(m_globalAlarmIndicator);
					// Two rows share the height; with the designer height of 38 each row is 19
					// pixels.
					m_alarmListView.ItemHeight = m_alarmListView.Height/2;
					m_alarmListView.HistoryIndicatorPresent = true;
					break;
				case GlobalAlarmConfiguration.AlarmStatusAndPassFail:
					m_alarmListView.Items.Add(m_globalAlarmIndicator);
					m_alarmListView.Items.Add(m_globalPassFailIndicator);
					m_alarmListView.ItemHeight = m_alarmListView.Height/2;
					m_alarmListView.HistoryIndicatorPresent = true;
					break;
				case GlobalAlarmConfiguration.AlarmStatusOnly:
					m_alarmListView.Items.Add(m_globalAlarmIndicator);
					// One row fills the height less one pixel; with a height of 38 this gives 37.
					m_alarmListView.ItemHeight = m_alarmListView.Height - 1;
					m_alarmListView.HistoryIndicatorPresent = true;
					break;
				case GlobalAlarmConfiguration.PassFailOnly:
					m_alarmListView.Items.Add(m_globalPassFailIndicator);
					m_alarmListView.ItemHeight = m_alarmListView.Height - 1;
					// The pass/fail row has no history indicator, so the history column is hidden
					// in this mode.
					m_alarmListView.HistoryIndicatorPresent = false;
					break;
			}
		}

		/// <summary>
		/// Execute l'action associ?e au controle.
		/// </summary>
		private void ExecuteClickAction() {
			if(m_clickAction != null) {
				m_clickAction.Execute();
			}
		}

		/// <summary>
		/// Action ? executer lors du clique sur les indicateurs d'?tats ou Pass\Fail.
		/// </summary>
		/// <param name="sender">L'objet source de l'?v?nement.</param>
		/// <param name="e">Un objet <see cref="EventArgs"/> contenant les donn?es de l'?v?nement.</param>
		private void OnGlobalIndicatorClick(object sender, EventArgs e) {
			// The action runs immediately here, so edit mode must not also run it on release.
			ExecuteClickAction();
			// If the observer calls back into EnterEditModeOnKeyDown while notified, this flag
			// keeps m_editing false, so CancelEdition will not execute the action a second time.
			m_lockEdition = true;
			if(!m_editing && EditionObserver != null) {
				EditionObserver.NotifyEnterEditMode(this);
			}
			m_lockEdition = false;
		}

		/// <summary>
		/// Lib?re les ressources utilis?es.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Code g?n?r? par le Concepteur de composants

		/// <summary>
		/// Initialise la cha?ne d'appels du constructeur pris en charge.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalStatusIndicator));
			this.m_runningTimer = new Ralsanex.Kernos.UI.Framework.Controls.RunningTimer();
			this.m_alarmListView = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
			this.SuspendLayout();
			// 
			// m_runningTimer
			// 
			this.m_runningTimer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_runningTimer.BackColor = System.Drawing.Color.Transparent;
			this.m_runningTimer.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.m_runningTimer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.m_runningTimer.Location = new System.Drawing.Point(4, 46);
			this.m_runningTimer.Name = "m_runningTimer";
			this.m_runningTimer.Size = new System.Drawing.Size(113, 24);
			this.m_runningTimer.TabIndex = 0;
			this.m_runningTimer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_runningTimer.TimerIcon = ((System.Drawing.Image)(resources.GetObject("m_runningTimer.TimerIcon")));
			this.m_runningTimer.Value = System.TimeSpan.Parse("1.10:01:21");
			// 
			// m_alarmListView
			// 
			this.m_alarmListView.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
			this.m_alarmListView.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_alarmListView.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
			this.m_alarmListView.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.m_alarmListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_alarmListView.BackColor = System.Drawing.Color.Transparent;
			this.m_alarmListView.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
			this.m_alarmListView.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
			this.m_alarmListView.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_alarmListView.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_alarmListView.HistoryIndicatorPresent = true;
			this.m_alarmListView.HistoryIndicatorWidth = 14;
			this.m_alarmListView.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
			this.m_alarmListView.ItemHeight = 20;
			this.m_alarmListView.Location = new System.Drawing.Point(4, 4);
			this.m_alarmListView.Name = "m_alarmListView";
			this.m_alarmListView.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
			this.m_alarmListView.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_alarmListView.Size = new System.Drawing.Size(112, 38);
			this.m_alarmListView.TabIndex = 10;
			// 
			// GlobalStatusIndicator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_alarmListView);
			this.Controls.Add(this.m_runningTimer);
			this.Name = "GlobalStatusIndicator";
			this.Size = new System.Drawing.Size(120, 75);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
