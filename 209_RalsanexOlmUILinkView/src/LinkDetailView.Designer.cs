namespace Ralsanex.Olm.UI.LinkView
{
    sealed partial class LinkDetailView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBorderTop = new System.Windows.Forms.Panel();
            this.pnlBorderBottom = new System.Windows.Forms.Panel();
            this.pnlBorderLeft = new System.Windows.Forms.Panel();
            this.pnlBorderRight = new System.Windows.Forms.Panel();
            this.pnlPPMBorder = new System.Windows.Forms.Panel();
            this.pnlOlmBorder = new System.Windows.Forms.Panel();
            this.pnlResultOlm = new System.Windows.Forms.Panel();
            this.pnlResultOlmWaveLengthFourth = new System.Windows.Forms.Panel();
            this.lblOlmWavelengthFourthORL = new System.Windows.Forms.Label();
            this.lblOlmFourthWavelengthLoss = new System.Windows.Forms.Label();
            this.lblOlmWaveLengthFourth = new System.Windows.Forms.Label();
            this.pnlOlmWaveLengthThirdHeader = new System.Windows.Forms.Panel();
            this.lblOlmWavelengthThirdORL = new System.Windows.Forms.Label();
            this.lblOlmThirdWavelengthLoss = new System.Windows.Forms.Label();
            this.lblOlmWaveLengthThird = new System.Windows.Forms.Label();
            this.pnlOlmResultWavelengthEndHeader = new System.Windows.Forms.Panel();
            this.lblOlmResultWaveLengthEnd = new System.Windows.Forms.Label();
            this.pnlResultOlmWaveLengthSecond = new System.Windows.Forms.Panel();
            this.lblOlmWavelengthSecondORL = new System.Windows.Forms.Label();
            this.lblOlmSecondWavelengthLoss = new System.Windows.Forms.Label();
            this.lblOlmWaveLengthSecond = new System.Windows.Forms.Label();
            this.pnlResultOlmWaveLengthFirst = new System.Windows.Forms.Panel();
            this.lblOlmWavelengthFirstORL = new System.Windows.Forms.Label();
            this.lblOlmFirstWavelengthLoss = new System.Windows.Forms.Label();
            this.lblOlmWaveLengthFirst = new System.Windows.Forms.Label();
            this.pnlResultOlmHeader = new System.Windows.Forms.Panel();
            this.lblOlmLinkORLHeader = new System.Windows.Forms.Label();
            this.lblOlmLinkLossHeader = new System.Windows.Forms.Label();
            this.lblOlmHeader = new System.Windows.Forms.Label();
            this.pnlOlmResultBottomBoarder = new System.Windows.Forms.Panel();
            this.pnlOlmResultRightBoarder = new System.Windows.Forms.Panel();
            this.pnlOlmResultLeftBoarder = new System.Windows.Forms.Panel();
            this.pnlResultPPM = new System.Windows.Forms.Panel();
            this.lblPPMWaveLengthSecond = new System.Windows.Forms.Label();
            this.lblPPMWaveLengthFirst = new System.Windows.Forms.Label();
            this.pnlPPMWaveLengthHeader = new System.Windows.Forms.Panel();
            this.lblPPMWaveLengthSecondHeader = new System.Windows.Forms.Label();
            this.lblPPMWaveLengthFirstHeader = new System.Windows.Forms.Label();
            this.lblResultPPMHeader = new System.Windows.Forms.Label();
            this.pnlPPMResultBottomBoarder = new System.Windows.Forms.Panel();
            this.pnlPPMResultLeftBoarder = new System.Windows.Forms.Panel();
            this.pnlPPMResultRightBoarder = new System.Windows.Forms.Panel();
            this.pnlResultStatus = new System.Windows.Forms.Panel();
            this.lblGlobalResult = new System.Windows.Forms.Label();
            this.picBoxGlobalResult = new System.Windows.Forms.PictureBox();
            this.lblResultStatusHeader = new System.Windows.Forms.Label();
            this.pnlGlobalResultBottomBoarder = new System.Windows.Forms.Panel();
            this.pnlGlobalResultRightBoarder = new System.Windows.Forms.Panel();
            this.pnlGlobalResultLeftBoarder = new System.Windows.Forms.Panel();
            this.pnlResultOlm.SuspendLayout();
            this.pnlResultOlmWaveLengthFourth.SuspendLayout();
            this.pnlOlmWaveLengthThirdHeader.SuspendLayout();
            this.pnlOlmResultWavelengthEndHeader.SuspendLayout();
            this.pnlResultOlmWaveLengthSecond.SuspendLayout();
            this.pnlResultOlmWaveLengthFirst.SuspendLayout();
            this.pnlResultOlmHeader.SuspendLayout();
            this.pnlResultPPM.SuspendLayout();
            this.pnlPPMWaveLengthHeader.SuspendLayout();
            this.pnlResultStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGlobalResult)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBorderTop
            // 
            this.pnlBorderTop.BackColor = System.Drawing.Color.White;
            this.pnlBorderTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBorderTop.Location = new System.Drawing.Point(0, 0);
            this.pnlBorderTop.Name = "pnlBorderTop";
            this.pnlBorderTop.Size = new System.Drawing.Size(571, 5);
            this.pnlBorderTop.TabIndex = 8;
            // 
            // pnlBorderBottom
            // 
            this.pnlBorderBottom.BackColor = System.Drawing.Color.White;
            this.pnlBorderBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBorderBottom.Location = new System.Drawing.Point(0, 96);
            this.pnlBorderBottom.Name = "pnlBorderBottom";
            this.pnlBorderBottom.Size = new System.Drawing.Size(571, 4);
            this.pnlBorderBottom.TabIndex = 7;
            // 
            // pnlBorderLeft
            // 
            this.pnlBorderLeft.BackColor = System.Drawing.Color.White;
            this.pnlBorderLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBorderLeft.Location = new System.Drawing.Point(0, 5);
            this.pnlBorderLeft.Name = "pnlBorderLeft";
            this.pnlBorderLeft.Size = new System.Drawing.Size(4, 91);
            this.pnlBorderLeft.TabIndex = 6;
            // 
            // pnlBorderRight
            // 
            this.pnlBorderRight.BackColor = System.Drawing.Color.White;
            this.pnlBorderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBorderRight.Location = new System.Drawing.Point(567, 5);
            this.pnlBorderRight.Name = "pnlBorderRight";
            this.pnlBorderRight.Size = new System.Drawing.Size(4, 91);
            this.pnlBorderRight.TabIndex = 5;
            // 
            // pnlPPMBorder
            // 
            this.pnlPPMBorder.BackColor = System.Drawing.Color.White;
            this.pnlPPMBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPPMBorder.Location = new System.Drawing.Point(413, 5);
            this.pnlPPMBorder.Name = "pnlPPMBorder";
            this.pnlPPMBorder.Size = new System.Drawing.Size(4, 91);
            this.pnlPPMBorder.TabIndex = 3;
            // 
            // pnlOlmBorder
            // 
            this.pnlOlmBorder.BackColor = System.Drawing.Color.White;
            this.pnlOlmBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOlmBorder.Location = new System.Drawing.Point(261, 5);
            this.pnlOlmBorder.Name = "pnlOlmBorder";
            this.pnlOlmBorder.Size = new System.Drawing.Size(4, 91);
            this.pnlOlmBorder.TabIndex = 1;
            // 
            // pnlResultOlm
            // 
            this.pnlResultOlm.BackColor = System.Drawing.Color.White;
            this.pnlResultOlm.Controls.Add(this.pnlResultOlmWaveLengthFourth);
            this.pnlResultOlm.Controls.Add(this.pnlOlmWaveLengthThirdHeader);
            this.pnlResultOlm.Controls.Add(this.pnlOlmResultWavelengthEndHeader);
            this.pnlResultOlm.Controls.Add(this.pnlResultOlmWaveLengthSecond);
            this.pnlResultOlm.Controls.Add(this.pnlResultOlmWaveLengthFirst);
            this.pnlResultOlm.Controls.Add(this.pnlResultOlmHeader);
            this.pnlResultOlm.Controls.Add(this.pnlOlmResultBottomBoarder);
            this.pnlResultOlm.Controls.Add(this.pnlOlmResultRightBoarder);
            this.pnlResultOlm.Controls.Add(this.pnlOlmResultLeftBoarder);
            this.pnlResultOlm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResultOlm.Location = new System.Drawing.Point(4, 5);
            this.pnlResultOlm.Name = "pnlResultOlm";
            this.pnlResultOlm.Size = new System.Drawing.Size(257, 91);
            this.pnlResultOlm.TabIndex = 0;
            // 
            // pnlResultOlmWaveLengthFourth
            // 
            this.pnlResultOlmWaveLengthFourth.BackColor = System.Drawing.Color.White;
            this.pnlResultOlmWaveLengthFourth.Controls.Add(this.lblOlmWavelengthFourthORL);
            this.pnlResultOlmWaveLengthFourth.Controls.Add(this.lblOlmFourthWavelengthLoss);
            this.pnlResultOlmWaveLengthFourth.Controls.Add(this.lblOlmWaveLengthFourth);
            this.pnlResultOlmWaveLengthFourth.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlResultOlmWaveLengthFourth.Location = new System.Drawing.Point(333, 0);
            this.pnlResultOlmWaveLengthFourth.Name = "pnlResultOlmWaveLengthFourth";
            this.pnlResultOlmWaveLengthFourth.Size = new System.Drawing.Size(79, 81);
            this.pnlResultOlmWaveLengthFourth.TabIndex = 0;
            // 
            // lblOlmWavelengthFourthORL
            // 
            this.lblOlmWavelengthFourthORL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOlmWavelengthFourthORL.BackColor = System.Drawing.Color.White;
            this.lblOlmWavelengthFourthORL.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmWavelengthFourthORL.Location = new System.Drawing.Point(0, 55);
            this.lblOlmWavelengthFourthORL.Name = "lblOlmWavelengthFourthORL";
            this.lblOlmWavelengthFourthORL.Size = new System.Drawing.Size(75, 18);
            this.lblOlmWavelengthFourthORL.TabIndex = 0;
            this.lblOlmWavelengthFourthORL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOlmFourthWavelengthLoss
            // 
            this.lblOlmFourthWavelengthLoss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOlmFourthWavelengthLoss.BackColor = System.Drawing.Color.White;
            this.lblOlmFourthWavelengthLoss.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmFourthWavelengthLoss.Location = new System.Drawing.Point(0, 33);
            this.lblOlmFourthWavelengthLoss.Name = "lblOlmFourthWavelengthLoss";
            this.lblOlmFourthWavelengthLoss.Size = new System.Drawing.Size(75, 18);
            this.lblOlmFourthWavelengthLoss.TabIndex = 1;
            this.lblOlmFourthWavelengthLoss.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOlmWaveLengthFourth
            // 
            this.lblOlmWaveLengthFourth.BackColor = System.Drawing.Color.White;
            this.lblOlmWaveLengthFourth.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOlmWaveLengthFourth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblOlmWaveLengthFourth.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOlmWaveLengthFourth.Location = new System.Drawing.Point(0, 0);
            this.lblOlmWaveLengthFourth.Name = "lblOlmWaveLengthFourth";
            this.lblOlmWaveLengthFourth.Size = new System.Drawing.Size(79, 23);
            this.lblOlmWaveLengthFourth.TabIndex = 2;
            this.lblOlmWaveLengthFourth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlOlmWaveLengthThirdHeader
            // 
            this.pnlOlmWaveLengthThirdHeader.BackColor = System.Drawing.Color.White;
            this.pnlOlmWaveLengthThirdHeader.Controls.Add(this.lblOlmWavelengthThirdORL);
            this.pnlOlmWaveLengthThirdHeader.Controls.Add(this.lblOlmThirdWavelengthLoss);
            this.pnlOlmWaveLengthThirdHeader.Controls.Add(this.lblOlmWaveLengthThird);
            this.pnlOlmWaveLengthThirdHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOlmWaveLengthThirdHeader.Location = new System.Drawing.Point(254, 0);
            this.pnlOlmWaveLengthThirdHeader.Name = "pnlOlmWaveLengthThirdHeader";
            this.pnlOlmWaveLengthThirdHeader.Size = new System.Drawing.Size(79, 81);
            this.pnlOlmWaveLengthThirdHeader.TabIndex = 1;
            // 
            // lblOlmWavelengthThirdORL
            // 
            this.lblOlmWavelengthThirdORL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOlmWavelengthThirdORL.BackColor = System.Drawing.Color.White;
            this.lblOlmWavelengthThirdORL.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmWavelengthThirdORL.Location = new System.Drawing.Point(2, 54);
            this.lblOlmWavelengthThirdORL.Name = "lblOlmWavelengthThirdORL";
            this.lblOlmWavelengthThirdORL.Size = new System.Drawing.Size(75, 18);
            this.lblOlmWavelengthThirdORL.TabIndex = 0;
            this.lblOlmWavelengthThirdORL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOlmThirdWavelengthLoss
            // 
            this.lblOlmThirdWavelengthLoss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOlmThirdWavelengthLoss.BackColor = System.Drawing.Color.White;
            this.lblOlmThirdWavelengthLoss.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmThirdWavelengthLoss.Location = new System.Drawing.Point(2, 33);
            this.lblOlmThirdWavelengthLoss.Name = "lblOlmThirdWavelengthLoss";
            this.lblOlmThirdWavelengthLoss.Size = new System.Drawing.Size(75, 18);
            this.lblOlmThirdWavelengthLoss.TabIndex = 1;
            this.lblOlmThirdWavelengthLoss.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOlmWaveLengthThird
            // 
            this.lblOlmWaveLengthThird.BackColor = System.Drawing.Color.White;
            this.lblOlmWaveLengthThird.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOlmWaveLengthThird.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblOlmWaveLengthThird.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOlmWaveLengthThird.Location = new System.Drawing.Point(0, 0);
            this.lblOlmWaveLengthThird.Name = "lblOlmWaveLengthThird";
            this.lblOlmWaveLengthThird.Size = new System.Drawing.Size(79, 23);
            this.lblOlmWaveLengthThird.TabIndex = 2;
            this.lblOlmWaveLengthThird.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlOlmResultWavelengthEndHeader
            // 
            this.pnlOlmResultWavelengthEndHeader.BackColor = System.Drawing.Color.White;
            this.pnlOlmResultWavelengthEndHeader.Controls.Add(this.lblOlmResultWaveLengthEnd);
            this.pnlOlmResultWavelengthEndHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOlmResultWavelengthEndHeader.Location = new System.Drawing.Point(254, 0);
            this.pnlOlmResultWavelengthEndHeader.Name = "pnlOlmResultWavelengthEndHeader";
            this.pnlOlmResultWavelengthEndHeader.Size = new System.Drawing.Size(0, 81);
            this.pnlOlmResultWavelengthEndHeader.TabIndex = 2;
            // 
            // lblOlmResultWaveLengthEnd
            // 
            this.lblOlmResultWaveLengthEnd.BackColor = System.Drawing.Color.White;
            this.lblOlmResultWaveLengthEnd.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOlmResultWaveLengthEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOlmResultWaveLengthEnd.Location = new System.Drawing.Point(0, 0);
            this.lblOlmResultWaveLengthEnd.Name = "lblOlmResultWaveLengthEnd";
            this.lblOlmResultWaveLengthEnd.Size = new System.Drawing.Size(0, 23);
            this.lblOlmResultWaveLengthEnd.TabIndex = 0;
            // 
            // pnlResultOlmWaveLengthSecond
            // 
            this.pnlResultOlmWaveLengthSecond.BackColor = System.Drawing.Color.White;
            this.pnlResultOlmWaveLengthSecond.Controls.Add(this.lblOlmWavelengthSecondORL);
            this.pnlResultOlmWaveLengthSecond.Controls.Add(this.lblOlmSecondWavelengthLoss);
            this.pnlResultOlmWaveLengthSecond.Controls.Add(this.lblOlmWaveLengthSecond);
            this.pnlResultOlmWaveLengthSecond.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlResultOlmWaveLengthSecond.Location = new System.Drawing.Point(179, 0);
            this.pnlResultOlmWaveLengthSecond.Name = "pnlResultOlmWaveLengthSecond";
            this.pnlResultOlmWaveLengthSecond.Size = new System.Drawing.Size(75, 81);
            this.pnlResultOlmWaveLengthSecond.TabIndex = 3;
            // 
            // lblOlmWavelengthSecondORL
            // 
            this.lblOlmWavelengthSecondORL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOlmWavelengthSecondORL.BackColor = System.Drawing.Color.White;
            this.lblOlmWavelengthSecondORL.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmWavelengthSecondORL.Location = new System.Drawing.Point(0, 54);
            this.lblOlmWavelengthSecondORL.Name = "lblOlmWavelengthSecondORL";
            this.lblOlmWavelengthSecondORL.Size = new System.Drawing.Size(75, 18);
            this.lblOlmWavelengthSecondORL.TabIndex = 0;
            this.lblOlmWavelengthSecondORL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOlmSecondWavelengthLoss
            // 
            this.lblOlmSecondWavelengthLoss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOlmSecondWavelengthLoss.BackColor = System.Drawing.Color.White;
            this.lblOlmSecondWavelengthLoss.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmSecondWavelengthLoss.Location = new System.Drawing.Point(0, 33);
            this.lblOlmSecondWavelengthLoss.Name = "lblOlmSecondWavelengthLoss";
            this.lblOlmSecondWavelengthLoss.Size = new System.Drawing.Size(75, 18);
            this.lblOlmSecondWavelengthLoss.TabIndex = 1;
            this.lblOlmSecondWavelengthLoss.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOlmWaveLengthSecond
            // 
            this.lblOlmWaveLengthSecond.BackColor = System.Drawing.Color.White;
            this.lblOlmWaveLengthSecond.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOlmWaveLengthSecond.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblOlmWaveLengthSecond.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOlmWaveLengthSecond.Location = new System.Drawing.Point(0, 0);
            this.lblOlmWaveLengthSecond.Name = "lblOlmWaveLengthSecond";
            this.lblOlmWaveLengthSecond.Size = new System.Drawing.Size(75, 23);
            this.lblOlmWaveLengthSecond.TabIndex = 2;
            this.lblOlmWaveLengthSecond.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlResultOlmWaveLengthFirst
            // 
            this.pnlResultOlmWaveLengthFirst.BackColor = System.Drawing.Color.White;
            this.pnlResultOlmWaveLengthFirst.Controls.Add(this.lblOlmWavelengthFirstORL);
            this.pnlResultOlmWaveLengthFirst.Controls.Add(this.lblOlmFirstWavelengthLoss);
            this.pnlResultOlmWaveLengthFirst.Controls.Add(this.lblOlmWaveLengthFirst);
            this.pnlResultOlmWaveLengthFirst.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlResultOlmWaveLengthFirst.Location = new System.Drawing.Point(100, 0);
            this.pnlResultOlmWaveLengthFirst.Name = "pnlResultOlmWaveLengthFirst";
            this.pnlResultOlmWaveLengthFirst.Size = new System.Drawing.Size(79, 81);
            this.pnlResultOlmWaveLengthFirst.TabIndex = 4;
            // 
            // lblOlmWavelengthFirstORL
            // 
            this.lblOlmWavelengthFirstORL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOlmWavelengthFirstORL.BackColor = System.Drawing.Color.White;
            this.lblOlmWavelengthFirstORL.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmWavelengthFirstORL.Location = new System.Drawing.Point(2, 54);
            this.lblOlmWavelengthFirstORL.Name = "lblOlmWavelengthFirstORL";
            this.lblOlmWavelengthFirstORL.Size = new System.Drawing.Size(75, 18);
            this.lblOlmWavelengthFirstORL.TabIndex = 0;
            this.lblOlmWavelengthFirstORL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOlmFirstWavelengthLoss
            // 
            this.lblOlmFirstWavelengthLoss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOlmFirstWavelengthLoss.BackColor = System.Drawing.Color.White;
            this.lblOlmFirstWavelengthLoss.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmFirstWavelengthLoss.Location = new System.Drawing.Point(2, 33);
            this.lblOlmFirstWavelengthLoss.Name = "lblOlmFirstWavelengthLoss";
            this.lblOlmFirstWavelengthLoss.Size = new System.Drawing.Size(75, 18);
            this.lblOlmFirstWavelengthLoss.TabIndex = 1;
            this.lblOlmFirstWavelengthLoss.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblOlmWaveLengthFirst
            // 
            this.lblOlmWaveLengthFirst.BackColor = System.Drawing.Color.White;
            this.lblOlmWaveLengthFirst.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOlmWaveLengthFirst.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblOlmWaveLengthFirst.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOlmWaveLengthFirst.Location = new System.Drawing.Point(0, 0);
            this.lblOlmWaveLengthFirst.Name = "lblOlmWaveLengthFirst";
            this.lblOlmWaveLengthFirst.Size = new System.Drawing.Size(79, 23);
            this.lblOlmWaveLengthFirst.TabIndex = 2;
            this.lblOlmWaveLengthFirst.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlResultOlmHeader
            // 
            this.pnlResultOlmHeader.BackColor = System.Drawing.Color.White;
            this.pnlResultOlmHeader.Controls.Add(this.lblOlmLinkORLHeader);
            this.pnlResultOlmHeader.Controls.Add(this.lblOlmLinkLossHeader);
            this.pnlResultOlmHeader.Controls.Add(this.lblOlmHeader);
            this.pnlResultOlmHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlResultOlmHeader.Location = new System.Drawing.Point(10, 0);
            this.pnlResultOlmHeader.Name = "pnlResultOlmHeader";
            this.pnlResultOlmHeader.Size = new System.Drawing.Size(90, 81);
            this.pnlResultOlmHeader.TabIndex = 5;
            // 
            // lblOlmLinkORLHeader
            // 
            this.lblOlmLinkORLHeader.BackColor = System.Drawing.Color.White;
            this.lblOlmLinkORLHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOlmLinkORLHeader.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmLinkORLHeader.ForeColor = System.Drawing.Color.Black;
            this.lblOlmLinkORLHeader.Location = new System.Drawing.Point(0, 47);
            this.lblOlmLinkORLHeader.Name = "lblOlmLinkORLHeader";
            this.lblOlmLinkORLHeader.Size = new System.Drawing.Size(90, 24);
            this.lblOlmLinkORLHeader.TabIndex = 0;
            // 
            // lblOlmLinkLossHeader
            // 
            this.lblOlmLinkLossHeader.BackColor = System.Drawing.Color.White;
            this.lblOlmLinkLossHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOlmLinkLossHeader.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblOlmLinkLossHeader.ForeColor = System.Drawing.Color.Black;
            this.lblOlmLinkLossHeader.Location = new System.Drawing.Point(0, 23);
            this.lblOlmLinkLossHeader.Name = "lblOlmLinkLossHeader";
            this.lblOlmLinkLossHeader.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblOlmLinkLossHeader.Size = new System.Drawing.Size(90, 24);
            this.lblOlmLinkLossHeader.TabIndex = 1;
            this.lblOlmLinkLossHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOlmHeader
            // 
            this.lblOlmHeader.BackColor = System.Drawing.Color.White;
            this.lblOlmHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOlmHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblOlmHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblOlmHeader.Location = new System.Drawing.Point(0, 0);
            this.lblOlmHeader.Name = "lblOlmHeader";
            this.lblOlmHeader.Size = new System.Drawing.Size(90, 23);
            this.lblOlmHeader.TabIndex = 2;
            // 
            // pnlOlmResultBottomBoarder
            // 
            this.pnlOlmResultBottomBoarder.BackColor = System.Drawing.Color.White;
            this.pnlOlmResultBottomBoarder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOlmResultBottomBoarder.Location = new System.Drawing.Point(10, 81);
            this.pnlOlmResultBottomBoarder.Name = "pnlOlmResultBottomBoarder";
            this.pnlOlmResultBottomBoarder.Size = new System.Drawing.Size(237, 10);
            this.pnlOlmResultBottomBoarder.TabIndex = 6;
            // 
            // pnlOlmResultRightBoarder
            // 
            this.pnlOlmResultRightBoarder.BackColor = System.Drawing.Color.White;
            this.pnlOlmResultRightBoarder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOlmResultRightBoarder.Location = new System.Drawing.Point(247, 0);
            this.pnlOlmResultRightBoarder.Name = "pnlOlmResultRightBoarder";
            this.pnlOlmResultRightBoarder.Size = new System.Drawing.Size(10, 91);
            this.pnlOlmResultRightBoarder.TabIndex = 7;
            // 
            // pnlOlmResultLeftBoarder
            // 
            this.pnlOlmResultLeftBoarder.BackColor = System.Drawing.Color.White;
            this.pnlOlmResultLeftBoarder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOlmResultLeftBoarder.Location = new System.Drawing.Point(0, 0);
            this.pnlOlmResultLeftBoarder.Name = "pnlOlmResultLeftBoarder";
            this.pnlOlmResultLeftBoarder.Size = new System.Drawing.Size(10, 91);
            this.pnlOlmResultLeftBoarder.TabIndex = 8;
            // 
            // pnlResultPPM
            // 
            this.pnlResultPPM.BackColor = System.Drawing.Color.White;
            this.pnlResultPPM.Controls.Add(this.lblPPMWaveLengthSecond);
            this.pnlResultPPM.Controls.Add(this.lblPPMWaveLengthFirst);
            this.pnlResultPPM.Controls.Add(this.pnlPPMWaveLengthHeader);
            this.pnlResultPPM.Controls.Add(this.lblResultPPMHeader);
            this.pnlResultPPM.Controls.Add(this.pnlPPMResultBottomBoarder);
            this.pnlResultPPM.Controls.Add(this.pnlPPMResultLeftBoarder);
            this.pnlResultPPM.Controls.Add(this.pnlPPMResultRightBoarder);
            this.pnlResultPPM.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlResultPPM.Location = new System.Drawing.Point(265, 5);
            this.pnlResultPPM.Name = "pnlResultPPM";
            this.pnlResultPPM.Size = new System.Drawing.Size(148, 91);
            this.pnlResultPPM.TabIndex = 2;
            // 
            // lblPPMWaveLengthSecond
            // 
            this.lblPPMWaveLengthSecond.BackColor = System.Drawing.Color.White;
            this.lblPPMWaveLengthSecond.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblPPMWaveLengthSecond.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblPPMWaveLengthSecond.Location = new System.Drawing.Point(62, 47);
            this.lblPPMWaveLengthSecond.Name = "lblPPMWaveLengthSecond";
            this.lblPPMWaveLengthSecond.Size = new System.Drawing.Size(79, 18);
            this.lblPPMWaveLengthSecond.TabIndex = 0;
            this.lblPPMWaveLengthSecond.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblPPMWaveLengthFirst
            // 
            this.lblPPMWaveLengthFirst.BackColor = System.Drawing.Color.White;
            this.lblPPMWaveLengthFirst.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblPPMWaveLengthFirst.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblPPMWaveLengthFirst.Location = new System.Drawing.Point(62, 26);
            this.lblPPMWaveLengthFirst.Name = "lblPPMWaveLengthFirst";
            this.lblPPMWaveLengthFirst.Size = new System.Drawing.Size(79, 18);
            this.lblPPMWaveLengthFirst.TabIndex = 1;
            this.lblPPMWaveLengthFirst.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlPPMWaveLengthHeader
            // 
            this.pnlPPMWaveLengthHeader.BackColor = System.Drawing.Color.White;
            this.pnlPPMWaveLengthHeader.Controls.Add(this.lblPPMWaveLengthSecondHeader);
            this.pnlPPMWaveLengthHeader.Controls.Add(this.lblPPMWaveLengthFirstHeader);
            this.pnlPPMWaveLengthHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPPMWaveLengthHeader.Location = new System.Drawing.Point(10, 23);
            this.pnlPPMWaveLengthHeader.Name = "pnlPPMWaveLengthHeader";
            this.pnlPPMWaveLengthHeader.Size = new System.Drawing.Size(66, 58);
            this.pnlPPMWaveLengthHeader.TabIndex = 2;
            // 
            // lblPPMWaveLengthSecondHeader
            // 
            this.lblPPMWaveLengthSecondHeader.BackColor = System.Drawing.Color.White;
            this.lblPPMWaveLengthSecondHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPPMWaveLengthSecondHeader.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblPPMWaveLengthSecondHeader.ForeColor = System.Drawing.Color.Black;
            this.lblPPMWaveLengthSecondHeader.Location = new System.Drawing.Point(0, 23);
            this.lblPPMWaveLengthSecondHeader.Name = "lblPPMWaveLengthSecondHeader";
            this.lblPPMWaveLengthSecondHeader.Size = new System.Drawing.Size(66, 23);
            this.lblPPMWaveLengthSecondHeader.TabIndex = 0;
            // 
            // lblPPMWaveLengthFirstHeader
            // 
            this.lblPPMWaveLengthFirstHeader.BackColor = System.Drawing.Color.White;
            this.lblPPMWaveLengthFirstHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPPMWaveLengthFirstHeader.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblPPMWaveLengthFirstHeader.ForeColor = System.Drawing.Color.Black;
            this.lblPPMWaveLengthFirstHeader.Location = new System.Drawing.Point(0, 0);
            this.lblPPMWaveLengthFirstHeader.Name = "lblPPMWaveLengthFirstHeader";
            this.lblPPMWaveLengthFirstHeader.Size = new System.Drawing.Size(66, 23);
            this.lblPPMWaveLengthFirstHeader.TabIndex = 1;
            // 
            // lblResultPPMHeader
            // 
            this.lblResultPPMHeader.BackColor = System.Drawing.Color.White;
            this.lblResultPPMHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblResultPPMHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblResultPPMHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblResultPPMHeader.Location = new System.Drawing.Point(10, 0);
            this.lblResultPPMHeader.Name = "lblResultPPMHeader";
            this.lblResultPPMHeader.Size = new System.Drawing.Size(128, 23);
            this.lblResultPPMHeader.TabIndex = 3;
            // 
            // pnlPPMResultBottomBoarder
            // 
            this.pnlPPMResultBottomBoarder.BackColor = System.Drawing.Color.White;
            this.pnlPPMResultBottomBoarder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPPMResultBottomBoarder.Location = new System.Drawing.Point(10, 81);
            this.pnlPPMResultBottomBoarder.Name = "pnlPPMResultBottomBoarder";
            this.pnlPPMResultBottomBoarder.Size = new System.Drawing.Size(128, 10);
            this.pnlPPMResultBottomBoarder.TabIndex = 4;
            // 
            // pnlPPMResultLeftBoarder
            // 
            this.pnlPPMResultLeftBoarder.BackColor = System.Drawing.Color.White;
            this.pnlPPMResultLeftBoarder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPPMResultLeftBoarder.Location = new System.Drawing.Point(138, 0);
            this.pnlPPMResultLeftBoarder.Name = "pnlPPMResultLeftBoarder";
            this.pnlPPMResultLeftBoarder.Size = new System.Drawing.Size(10, 91);
            this.pnlPPMResultLeftBoarder.TabIndex = 5;
            // 
            // pnlPPMResultRightBoarder
            // 
            this.pnlPPMResultRightBoarder.BackColor = System.Drawing.Color.White;
            this.pnlPPMResultRightBoarder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPPMResultRightBoarder.Location = new System.Drawing.Point(0, 0);
            this.pnlPPMResultRightBoarder.Name = "pnlPPMResultRightBoarder";
            this.pnlPPMResultRightBoarder.Size = new System.Drawing.Size(10, 91);
            this.pnlPPMResultRightBoarder.TabIndex = 6;
            // 
            // pnlResultStatus
            // 
            this.pnlResultStatus.BackColor = System.Drawing.Color.White;
            this.pnlResultStatus.Controls.Add(this.lblGlobalResult);
            this.pnlResultStatus.Controls.Add(this.picBoxGlobalResult);
            this.pnlResultStatus.Controls.Add(this.lblResultStatusHeader);
            this.pnlResultStatus.Controls.Add(this.pnlGlobalResultBottomBoarder);
            this.pnlResultStatus.Controls.Add(this.pnlGlobalResultRightBoarder);
            this.pnlResultStatus.Controls.Add(this.pnlGlobalResultLeftBoarder);
            this.pnlResultStatus.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlResultStatus.Location = new System.Drawing.Point(417, 5);
            this.pnlResultStatus.Name = "pnlResultStatus";
            this.pnlResultStatus.Size = new System.Drawing.Size(150, 91);
            this.pnlResultStatus.TabIndex = 4;
            // 
            // lblGlobalResult
            // 
            this.lblGlobalResult.BackColor = System.Drawing.Color.White;
            this.lblGlobalResult.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblGlobalResult.Location = new System.Drawing.Point(68, 34);
            this.lblGlobalResult.Name = "lblGlobalResult";
            this.lblGlobalResult.Size = new System.Drawing.Size(60, 26);
            this.lblGlobalResult.TabIndex = 0;
            // 
            // picBoxGlobalResult
            // 
            this.picBoxGlobalResult.BackColor = System.Drawing.Color.White;
            this.picBoxGlobalResult.Location = new System.Drawing.Point(30, 29);
            this.picBoxGlobalResult.Name = "picBoxGlobalResult";
            this.picBoxGlobalResult.Size = new System.Drawing.Size(32, 36);
            this.picBoxGlobalResult.TabIndex = 1;
            this.picBoxGlobalResult.TabStop = false;
            // 
            // lblResultStatusHeader
            // 
            this.lblResultStatusHeader.BackColor = System.Drawing.Color.White;
            this.lblResultStatusHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblResultStatusHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblResultStatusHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblResultStatusHeader.Location = new System.Drawing.Point(10, 0);
            this.lblResultStatusHeader.Name = "lblResultStatusHeader";
            this.lblResultStatusHeader.Size = new System.Drawing.Size(130, 23);
            this.lblResultStatusHeader.TabIndex = 2;
            // 
            // pnlGlobalResultBottomBoarder
            // 
            this.pnlGlobalResultBottomBoarder.BackColor = System.Drawing.Color.White;
            this.pnlGlobalResultBottomBoarder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlGlobalResultBottomBoarder.Location = new System.Drawing.Point(10, 81);
            this.pnlGlobalResultBottomBoarder.Name = "pnlGlobalResultBottomBoarder";
            this.pnlGlobalResultBottomBoarder.Size = new System.Drawing.Size(130, 10);
            this.pnlGlobalResultBottomBoarder.TabIndex = 3;
            // 
            // pnlGlobalResultRightBoarder
            // 
            this.pnlGlobalResultRightBoarder.BackColor = System.Drawing.Color.White;
            this.pnlGlobalResultRightBoarder.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlGlobalResultRightBoarder.Location = new System.Drawing.Point(140, 0);
            this.pnlGlobalResultRightBoarder.Name = "pnlGlobalResultRightBoarder";
            this.pnlGlobalResultRightBoarder.Size = new System.Drawing.Size(10, 91);
            this.pnlGlobalResultRightBoarder.TabIndex = 4;
            // 
            // pnlGlobalResultLeftBoarder
            // 
            this.pnlGlobalResultLeftBoarder.BackColor = System.Drawing.Color.White;
            this.pnlGlobalResultLeftBoarder.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlGlobalResultLeftBoarder.Location = new System.Drawing.Point(0, 0);
            this.pnlGlobalResultLeftBoarder.Name = "pnlGlobalResultLeftBoarder";
            this.pnlGlobalResultLeftBoarder.Size = new System.Drawing.Size(10, 91);
            this.pnlGlobalResultLeftBoarder.TabIndex = 5;
            // 
            // LinkDetailView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Controls.Add(this.pnlResultOlm);
            this.Controls.Add(this.pnlOlmBorder);
            this.Controls.Add(this.pnlResultPPM);
            this.Controls.Add(this.pnlPPMBorder);
            this.Controls.Add(this.pnlResultStatus);
            this.Controls.Add(this.pnlBorderRight);
            this.Controls.Add(this.pnlBorderLeft);
            this.Controls.Add(this.pnlBorderBottom);
            this.Controls.Add(this.pnlBorderTop);
            this.Name = "LinkDetailView";
            this.Size = new System.Drawing.Size(571, 100);
            this.pnlResultOlm.ResumeLayout(false);
            this.pnlResultOlmWaveLengthFourth.ResumeLayout(false);
            this.pnlOlmWaveLengthThirdHeader.ResumeLayout(false);
            this.pnlOlmResultWavelengthEndHeader.ResumeLayout(false);
            this.pnlResultOlmWaveLengthSecond.ResumeLayout(false);
            this.pnlResultOlmWaveLengthFirst.ResumeLayout(false);
            this.pnlResultOlmHeader.ResumeLayout(false);
            this.pnlResultPPM.ResumeLayout(false);
            this.pnlPPMWaveLengthHeader.ResumeLayout(false);
            this.pnlResultStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxGlobalResult)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlBorderTop;
        private System.Windows.Forms.Panel pnlBorderBottom;
        private System.Windows.Forms.Panel pnlBorderLeft;
        private System.Windows.Forms.Panel pnlBorderRight;
        private System.Windows.Forms.Panel pnlPPMBorder;
        private System.Windows.Forms.Panel pnlOlmBorder;
        private System.Windows.Forms.Panel pnlResultOlm;
        private System.Windows.Forms.Panel pnlResultOlmWaveLengthFourth;
        private System.Windows.Forms.Label lblOlmWavelengthFourthORL;
        private System.Windows.Forms.Label lblOlmFourthWavelengthLoss;
        private System.Windows.Forms.Label lblOlmWaveLengthFourth;
        private System.Windows.Forms.Panel pnlOlmWaveLengthThirdHeader;
        private System.Windows.Forms.Label lblOlmWavelengthThirdORL;
        private System.Windows.Forms.Label lblOlmThirdWavelengthLoss;
        private System.Windows.Forms.Label lblOlmWaveLengthThird;
        private System.Windows.Forms.Panel pnlOlmResultWavelengthEndHeader;
        private System.Windows.Forms.Label lblOlmResultWaveLengthEnd;
        private System.Windows.Forms.Panel pnlResultOlmWaveLengthSecond;
        private System.Windows.Forms.Label lblOlmWavelengthSecondORL;
        private System.Windows.Forms.Label lblOlmSecondWavelengthLoss;
        private System.Windows.Forms.Label lblOlmWaveLengthSecond;
        private System.Windows.Forms.Panel pnlResultOlmWaveLengthFirst;
        private System.Windows.Forms.Label lblOlmWavelengthFirstORL;
        private System.Windows.Forms.Label lblOlmFirstWavelengthLoss;
        private System.Windows.Forms.Label lblOlmWaveLengthFirst;
        private System.Windows.Forms.Panel pnlResultOlmHeader;
        private System.Windows.Forms.Label lblOlmLinkORLHeader;
        private System.Windows.Forms.Label lblOlmLinkLossHeader;
        private System.Windows.Forms.Label lblOlmHeader;
        private System.Windows.Forms.Panel pnlOlmResultBottomBoarder;
        private System.Windows.Forms.Panel pnlOlmResultRightBoarder;
        private System.Windows.Forms.Panel pnlOlmResultLeftBoarder;
        private System.Windows.Forms.Panel pnlResultPPM;
        private System.Windows.Forms.Label lblPPMWaveLengthSecond;
        private System.Windows.Forms.Label lblPPMWaveLengthFirst;
        private System.Windows.Forms.Panel pnlPPMWaveLengthHeader;
        private System.Windows.Forms.Label lblPPMWaveLengthSecondHeader;
        private System.Windows.Forms.Label lblPPMWaveLengthFirstHeader;
        private System.Windows.Forms.Label lblResultPPMHeader;
        private System.Windows.Forms.Panel pnlPPMResultBottomBoarder;
        private System.Windows.Forms.Panel pnlPPMResultLeftBoarder;
        private System.Windows.Forms.Panel pnlPPMResultRightBoarder;
        private System.Windows.Forms.Panel pnlResultStatus;
        private System.Windows.Forms.Label lblGlobalResult;
        private System.Windows.Forms.PictureBox picBoxGlobalResult;
        private System.Windows.Forms.Label lblResultStatusHeader;
        private System.Windows.Forms.Panel pnlGlobalResultBottomBoarder;
        private System.Windows.Forms.Panel pnlGlobalResultRightBoarder;
        private System.Windows.Forms.Panel pnlGlobalResultLeftBoarder;
    }
}
