namespace Ralsanex.Kernos.MiniShell
{
	partial class AppSelector
	{
		private Ralsanex.Kernos.Windows.Forms.HeaderPanel headerPanel1;
		private System.Windows.Forms.Button btnSwitchTo;
		private System.Windows.Forms.Button btnCancel;
		private Ralsanex.Kernos.Windows.Forms.ListBox listProcesses;
		private Ralsanex.Kernos.Windows.Forms.Button btnShowKeyboard;
		private Ralsanex.Kernos.Windows.Forms.Button btnTakePrintScreen;
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppSelector));
			this.btnSwitchTo = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.headerPanel1 = new Ralsanex.Kernos.Windows.Forms.HeaderPanel();
			this.listProcesses = new Ralsanex.Kernos.Windows.Forms.ListBox();
			this.btnShowKeyboard = new Ralsanex.Kernos.Windows.Forms.Button();
			this.btnTakePrintScreen = new Ralsanex.Kernos.Windows.Forms.Button();
			this.headerPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSwitchTo
			// 
			resources.ApplyResources(this.btnSwitchTo, "btnSwitchTo");
			this.btnSwitchTo.Name = "btnSwitchTo";
			this.btnSwitchTo.Click += new System.EventHandler(this.btnSwitchTo_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// headerPanel1
			// 
			this.headerPanel1.BackColor = System.Drawing.Color.White;
			this.headerPanel1.BorderColor = System.Drawing.Color.SteelBlue;
			this.headerPanel1.Controls.Add(this.listProcesses);
			resources.ApplyResources(this.headerPanel1, "headerPanel1");
			this.headerPanel1.HeaderColor1 = System.Drawing.Color.White;
			this.headerPanel1.HeaderColor2 = System.Drawing.Color.SteelBlue;
			this.headerPanel1.HeaderHeight = 24;
			this.headerPanel1.HeaderTextColor = System.Drawing.Color.Black;
			this.headerPanel1.Name = "headerPanel1";
			this.headerPanel1.PanelColor = System.Drawing.Color.White;
			// 
			// listProcesses
			// 
			this.listProcesses.BackColor = System.Drawing.SystemColors.Window;
			this.listProcesses.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listProcesses.CheckBox = false;
			this.listProcesses.DrawFirstLineCentered = false;
			this.listProcesses.FirstLineStyle = System.Drawing.FontStyle.Regular;
			resources.ApplyResources(this.listProcesses, "listProcesses");
			this.listProcesses.IconSize = new System.Drawing.Size(32, 32);
			this.listProcesses.ItemHeight = 55;
			this.listProcesses.MouseWheelMode = Ralsanex.Kernos.Windows.Forms.MouseWheelMode.Mouse;
			this.listProcesses.Multiline = false;
			this.listProcesses.Name = "listProcesses";
			this.listProcesses.NextLineStyle = System.Drawing.FontStyle.Regular;
			this.listProcesses.SelectableItems = true;
			this.listProcesses.SelectedIndex = -1;
			this.listProcesses.VerticalScrollBarWidth = 20;
			this.listProcesses.VerticalScrollValue = 0;
			this.listProcesses.DoubleClick += new System.EventHandler(this.listProcesses_DoubleClick);
			// 
			// btnShowKeyboard
			// 
			this.btnShowKeyboard.ActiveBackColor = System.Drawing.SystemColors.Control;
			this.btnShowKeyboard.ActiveForeColor = System.Drawing.Color.AliceBlue;
			resources.ApplyResources(this.btnShowKeyboard, "btnShowKeyboard");
			this.btnShowKeyboard.BackColor = System.Drawing.SystemColors.Control;
			this.btnShowKeyboard.BackgroundImageDisabled = null;
			this.btnShowKeyboard.BackgroundImagePressed = null;
			this.btnShowKeyboard.BorderColor = System.Drawing.Color.SteelBlue;
			this.btnShowKeyboard.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.btnShowKeyboard.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnShowKeyboard.DisabledBackColor = System.Drawing.Color.AliceBlue;
			this.btnShowKeyboard.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
			this.btnShowKeyboard.DisabledForeColor = System.Drawing.SystemColors.GrayText;
			this.btnShowKeyboard.DisabledImage = null;
			this.btnShowKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("btnShowKeyboard.Image")));
			this.btnShowKeyboard.ImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnShowKeyboard.ImageMouseDown")));
			this.btnShowKeyboard.Name = "btnShowKeyboard";
			this.btnShowKeyboard.TransparentImage = true;
			this.btnShowKeyboard.Click += new System.EventHandler(this.btnShowKeyboard_Click);
			// 
			// btnTakePrintScreen
			// 
			this.btnTakePrintScreen.ActiveBackColor = System.Drawing.SystemColors.Control;
			this.btnTakePrintScreen.ActiveForeColor = System.Drawing.Color.AliceBlue;
			resources.ApplyResources(this.btnTakePrintScreen, "btnTakePrintScreen");
			this.btnTakePrintScreen.BackColor = System.Drawing.SystemColors.Control;
			this.btnTakePrintScreen.BackgroundImageDisabled = null;
			this.btnTakePrintScreen.BackgroundImagePressed = null;
			this.btnTakePrintScreen.BorderColor = System.Drawing.Color.SteelBlue;
			this.btnTakePrintScreen.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.btnTakePrintScreen.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnTakePrintScreen.DisabledBackColor = System.Drawing.Color.AliceBlue;
			this.btnTakePrintScreen.DisabledBorderColor = System.Drawing.SystemColors.GrayText;
			this.btnTakePrintScreen.DisabledForeColor = System.Drawing.SystemColors.GrayText;
			this.btnTakePrintScreen.DisabledImage = null;
			this.btnTakePrintScreen.Image = ((System.Drawing.Image)(resources.GetObject("btnTakePrintScreen.Image")));
			this.btnTakePrintScreen.ImageMouseDown = ((System.Drawing.Image)(resources.GetObject("btnTakePrintScreen.ImageMouseDown")));
			this.btnTakePrintScreen.Name = "btnTakePrintScreen";
			this.btnTakePrintScreen.TransparentImage = true;
			this.btnTakePrintScreen.Click += new System.EventHandler(this.btnTakePrintScreen_Click);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ControlBox = false;
			this.Controls.Add(this.btnTakePrintScreen);
			this.Controls.Add(this.btnShowKeyboard);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSwitchTo);
			this.Controls.Add(this.headerPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AppSelector";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.headerPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


	}
}
