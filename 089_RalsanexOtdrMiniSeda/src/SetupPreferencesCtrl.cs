/*
 * Edits a SetupPreferences object through eight text boxes and four check boxes. Assigning
 * SetupPreferences, or calling UpdateForm with an object, copies the object's values into the
 * controls. UpdateSetup copies the control values back into that same object, so an object must be
 * assigned before UpdateSetup is called. Each text box also reports itself to the enclosing
 * SetupForm through LastControlLostFocus when it loses focus.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Otdr.Seda.AppModel;
using System.ComponentModel;

namespace Ralsanex.Otdr.MiniSeda
{
	public class SetupPreferencesCtrl : UserControl
	{
		/// <summary>
		/// Read by UpdateForm and written by UpdateSetup; both use it without a null check, so it
		/// must be set first.
		/// </summary>
		private Ralsanex.Otdr.Seda.AppModel.SetupPreferences setupPreferences;

		private void DeclareEvents()
		{
			// All eight text boxes share one handler instance, and the sender argument tells which
			// one lost focus.
			EventHandler ev = new EventHandler(Control_LostFocus);
            txtCompany.LostFocus += ev;			            
            txtCustomer.LostFocus += ev;
            txtOperator.LostFocus += ev;
            txtPrefix.LostFocus += ev;
			txtCableId.LostFocus += ev;
			txtJobID.LostFocus += ev;
			txtLocationA.LostFocus += ev;
			txtLocationB.LostFocus += ev;
		}

		private void Control_LostFocus(object sender, EventArgs e)
		{
			// Assumes the parent of this control's parent is a SetupForm. Any other chain makes
			// the cast throw InvalidCastException, and a missing parent throws
			// NullReferenceException.
			SetupForm parent = (SetupForm)this.Parent.Parent;
			parent.LastControlLostFocus = (System.Windows.Forms.Control)sender;			
		}

		public SetupPreferences SetupPreferences 
		{ 
			set 
			{             
				setupPreferences = value;
				// Assigning null stores null but leaves the controls showing the previous values.
				if(setupPreferences != null)
				{
					UpdateForm();
				}
			} 
			get 
			{ 
				return setupPreferences;
			} 
		}
		#region private methods
		
		/// <summary>
		/// Returns false for empty text, or for text that LimitCheck rejects against
		/// SetupInfo.NumberMin and NumberMax.
		/// </summary>
		private bool TextBoxValidation(System.Windows.Forms.TextBox txt)
		{
			bool valid = true;

			if( txt.Text == string.Empty)
			{
				valid = false;
			}
            else if (!LimitCheck(ref txt, AppModel.SetupInfo.NumberMin, AppModel.SetupInfo.NumberMax))
			{
				valid = false;
			}

			return valid;
		}

		private bool LimitCheck(ref System.Windows.Forms.TextBox txt, double min, double max)
		{
			bool valid = true;
			try
			{
				// The text is parsed as an int before it is widened to double. With limits 0..100,
				// "12" passes, while "12.5", "abc" or a too-large number makes Parse throw and the
				// catch returns false.
				double val = int.Parse(txt.Text);
				if( val < min || val > max)
				{
					valid = false;
				}
			}
			catch
			{
				valid = false;
			}
			return valid;
		}

		private void ShowError(string errorMessage)
		{
			// The control's own Text is used as the caption.
			MessageBox.Show(errorMessage, 
							this.Text, 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Exclamation, 
							MessageBoxDefaultButton.Button1 ) ;
		}
		#endregion
		#region Windows Forms Designer generated code

		private System.ComponentModel.IContainer components;
		private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxDefaultInformation;
		private System.Windows.Forms.TextBox txtPrefix;
		private System.Windows.Forms.Label lblFiberName;
		private System.Windows.Forms.TextBox txtOperator;
		private System.Windows.Forms.Label lblOperator;
		private System.Windows.Forms.TextBox txtCustomer;
		private System.Windows.Forms.Label lblCustomer;
		private System.Windows.Forms.TextBox txtCompany;
		private System.Windows.Forms.Label lblCompany;
		private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxCable;
		private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxAppendDateAndTime;
		private System.Windows.Forms.TextBox txtLocationB;
		private System.Windows.Forms.Label lblLocationB;
		private System.Windows.Forms.TextBox txtLocationA;
		private System.Windows.Forms.Label lblLocationA;
		private System.Windows.Forms.TextBox txtJobID;
		private System.Windows.Forms.Label lbljobId;
		private System.Windows.Forms.TextBox txtCableId;
		private System.Windows.Forms.Label lblCableId;
		private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxUseCableName;
		private Ralsanex.Kernos.Windows.Forms.CheckBox checkBoxUseLocationALocationB;
		private Ralsanex.Kernos.Windows.Forms.CheckBox checkFiberPrefix;

		#region Clean up any resources being used.

		/// <summary>
		/// components is disposed only when disposing is true, and base.Dispose runs in both cases.
		/// </summary>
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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ralsanex.Otdr.MiniSeda.SetupPreferencesCtrl));
            this.groupBoxDefaultInformation = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.lblFiberName = new System.Windows.Forms.Label();
            this.txtOperator = new System.Windows.Forms.TextBox();
            this.lblOperator = new System.Windows.Forms.Label();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.txtLocationB = new System.Windows.Forms.TextBox();
            this.lblLocationB = new System.Windows.Forms.Label();
            this.txtLocationA = new System.Windows.Forms.TextBox();
            this.lblLocationA = new System.Windows.Forms.Label();
            this.txtJobID = new System.Windows.Forms.TextBox();
            this.lbljobId = new System.Windows.Forms.Label();
            this.txtCableId = new System.Windows.Forms.TextBox();
            this.lblCableId = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.groupBoxCable = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.checkBoxUseLocationALocationB = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.checkFiberPrefix = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.checkBoxUseCableName = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.checkBoxAppendDateAndTime = new Ralsanex.Kernos.Windows.Forms.CheckBox();
            this.groupBoxDefaultInformation.SuspendLayout();
            this.groupBoxCable.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxDefaultInformation
            // 
            resources.ApplyResources(this.groupBoxDefaultInformation, "groupBoxDefaultInformation");
            this.groupBoxDefaultInformation.Controls.Add(this.txtPrefix);
            this.groupBoxDefaultInformation.Controls.Add(this.lblFiberName);
            this.groupBoxDefaultInformation.Controls.Add(this.txtOperator);
            this.groupBoxDefaultInformation.Controls.Add(this.lblOperator);
            this.groupBoxDefaultInformation.Controls.Add(this.txtCustomer);
            this.groupBoxDefaultInformation.Controls.Add(this.lblCustomer);
            this.groupBoxDefaultInformation.Controls.Add(this.txtLocationB);
            this.groupBoxDefaultInformation.Controls.Add(this.lblLocationB);
            this.groupBoxDefaultInformation.Controls.Add(this.txtLocationA);
            this.groupBoxDefaultInformation.Controls.Add(this.lblLocationA);
            this.groupBoxDefaultInformation.Controls.Add(this.txtJobID);
            this.groupBoxDefaultInformation.Controls.Add(this.lbljobId);
            this.groupBoxDefaultInformation.Controls.Add(this.txtCableId);
            this.groupBoxDefaultInformation.Controls.Add(this.lblCableId);
            this.groupBoxDefaultInformation.Controls.Add(this.txtCompany);
            this.groupBoxDefaultInformation.Controls.Add(this.lblCompany);
            this.groupBoxDefaultInformation.Name = "groupBoxDefaultInformation";
            // 
            // txtPrefix
            // 
            resources.ApplyResources(this.txtPrefix, "txtPrefix");
            this.txtPrefix.Name = "txtPrefix";
            // 
            // lblFiberName
            // 
            resources.ApplyResources(this.lblFiberName, "lblFiberName");
            this.lblFiberName.Name = "lblFiberName";
            // 
            // txtOperator
            // 
            resources.ApplyResources(this.txtOperator, "txtOperator");
            this.txtOperator.Name = "txtOperator";
            // 
            // lblOperator
            // 
            resources.ApplyResources(this.lblOperator, "lblOperator");
            this.lblOperator.Name = "lblOperator";
            // 
            // txtCustomer
            // 
            resources.ApplyResources(this.txtCustomer, "txtCustomer");
            this.txtCustomer.Name = "txtCustomer";
            // 
            // lblCustomer
            // 
            resources.ApplyResources(this.lblCustomer, "lblCustomer");
            this.lblCustomer.Name = "lblCustomer";
            // 
            // txtLocationB
            // 
            resources.ApplyResources(this.txtLocationB, "txtLocationB");
            this.txtLocationB.Name = "txtLocationB";
            // 
            // lblLocationB
            // 
            resources.ApplyResources(this.lblLocationB, "lblLocationB");
            this.lblLocationB.Name = "lblLocationB";
            // 
            // txtLocationA
            // 
            resources.ApplyResources(this.txtLocationA, "txtLocationA");
            this.txtLocationA.Name = "txtLocationA";
            // 
            // lblLocationA
            // 
            resources.ApplyResources(this.lblLocationA, "lblLocationA");
            this.lblLocationA.Name = "lblLocationA";
            // 
            // txtJobID
            // 
            resources.ApplyResources(this.txtJobID, "txtJobID");
            this.txtJobID.Name = "txtJobID";
            // 
            // lbljobId
            // 
            resources.ApplyResources(this.lbljobId, "lbljobId");
            this.lbljobId.Name = "lbljobId";
            // 
            // txtCableId
            // 
            resources.ApplyResources(this.txtCableId, "txtCableId");
            this.txtCableId.Name = "txtCableId";
            // 
            // lblCableId
            // 
            resources.ApplyResources(this.lblCableId, "lblCableId");
            this.lblCableId.Name = "lblCableId";
            // 
            // txtCompany
            // 
            resources.ApplyResources(this.txtCompany, "txtCompany");
            this.txtCompany.Name = "txtCompany";
            // 
            // lblCompany
            // 
            resources.ApplyResources(this.lblCompany, "lblCompany");
            this.lblCompany.Name = "lblCompany";
            // 
            // groupBoxCable
            // 
            resources.ApplyResources(this.groupBoxCable, "groupBoxCable");
            this.groupBoxCable.Controls.Add(this.checkBoxUseLocationALocationB);
            this.groupBoxCable.Controls.Add(this.checkFiberPrefix);
            this.groupBoxCable.Controls.Add(this.checkBoxUseCableName);
            this.groupBoxCable.Controls.Add(this.checkBoxAppendDateAndTime);
            this.groupBoxCable.Name = "groupBoxCable";
            // 
            // checkBoxUseLocationALocationB
            // 
            resources.ApplyResources(this.checkBoxUseLocationALocationB, "checkBoxUseLocationALocationB");
            this.checkBoxUseLocationALocationB.Name = "checkBoxUseLocationALocationB";
            // 
            // checkFiberPrefix
            // 
            resources.ApplyResources(this.checkFiberPrefix, "checkFiberPrefix");
            this.checkFiberPrefix.Name = "checkFiberPrefix";
            // 
            // checkBoxUseCableName
            // 
            resources.ApplyResources(this.checkBoxUseCableName, "checkBoxUseCableName");
            this.checkBoxUseCableName.Name = "checkBoxUseCableName";
            // 
            // checkBoxAppendDateAndTime
            // 
            resources.ApplyResources(this.checkBoxAppendDateAndTime, "checkBoxAppendDateAndTime");
            this.checkBoxAppendDateAndTime.Name = "checkBoxAppendDateAndTime";
            // 
            // SetupPreferencesCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxCable);
            this.Controls.Add(this.groupBoxDefaultInformation);
            this.Name = "SetupPreferencesCtrl";
            this.groupBoxDefaultInformation.ResumeLayout(false);
            this.groupBoxCable.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
		
		public SetupPreferencesCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must follow InitializeComponent, because the text boxes it subscribes to are created
			// there.
			DeclareEvents();
		}

		public bool SetupPreferencesValidation()
		{
			bool valid = true;
			

			return valid;
		}

		/// <summary>
		/// Copies every control into the held object. txtPrefix feeds both FiberName and Prefix, so
		/// after this call the two properties hold the same text.
		/// </summary>
		public void UpdateSetup()
		{
			setupPreferences.Company = txtCompany.Text;
			setupPreferences.Customer = txtCustomer.Text;
			setupPreferences.OperatorA = txtOperator.Text;
			setupPreferences.FiberName = txtPrefix.Text;
			setupPreferences.Prefix = txtPrefix.Text;
			setupPreferences.CableId = txtCableId.Text;
			setupPreferences.JobId = txtJobID.Text;
			setupPreferences.LocationA = txtLocationA.Text;
			setupPreferences.LocationB = txtLocationB.Text;

			setupPreferences.AppendDateTime = checkBoxAppendDateAndTime.Checked;
			setupPreferences.UseCableName = checkBoxUseCableName.Checked;
			setupPreferences.UseFiberPrefix = checkFiberPrefix.Checked;
			setupPreferences.UseLocationALoacationB = checkBoxUseLocationALocationB.Checked;

			
		}

		/// <summary>
		/// Replaces the held object and then fills the controls from it; a null argument throws on
		/// the first property read.
		/// </summary>
		public void UpdateForm(SetupPreferences preferences)
		{
			setupPreferences = preferences;
			txtCompany.Text = setupPreferences.Company;
			txtCustomer.Text = setupPreferences.Customer;
			txtOperator.Text = setupPreferences.OperatorA;
			txtPrefix.Text = setupPreferences.FiberName;
			txtCableId.Text = setupPreferences.CableId;
			txtJobID.Text = setupPreferences.JobId;
			txtLocationA.Text = setupPreferences.LocationA;
			txtLocationB.Text = setupPreferences.LocationB;
			// This second write to txtPrefix replaces the FiberName value written above, so the
			// box shows Prefix.
			txtPrefix.Text = setupPreferences.Prefix;

			checkBoxAppendDateAndTime.Checked = setupPreferences.AppendDateTime;
			checkBoxUseCableName.Checked = setupPreferences.UseCableName;
			checkFiberPrefix.Checked = setupPreferences.UseFiberPrefix;
			checkBoxUseLocationALocationB.Checked = setupPreferences.UseLocationALoacationB;
		}

		/// <summary>
		/// Refills the controls from the object already held, as the SetupPreferences setter does
		/// after an assignment.
		/// </summary>
		public void UpdateForm()
		{
			txtCompany.Text = setupPreferences.Company;
			txtCustomer.Text = setupPreferences.Customer;
			txtOperator.Text = setupPreferences.OperatorA;
			txtPrefix.Text = setupPreferences.FiberName;
			txtCableId.Text = setupPreferences.CableId;
			txtJobID.Text = setupPreferences.JobId;
			txtLocationA.Text = setupPreferences.LocationA;
			txtLocationB.Text = setupPreferences.LocationB;
			txtPrefix.Text = setupPreferences.Prefix;

			checkBoxAppendDateAndTime.Checked = setupPreferences.AppendDateTime;
			checkBoxUseCableName.Checked = setupPreferences.UseCableName;
			checkFiberPrefix.Checked = setupPreferences.UseFiberPrefix;
			checkBoxUseLocationALocationB.Checked = setupPreferences.UseLocationALoacationB;
		}
	}
}
