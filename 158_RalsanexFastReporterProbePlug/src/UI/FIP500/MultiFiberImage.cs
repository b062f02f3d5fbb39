/*
 * Lays out one Fip500Image per fiber in a grid of four columns inside pnlMain and keeps the
 * highlighted image in step with the shared FiberSelectionSynchronizer. UpdateView disposes the
 * old images, builds the new ones, sizes the panel and then applies the current selection, all
 * while painting is frozen. Arrow keys and clicks change the synchronizer's number, and its change
 * event calls SelectFiber back only when the display type setting is "MPOCONNECTOR_MENU". Copy
 * puts a bitmap of the panel on the clipboard.
 */
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.ProbePlug.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Ralsanex.FastReporter.ProbePlug.UI.FIP500
{
	internal sealed class MultiFiberImage : UserControl, ContractLayer.Interfaces.IEditFeatures
	{
		/// <summary>
		/// Nesting counter for FreezePainting: redraw is switched off when it goes from 0 to 1 and
		/// switched back on when it returns to 0.
		/// </summary>
		private int paintFrozen;

		private const int WM_SET_REDRAW = 11;

		private const int NUMBER_OF_FIBERS_IN_ROW = 4;

		private IContainer components;
		private System.Windows.Forms.Panel pnlMain;
		[DllImport("User32", EntryPoint = "SendMessage")]
		private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
		

		public MultiFiberImage()
		{
			InitializeComponent();
			FiberSelectionSynchronizer.Instance.SelectedFiberNumberChanged += SelectedFiberNumberChanged;
		}

		public void UpdateView(Fiber[] fibers, bool showOverlay)
		{
			// Frozen so pnlMain is not redrawn after every removal and addition; the matching
			// false at the end must always run for painting to resume.
			FreezePainting = true;
			// ToArray takes a copy first, because disposing a control also removes it from
			// pnlMain.Controls and would change the collection being enumerated.
			foreach (Control control in pnlMain.Controls.Cast<Control>().ToArray())
			{
				control.Dispose();
			}
			pnlMain.Controls.Clear();
			int left = 2;
			int top = 2;
			int columnIndex = 0;
			foreach (Fiber fiber in fibers)
			{
				Fip500Image fip500Image = new Fip500Image();
				fip500Image.UpdateView(fiber, showOverlay);
				fip500Image.Left = left;
				fip500Image.Top = top;
				fip500Image.ImageSelected += FiberImage_ImageSelected;
				left += fip500Image.Width + 8;
				// Each image sits 8 px right of the previous one; after the fourth, columnIndex
				// wraps to 0, so left returns to 2 and top moves down by the image height plus 2.
				columnIndex = (columnIndex + 1) % 4;
				if (columnIndex == 0)
				{
					left = 2;
					top += fip500Image.Height + 2;
				}
				pnlMain.Controls.Add(fip500Image);
			}
			// Ceiling division, e.g. 5 images give (5 + 3) / 4 = 2 rows; with a single row the
			// width covers only the fibers present, e.g. 3 images 100 px wide give 300 + 16 + 4 =
			// 320.
			int rowCount = (pnlMain.Controls.Count + 4 - 1) / 4;
			int columnCount = ((rowCount != 1) ? 4 : fibers.Length);
			if (pnlMain.Controls.Count > 0)
			{
				pnlMain.Width = pnlMain.Controls[0].Width * columnCount + (columnCount - 1) * 8 + 4;
				pnlMain.Height = rowCount * (pnlMain.Controls[0].Height + 2) + 2;
			}
			// Applied before unfreezing so the highlight appears in the same repaint as the new
			// images.
			SelectFiber();
			FreezePainting = false;
		}

		public void UpdateView(Fiber[] fibers)
		{
			UpdateView(fibers, ProbeFileProcessing.ProbePlugSetting.ShowOverlay);
		}

		public void ClearView()
		{
			foreach (object control in pnlMain.Controls)
			{
				if (control is Fip500Image fip500Image)
				{
					fip500Image.ClearView();
				}
			}
			foreach (Control control in pnlMain.Controls.Cast<Control>().ToArray())
			{
				control.Dispose();
			}
			pnlMain.Controls.Clear();
		}

		internal System.Drawing.Image GetControlImage()
		{
			Bitmap bitmap = new Bitmap(pnlMain.ClientRectangle.Width, pnlMain.ClientRectangle.Height);
			pnlMain.DrawToBitmap(bitmap, pnlMain.ClientRectangle);
			return bitmap;
		}

		/// <summary>
		/// Only the image matching the synchronizer's number and any image still marked selected
		/// are touched; the match becomes selected, others are cleared, and the match is scrolled
		/// into view.
		/// </summary>
		private void SelectFiber()
		{
			int selectedFiberNumber = FiberSelectionSynchronizer.Instance.SelectedFiberNumber;
			Fip500Image fip500Image = null;
			foreach (object control in pnlMain.Controls)
			{
				if (control is Fip500Image fip500Image2)
				{
					if (fip500Image2.FiberNumber == selectedFiberNumber || fip500Image2.IsSelected)
					{
						fip500Image2.IsSelected = fip500Image2.FiberNumber == selectedFiberNumber;
						if (fip500Image2.IsSelected)
						{
							fip500Image = fip500Image2;
						}
					}
				}
			}
			ScrollControlIntoView(fip500Image);
		}

		/// <summary>
		/// Numbers count from 1 in rows of four, so Up and Down move by 4 while Left and Right stop
		/// at row edges: from 5, (5 - 1) % 4 == 0 blocks Left; from 8, 8 % 4 == 0 blocks Right. The
		/// result is kept only if it lies between 1 and the number of images.
		/// </summary>
		private void ProcessKeyPressed(Keys keyData)
		{
			int fiberNumber = FiberSelectionSynchronizer.Instance.SelectedFiberNumber;
			switch (keyData)
			{
			default:
				return;
			case Keys.Up:
				fiberNumber -= 4;
				break;
			case Keys.Down:
				fiberNumber += 4;
				break;
			case Keys.Left:
				if ((fiberNumber - 1) % 4 == 0)
				{
					return;
				}
				fiberNumber--;
				break;
			case Keys.Right:
				if (fiberNumber % 4 == 0)
				{
					return;
				}
				fiberNumber++;
				break;
			}
			if (fiberNumber > 0 && fiberNumber <= pnlMain.Controls.Count)
			{
				FiberSelectionSynchronizer.Instance.SelectedFiberNumber = fiberNumber;
			}
		}

		/// <summary>
		/// Arrow keys are taken here, before the form uses them for focus movement; returning true
		/// marks them as handled.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
            switch (keyData)
            {
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					ProcessKeyPressed(keyData);
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private static void FiberImage_ImageSelected(object sender, EventArgs e)
		{
			if (!(sender is Fip500Image fip500Image))
			{
				return;
			}
			FiberSelectionSynchronizer.Instance.SelectedFiberNumber = fip500Image.FiberNumber;
			// Focusing the clicked image keeps keyboard input inside this control, so later arrow
			// keys reach ProcessCmdKey.
			fip500Image.Focus();
		}

		private void SelectedFiberNumberChanged(object sender, EventArgs e)
		{
			if (Properties.ProbePlugSetting.Default.DisplayType == "MPOCONNECTOR_MENU")
			{
				SelectFiber();
			}
		}

		/// <summary>
		/// Freezing counts only while the handle exists and the control is visible; an unfreeze
		/// with the counter at 0 does nothing. Each change sends WM_SET_REDRAW with wParam 0 (off)
		/// or 1 (on), and re-enabling invalidates the children so they repaint.
		/// </summary>
		private bool FreezePainting
		{
			set
			{
				if (value && IsHandleCreated && Visible)
				{
					if (paintFrozen++ == 0)
					{
						SendMessage(Handle, 11, 0, 0);
					}
					return;
				}
				if (paintFrozen != 0 && --paintFrozen == 0)
				{
					SendMessage(Handle, 11, 1, 0);
					Invalidate(invalidateChildren: true);
				}
			}
		}

		public void Copy()
		{
			System.Drawing.Image controlImage = GetControlImage();
			if (controlImage != null)
			{
				Clipboard.SetImage(controlImage);
			}
		}

		public void Cut()
		{
		}

		public void Paste()
		{
		}

		public void Delete()
		{
		}

		public ContractLayer.Enums.EditableFeatureType EditableType
		{
			get
			{
				// Copy is offered in every mode except Viewing.
				if (ServiceRepository.FeatureController.Mode != ProbePlug.Enums.Mode.Viewing)
				{
					return ContractLayer.Enums.EditableFeatureType.Copy;
				}
				return ContractLayer.Enums.EditableFeatureType.None;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				FiberSelectionSynchronizer.Instance.SelectedFiberNumberChanged -= SelectedFiberNumberChanged;
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiFiberImage));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // MultiFiberImage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = "MultiFiberImage";
            this.ResumeLayout(false);
        }
	}
}
