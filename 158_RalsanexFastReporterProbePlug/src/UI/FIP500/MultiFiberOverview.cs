/*
 * Shows a measurement's overview image beside a panel of numbered buttons, one per fiber and
 * coloured by inspection verdict, plus a cable overview button tagged 0. The selected fiber number
 * lives in FiberSelectionSynchronizer: buttons write it, and its change event calls SelectFiber
 * only when the display type is "CABLECONNECTOR_MENU". SelectFiber swaps between the overview
 * picture and a single Fip500Image for the chosen fiber, and pnlButtons' Paint outlines the
 * matching button. UpdateView stores the fibers that SelectFiber reads and subscribes to the graph
 * context menu, which ClearView undoes. Copy and EditableType follow the same selection.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ProbePlug.Classes;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ProbePlug.UI.FIP500
{
	internal sealed class MultiFiberOverview : UserControl, ContractLayer.Interfaces.IEditFeatures
	{
		private const int BUTTON_SIZE = 32;

		private const int NO_OF_BUTTONS_IN_ROW = 8;
		/// <summary>
		/// Created once when the type is first used; the constructor is private, so this is the
		/// only instance.
		/// </summary>
		public static MultiFiberOverview Instance { get; } = new MultiFiberOverview();

		/// <summary>
		/// Docked over pnlImage and shown in place of the overview picture while a fiber number
		/// above 0 is selected.
		/// </summary>
		private readonly Fip500Image singleFiberImage = new Fip500Image();

		private IEnumerable<Fiber> fibers;

		private bool imagesAvailable;

		private IContainer components;
		private System.Windows.Forms.Panel pnlImage;
		private System.Windows.Forms.PictureBox pbOverviewImage;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Panel pnlButtonsArea;
		private System.Windows.Forms.Panel pnlButtons;

		private MultiFiberOverview()
		{
            InitializeComponent();
            lblMessage.Text = Ralsanex.FastReporter.ProbePlug.Properties.Resources.Message_ImageNotAvailable;
            singleFiberImage.Visible = false;
            pnlImage.Controls.Add(singleFiberImage);
            singleFiberImage.Dock = DockStyle.Fill;
			FiberSelectionSynchronizer.Instance.SelectedFiberNumberChanged += SelectedFiberNumberChanged;

			// On a non-physical PC the minimum scroll size is scaled from 96 dpi, e.g. at 144 dpi
			// a width of 400 becomes 400 * 144 / 96 = 600.
			if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
			{
				int dpiX;
				using (var graphics = CreateGraphics())
					dpiX = (int)graphics.DpiX;
				this.AutoScrollMinSize = new Size(this.AutoScrollMinSize.Width * dpiX / 96, this.AutoScrollMinSize.Height * dpiX / 96);
			}
		}

		public void UpdateView(FipMeasurement measurement, bool areImagesAvailable)
		{
			fibers = measurement.Fibers;
			imagesAvailable = areImagesAvailable;
			int fibersInARow = NO_OF_BUTTONS_IN_ROW;
			// The first connector's first row layout gives the buttons per row: "2" gives 2, any
			// other value gives its character count, e.g. "111111111111" gives 12. Without a
			// detected connector the default of 8 stays.
			if (measurement.DetectedConnector != null && measurement.DetectedConnector.Connectors.Length != 0)
			{
				string rowLayout = measurement.DetectedConnector.Connectors[0].RowLayouts[0];
				fibersInARow = (long.Parse(rowLayout) == 2L) ? 2 : rowLayout.Count();
			}
			SetOverviewImage(measurement);
			AddFiberSelectionButtons(fibersInARow);
			SelectFiber();
			// ClearView removes this handler again.
			ServiceRepository.HaViewControllerService.GraphContextMenu.Opening += GraphContextMenu_Opening;
		}

		public void ClearView()
		{
			pbOverviewImage.Image = null;
			// Buttons are copied out and removed from the panel before being disposed.
			Control[] oldButtons = pnlButtons.Controls.Cast<Control>().ToArray();
			pnlButtons.Controls.Clear();
			foreach (Control oldButton in oldButtons)
			{
				oldButton.Dispose();
			}
			singleFiberImage.ClearView();
			fibers = null;
			imagesAvailable = false;
			ResetImageView();
			ServiceRepository.HaViewControllerService.GraphContextMenu.Opening -= GraphContextMenu_Opening;
		}

		private void SetOverviewImage(FipMeasurement measurement)
		{
			// imagesAvailable was set by UpdateView just before this call.
			if (!imagesAvailable)
			{
				ShowImageNotAvailableMessage();
				return;
			}
			System.Drawing.Image image = Ralsanex.FastReporter.ProbePlug.Classes.FIP500.FipImageManagement.GetImage(measurement.CaptureImage, measurement.ResultImage, ProbeFileProcessing.ProbePlugSetting.ShowOverlay, 0, true);
			if (image == null)
			{
				ShowImageNotAvailableMessage();
			}
			else
			{
				pbOverviewImage.Image = image;
			}
		}

		private void ShowImageNotAvailableMessage()
		{
			pbOverviewImage.Visible = false;
			lblMessage.Visible = true;
		}

		private void ResetImageView()
		{
			pbOverviewImage.Visible = true;
			lblMessage.Visible = false;
			singleFiberImage.Visible = false;
		}

		private void AddFiberSelectionButtons(int fibersInARow)
		{
			// Each button takes 34 px (32 plus a 2 px gap) with a minimum of 150, e.g. 8 per row
			// gives 272 and 2 per row gives 150; non-physical PCs add 100.
			pnlButtons.Width = ((fibersInARow * 34) > 150 ? (fibersInARow * 34) : 150);
			if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
			{
				pnlButtons.Width += 100;
			}
			pnlButtonsArea.Width = pnlButtons.Width + 5;
			AddCableOverviewButton();
			int buttonIndex = 0;
			int x = 1;
			// Fiber rows start at y 78, below the 50 px overview button placed at y 1; rowCount
			// counts that button's row too.
			int y = 78;
			int rowCount = 2;
			foreach (Fiber fiber in fibers)
			{
				if (buttonIndex > 0 && buttonIndex % fibersInARow == 0)
				{
					rowCount++;
					x = 1;
					y += 34;
				}
				// At the minimum width only the first row is shifted right, starting at 40 (60 at
				// 250 px on a non-physical PC); later rows reset x to 1.
				if (pnlButtons.Width.Equals(150) && buttonIndex == 0)
				{
					x = 40;
				}
				if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc && pnlButtons.Width.Equals(250) && buttonIndex == 0)
				{
					x = 60;
				}
				Button button = CreateButton(fiber, x, y);
				pnlButtons.Controls.Add(button);
				if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
				{
					DpiSetter.SetSizeAndLocation(button);
				}
				x += 34;
				buttonIndex++;
			}
			// With 8 fibers in rows of 8, rowCount stays 2 and the height is 34 + 77 = 111; with
			// 12 fibers it becomes 3 and the height 145.
			pnlButtons.Height = (rowCount - 1) * 34 + 77;
			if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
			{
				DpiSetter.SetSizeAndLocation(pnlButtons);
			}
			SetButtonPanelLocation();
		}

		private void AddCableOverviewButton()
		{
			// Centres the 140 px button, leaving out the extra 100 px on non-physical PCs, e.g.
			// width 272 gives (272 - 140) / 2 = 66.
			int x = (HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc ? ((pnlButtons.Width - 140) / 2) : ((pnlButtons.Width - 140 - 100) / 2));
			if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc && pnlButtons.Width.Equals(250))
			{
				x += 20;
			}
			Button button = new Button
			{
				Location = new Point(x, 1),
				Size = new Size(140, 50),
				TabStop = false,
				FlatStyle = FlatStyle.Flat,
				Image = Properties.Resources.OverviewImage,
				ImageAlign = ContentAlignment.MiddleCenter,
				Tag = 0,
				BackColor = Color.FromArgb(200, 200, 200)
			};
			button.FlatAppearance.BorderColor = pnlButtons.BackColor;
			button.Click += CableOverviewButton_Click;
			if (!HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
			{
				DpiSetter.SetSizeAndLocation(button);
			}
			pnlButtons.Controls.Add(button);
		}

		private static void CableOverviewButton_Click(object sender, EventArgs e)
		{
			FiberSelectionSynchronizer.Instance.SelectedFiberNumber = 0;
		}

		private static Button CreateButton(Fiber fiber, int x, int y)
		{
			Button button = new Button
			{
				Text = fiber.FiberNumber.ToString(),
				Location = new Point(x, y),
				Size = new Size(32, 32)
			};
			// A fiber without a result counts as Undetermined and gets the grey colour.
			button.BackColor = GetBackColor(fiber.Result?.InspectionVerdict ?? Verdict.Undetermined);
			button.ForeColor = Color.White;
			button.TabStop = false;
			button.Tag = fiber.FiberNumber;
			button.FlatStyle = FlatStyle.Flat;
			button.Click += Button_Click;
			return button;
		}

		private static Color GetBackColor(Verdict status)
		{
			return status switch
			{
				Verdict.Pass => Color.FromArgb(0, 158, 42), 
				Verdict.Fail => Color.FromArgb(200, 0, 0), 
				_ => Color.FromArgb(210, 210, 210), 
			};
		}

		private void SetButtonPanelLocation()
		{
			Rectangle clientRectangle = pnlButtonsArea.ClientRectangle;
			// Centres the button panel vertically in its area, but never closer than 3 px to the
			// top.
			pnlButtons.Top = Math.Max((clientRectangle.Height - pnlButtons.Height) / 2, 3);
		}

		private void SelectFiber()
		{
			if (imagesAvailable)
			{
				// Number 0 or no fibers shows the overview picture, or the message when there is
				// none; any other number loads that fiber into singleFiberImage.
				if (!fibers.Any() || FiberSelectionSynchronizer.Instance.SelectedFiberNumber == 0)
				{
					FiberSelectionSynchronizer.Instance.SelectedFiberNumber = 0;
					bool hasOverviewImage = pbOverviewImage.Image != null;
					singleFiberImage.Visible = false;
					pbOverviewImage.Visible = hasOverviewImage;
					lblMessage.Visible = !hasOverviewImage;
				}
				else
				{
					pbOverviewImage.Visible = false;
					lblMessage.Visible = false;
					singleFiberImage.Visible = true;
					Fiber fiber = fibers.First((Fiber f) => f.FiberNumber == FiberSelectionSynchronizer.Instance.SelectedFiberNumber);
					singleFiberImage.ClearView();
					singleFiberImage.UpdateView(fiber);
				}
			}
			// Runs even without images, so the outline still follows the selection; Refresh raises
			// pnlButtons_Paint to redraw it.
			BringSelectedButtonInView();
			pnlButtons.Refresh();
		}

		private void BringSelectedButtonInView()
		{
			Button selectedButton = GetSelectedButton();
			if (selectedButton == null)
			{
				return;
			}
			ScrollControlIntoView(selectedButton);
		}

		private Button GetSelectedButton()
		{
			// The cast holds because every button added to pnlButtons gets an int Tag, either 0 or
			// a fiber number.
			return (from button in pnlButtons.Controls.OfType<Button>()
				where (int)button.Tag == FiberSelectionSynchronizer.Instance.SelectedFiberNumber
				select button).FirstOrDefault();
		}

		private System.Drawing.Image GetControlImage()
		{
			if (pbOverviewImage.Image == null)
			{
				return null;
			}
			Bitmap bitmap = new Bitmap(pbOverviewImage.ClientRectangle.Width, pbOverviewImage.ClientRectangle.Height);
			pbOverviewImage.DrawToBitmap(bitmap, pbOverviewImage.ClientRectangle);
			return bitmap;
		}

		private void pnlButtonsArea_Resize(object sender, EventArgs e)
		{
			SetButtonPanelLocation();
		}

		private static void Button_Click(object sender, EventArgs e)
		{
			if (!(sender is Button button))
			{
				return;
			}
			FiberSelectionSynchronizer.Instance.SelectedFiberNumber = (int)button.Tag;
		}

		private void SelectedFiberNumberChanged(object sender, EventArgs e)
		{
			if (Properties.ProbePlugSetting.Default.DisplayType == "CABLECONNECTOR_MENU")
			{
				SelectFiber();
			}
		}

		private void pnlButtons_Paint(object sender, PaintEventArgs e)
		{
			Button selectedButton = GetSelectedButton();
			if (selectedButton == null)
			{
				return;
			}
			// Draws a blue outline one pixel outside the button; Bounds are in pnlButtons
			// coordinates, the surface being painted.
			Rectangle rectangle = new Rectangle(selectedButton.Bounds.X - 1, selectedButton.Bounds.Y - 1, selectedButton.Bounds.Width + 1, selectedButton.Bounds.Height + 1);
			using (Pen pen = new Pen(Color.Blue))
			{
				e.Graphics.DrawRectangle(pen, rectangle);
			}
		}

		private void GraphContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// Only when the first selected measurement is a Fip500Measurement; the first menu item
			// is enabled only when the cursor is to the right of the button area.
			if (!(((ContractLayer.Interfaces.IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements[0] is Ralsanex.FastReporter.ProbePlug.Classes.Fip500Measurement))
			{
				return;
			}
			Point point = pnlButtonsArea.PointToClient(Cursor.Position);
			ServiceRepository.HaViewControllerService.GraphContextMenu.Items[0].Enabled = point.X > pnlButtonsArea.Width;
		}

		public void Copy()
		{
			// A selected fiber is copied by singleFiberImage; otherwise the overview picture is
			// copied, or nothing when it has no image.
			if (FiberSelectionSynchronizer.Instance.SelectedFiberNumber > 0)
			{
				singleFiberImage.Copy();
				return;
			}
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
				// Mirrors Copy: nothing in Viewing mode, the single image's answer while a fiber
				// is selected, otherwise Copy only if an overview image exists.
				if (ServiceRepository.FeatureController.Mode == ProbePlug.Enums.Mode.Viewing)
				{
					return ContractLayer.Enums.EditableFeatureType.None;
				}
				if (FiberSelectionSynchronizer.Instance.SelectedFiberNumber > 0)
				{
					return singleFiberImage.EditableType;
				}
				if (pbOverviewImage.Image != null)
				{
					return ContractLayer.Enums.EditableFeatureType.Copy;
				}
				return ContractLayer.Enums.EditableFeatureType.None;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiFiberOverview));
            this.pnlImage = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pbOverviewImage = new System.Windows.Forms.PictureBox();
            this.pnlButtonsArea = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.pnlImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverviewImage)).BeginInit();
            this.pnlButtonsArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlImage
            // 
            this.pnlImage.Controls.Add(this.pbOverviewImage);
            this.pnlImage.Controls.Add(this.lblMessage);
            resources.ApplyResources(this.pnlImage, "pnlImage");
            this.pnlImage.Name = "pnlImage";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // pbOverviewImage
            // 
            resources.ApplyResources(this.pbOverviewImage, "pbOverviewImage");
            this.pbOverviewImage.Name = "pbOverviewImage";
            this.pbOverviewImage.TabStop = false;
            // 
            // pnlButtonsArea
            // 
            this.pnlButtonsArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlButtonsArea.Controls.Add(this.pnlButtons);
            resources.ApplyResources(this.pnlButtonsArea, "pnlButtonsArea");
            this.pnlButtonsArea.Name = "pnlButtonsArea";
            this.pnlButtonsArea.Resize += new System.EventHandler(this.pnlButtonsArea_Resize);
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlButtons_Paint);
            // 
            // MultiFiberOverview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlImage);
            this.Controls.Add(this.pnlButtonsArea);
            this.Name = "MultiFiberOverview";
            this.pnlImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbOverviewImage)).EndInit();
            this.pnlButtonsArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
