/*
 * Shows an integer in a panel between a down button and an up button, and steps it by Increment
 * within Minimum and Maximum. After each click it calls IntermediateData on the SetupForm four
 * parent levels up. The first argument of that call depends on where the new value lies.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Otdr.MiniSeda
{
	public class xNumericUpDown : System.Windows.Forms.UserControl
	{
		#region Private Class Members

		/// <summary>
		/// minimum keeps the int default of 0, and the constructor sets maximum to 100 and
		/// increment to 1. None of the setters clamps the current value.
		/// </summary>
		private int minimum;
		private int maximum;
		private int controlValue;
		private int increment;
               
		#endregion
        private System.ComponentModel.IContainer components;
		private Ralsanex.Kernos.Windows.Forms.Panel panelDisplay;
		private Ralsanex.Kernos.Windows.Forms.Button btnUp;
		private Ralsanex.Kernos.Windows.Forms.Button btnDown;
		
		#region Constructors
		public xNumericUpDown()
		{
			maximum = 100;
			increment = 1;
			InitializeComponent();
		}
		#endregion

		#region Public Members
		public int Increment 
		{
			set { increment = value;}			
			get { return increment;}
		}

		public int Minimum 
		{
			set { minimum = value;}			
			get { return minimum;}
		}
		public int Maximum 
		{
			set { maximum = value;}
			get { return maximum;}
		}
		public int Value 
		{
			set 
			{				
				// Keeps controlValue and the panel text in step. The click handlers compare
				// against the parsed panel text, so it must hold an integer.
				controlValue = value;
				panelDisplay.Text = value.ToString();
			}
			get { return controlValue; }
		}
		#endregion

		#region Private Event Handlers
		private void btnUp_Click(object sender, System.EventArgs e)
        {
  		  if(Convert.ToInt32(panelDisplay.Text) < Maximum)
        	{
				// The step is clamped: at 98 with Increment 5 and Maximum 100, the value becomes
				// 100, not 103.
				Value = Math.Min(Value + Increment, Maximum);
				panelDisplay.Text = Value.ToString();
            }

			// After an up click, values above 6 send (false, false); the down handler sends (true,
			// false) for values below 7.
			if(Value > 6)
			{
				SetupForm parent = (SetupForm)this.Parent.Parent.Parent.Parent;
				parent.IntermediateData(false, false);
			}
		}

		private void btnDown_Click(object sender, System.EventArgs e)
        {
  			if (Convert.ToInt32(panelDisplay.Text) > Minimum)
			{
				Value = Math.Max(Value - Increment, Minimum);
				panelDisplay.Text = Value.ToString();
			}

			if(Value < 7)
			{
				SetupForm parent = (SetupForm)this.Parent.Parent.Parent.Parent;
				parent.IntermediateData(true, false);
			}
		}
		#endregion

		#region Clean up any resources being used.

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

		#endregion

		#region Windows Forms Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ralsanex.Otdr.MiniSeda.xNumericUpDown));
            this.panelDisplay = new Ralsanex.Kernos.Windows.Forms.Panel();
            this.btnUp = new Ralsanex.Kernos.Windows.Forms.Button();
            this.btnDown = new Ralsanex.Kernos.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelDisplay
            // 
            this.panelDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDisplay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.panelDisplay.Location = new System.Drawing.Point(24, 1);
            this.panelDisplay.Name = "panelDisplay";
            this.panelDisplay.Size = new System.Drawing.Size(80, 24);
            this.panelDisplay.TabIndex = 0;
            this.panelDisplay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // btnUp
            // 
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(103, 0);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 24);
            this.btnUp.TabIndex = 1;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.Location = new System.Drawing.Point(1, 0);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(24, 24);
            this.btnDown.TabIndex = 2;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // xNumericUpDown
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.panelDisplay);
            this.Name = "xNumericUpDown";
            this.Size = new System.Drawing.Size(129, 26);
            this.ResumeLayout(false);

		}
		#endregion
	}
	
}
