using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class FdlPerformanceMessageReportCountPage 
    {
        #region Properties

        public ITableRowViewItem T0RowViewItem { get; private set; }
        public ITableRowViewItem T01RowViewItem { get; private set; }
        public ITableRowViewItem T02RowViewItem { get; private set; }
        public ITableRowViewItem T03RowViewItem { get; private set; }

        public ITextViewItem T0LabelViewItem { get; private set; }
        public ITextViewItem T01LabelViewItem { get; private set; }
        public ITextViewItem T02LabelViewItem { get; private set; }
        public ITextViewItem T03LabelViewItem { get; private set; }

        #endregion
		#region Component Designer generated initialization

        private void InitializeComponent()
        {
            this.xLabel48 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblPerformanceInformation = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblNl = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblNm = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblG2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblR = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblG1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLB = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSE = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblFE = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblG6 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblSL = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblG5 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblU2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblU1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblG4 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLV = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblG3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblT0_3 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblT0_2 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblT0_1 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblT0 = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTime = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lstContent = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.SuspendLayout();
            // 
            // xLabel48
            // 
            this.xLabel48.AvsRegistrationName = null;
            this.xLabel48.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xLabel48.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xLabel48.Location = new System.Drawing.Point(0, 0);
            this.xLabel48.Name = "xLabel48";
            this.xLabel48.Size = new System.Drawing.Size(100, 23);
            this.xLabel48.TabIndex = 0;
            // 
            // m_lblPerformanceInformation
            // 
            this.m_lblPerformanceInformation.AvsRegistrationName = "m_lblPerformanceInformation";
            this.m_lblPerformanceInformation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblPerformanceInformation.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPerformanceInformation.ForeColor = System.Drawing.Color.White;
            this.m_lblPerformanceInformation.Location = new System.Drawing.Point(7, 8);
            this.m_lblPerformanceInformation.Name = "m_lblPerformanceInformation";
            this.m_lblPerformanceInformation.Size = new System.Drawing.Size(539, 16);
            this.m_lblPerformanceInformation.TabIndex = 366;
            this.m_lblPerformanceInformation.Text = "Performance Information";
            this.m_lblPerformanceInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblNl
            // 
            this.m_lblNl.AvsRegistrationName = "m_lblNl";
            this.m_lblNl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblNl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblNl.ForeColor = System.Drawing.Color.White;
            this.m_lblNl.Location = new System.Drawing.Point(519, 25);
            this.m_lblNl.Name = "m_lblNl";
            this.m_lblNl.Size = new System.Drawing.Size(27, 16);
            this.m_lblNl.TabIndex = 301;
            this.m_lblNl.Text = "NI";
            this.m_lblNl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblNm
            // 
            this.m_lblNm.AvsRegistrationName = "m_lblNm";
            this.m_lblNm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblNm.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblNm.ForeColor = System.Drawing.Color.White;
            this.m_lblNm.Location = new System.Drawing.Point(491, 25);
            this.m_lblNm.Name = "m_lblNm";
            this.m_lblNm.Size = new System.Drawing.Size(27, 16);
            this.m_lblNm.TabIndex = 300;
            this.m_lblNm.Text = "Nm";
            this.m_lblNm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblG2
            // 
            this.m_lblG2.AvsRegistrationName = "m_lblG2";
            this.m_lblG2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblG2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblG2.ForeColor = System.Drawing.Color.White;
            this.m_lblG2.Location = new System.Drawing.Point(463, 25);
            this.m_lblG2.Name = "m_lblG2";
            this.m_lblG2.Size = new System.Drawing.Size(27, 16);
            this.m_lblG2.TabIndex = 299;
            this.m_lblG2.Text = "G2";
            this.m_lblG2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblR
            // 
            this.m_lblR.AvsRegistrationName = "m_lblR";
            this.m_lblR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblR.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblR.ForeColor = System.Drawing.Color.White;
            this.m_lblR.Location = new System.Drawing.Point(435, 25);
            this.m_lblR.Name = "m_lblR";
            this.m_lblR.Size = new System.Drawing.Size(27, 16);
            this.m_lblR.TabIndex = 298;
            this.m_lblR.Text = "R";
            this.m_lblR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblG1
            // 
            this.m_lblG1.AvsRegistrationName = "m_lblG1";
            this.m_lblG1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblG1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblG1.ForeColor = System.Drawing.Color.White;
            this.m_lblG1.Location = new System.Drawing.Point(407, 25);
            this.m_lblG1.Name = "m_lblG1";
            this.m_lblG1.Size = new System.Drawing.Size(27, 16);
            this.m_lblG1.TabIndex = 297;
            this.m_lblG1.Text = "G1";
            this.m_lblG1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblLB
            // 
            this.m_lblLB.AvsRegistrationName = "m_lblLB";
            this.m_lblLB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblLB.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLB.ForeColor = System.Drawing.Color.White;
            this.m_lblLB.Location = new System.Drawing.Point(379, 25);
            this.m_lblLB.Name = "m_lblLB";
            this.m_lblLB.Size = new System.Drawing.Size(27, 16);
            this.m_lblLB.TabIndex = 296;
            this.m_lblLB.Text = "LB";
            this.m_lblLB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSE
            // 
            this.m_lblSE.AvsRegistrationName = "m_lblSE";
            this.m_lblSE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblSE.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSE.ForeColor = System.Drawing.Color.White;
            this.m_lblSE.Location = new System.Drawing.Point(351, 25);
            this.m_lblSE.Name = "m_lblSE";
            this.m_lblSE.Size = new System.Drawing.Size(27, 16);
            this.m_lblSE.TabIndex = 295;
            this.m_lblSE.Text = "SE";
            this.m_lblSE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblFE
            // 
            this.m_lblFE.AvsRegistrationName = "m_lblFE";
            this.m_lblFE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblFE.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFE.ForeColor = System.Drawing.Color.White;
            this.m_lblFE.Location = new System.Drawing.Point(323, 25);
            this.m_lblFE.Name = "m_lblFE";
            this.m_lblFE.Size = new System.Drawing.Size(27, 16);
            this.m_lblFE.TabIndex = 294;
            this.m_lblFE.Text = "FE";
            this.m_lblFE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblG6
            // 
            this.m_lblG6.AvsRegistrationName = "m_lblG6";
            this.m_lblG6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblG6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblG6.ForeColor = System.Drawing.Color.White;
            this.m_lblG6.Location = new System.Drawing.Point(295, 25);
            this.m_lblG6.Name = "m_lblG6";
            this.m_lblG6.Size = new System.Drawing.Size(27, 16);
            this.m_lblG6.TabIndex = 293;
            this.m_lblG6.Text = "G6";
            this.m_lblG6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblSL
            // 
            this.m_lblSL.AvsRegistrationName = "m_lblSL";
            this.m_lblSL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblSL.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSL.ForeColor = System.Drawing.Color.White;
            this.m_lblSL.Location = new System.Drawing.Point(267, 25);
            this.m_lblSL.Name = "m_lblSL";
            this.m_lblSL.Size = new System.Drawing.Size(27, 16);
            this.m_lblSL.TabIndex = 292;
            this.m_lblSL.Text = "SL";
            this.m_lblSL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblG5
            // 
            this.m_lblG5.AvsRegistrationName = "m_lblG5";
            this.m_lblG5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblG5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblG5.ForeColor = System.Drawing.Color.White;
            this.m_lblG5.Location = new System.Drawing.Point(239, 25);
            this.m_lblG5.Name = "m_lblG5";
            this.m_lblG5.Size = new System.Drawing.Size(27, 16);
            this.m_lblG5.TabIndex = 291;
            this.m_lblG5.Text = "G5";
            this.m_lblG5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblU2
            // 
            this.m_lblU2.AvsRegistrationName = "m_lblU2";
            this.m_lblU2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblU2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblU2.ForeColor = System.Drawing.Color.White;
            this.m_lblU2.Location = new System.Drawing.Point(211, 25);
            this.m_lblU2.Name = "m_lblU2";
            this.m_lblU2.Size = new System.Drawing.Size(27, 16);
            this.m_lblU2.TabIndex = 290;
            this.m_lblU2.Text = "U2";
            this.m_lblU2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblU1
            // 
            this.m_lblU1.AvsRegistrationName = "m_lblU1";
            this.m_lblU1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblU1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblU1.ForeColor = System.Drawing.Color.White;
            this.m_lblU1.Location = new System.Drawing.Point(183, 25);
            this.m_lblU1.Name = "m_lblU1";
            this.m_lblU1.Size = new System.Drawing.Size(27, 16);
            this.m_lblU1.TabIndex = 289;
            this.m_lblU1.Text = "U1";
            this.m_lblU1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblG4
            // 
            this.m_lblG4.AvsRegistrationName = "m_lblG4";
            this.m_lblG4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblG4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblG4.ForeColor = System.Drawing.Color.White;
            this.m_lblG4.Location = new System.Drawing.Point(155, 25);
            this.m_lblG4.Name = "m_lblG4";
            this.m_lblG4.Size = new System.Drawing.Size(27, 16);
            this.m_lblG4.TabIndex = 288;
            this.m_lblG4.Text = "G4";
            this.m_lblG4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblLV
            // 
            this.m_lblLV.AvsRegistrationName = "m_lblLV";
            this.m_lblLV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblLV.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLV.ForeColor = System.Drawing.Color.White;
            this.m_lblLV.Location = new System.Drawing.Point(127, 25);
            this.m_lblLV.Name = "m_lblLV";
            this.m_lblLV.Size = new System.Drawing.Size(27, 16);
            this.m_lblLV.TabIndex = 287;
            this.m_lblLV.Text = "LV";
            this.m_lblLV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblG3
            // 
            this.m_lblG3.AvsRegistrationName = "m_lblG3";
            this.m_lblG3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblG3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblG3.ForeColor = System.Drawing.Color.White;
            this.m_lblG3.Location = new System.Drawing.Point(99, 25);
            this.m_lblG3.Name = "m_lblG3";
            this.m_lblG3.Size = new System.Drawing.Size(27, 16);
            this.m_lblG3.TabIndex = 286;
            this.m_lblG3.Text = "G3";
            this.m_lblG3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblT0_3
            // 
            this.m_lblT0_3.AvsRegistrationName = "m_lblT0_3";
            this.m_lblT0_3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblT0_3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT0_3.ForeColor = System.Drawing.Color.White;
            this.m_lblT0_3.Location = new System.Drawing.Point(7, 93);
            this.m_lblT0_3.Name = "m_lblT0_3";
            this.m_lblT0_3.Size = new System.Drawing.Size(91, 16);
            this.m_lblT0_3.TabIndex = 285;
            this.m_lblT0_3.Text = "T0-3";
            this.m_lblT0_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblT0_2
            // 
            this.m_lblT0_2.AvsRegistrationName = "m_lblT0_2";
            this.m_lblT0_2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblT0_2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT0_2.ForeColor = System.Drawing.Color.White;
            this.m_lblT0_2.Location = new System.Drawing.Point(7, 76);
            this.m_lblT0_2.Name = "m_lblT0_2";
            this.m_lblT0_2.Size = new System.Drawing.Size(91, 16);
            this.m_lblT0_2.TabIndex = 284;
            this.m_lblT0_2.Text = "T0-2";
            this.m_lblT0_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblT0_1
            // 
            this.m_lblT0_1.AvsRegistrationName = "m_lblT0_1";
            this.m_lblT0_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblT0_1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT0_1.ForeColor = System.Drawing.Color.White;
            this.m_lblT0_1.Location = new System.Drawing.Point(7, 59);
            this.m_lblT0_1.Name = "m_lblT0_1";
            this.m_lblT0_1.Size = new System.Drawing.Size(91, 16);
            this.m_lblT0_1.TabIndex = 283;
            this.m_lblT0_1.Text = "T0-1";
            this.m_lblT0_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblT0
            // 
            this.m_lblT0.AvsRegistrationName = "m_lblT0";
            this.m_lblT0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblT0.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblT0.ForeColor = System.Drawing.Color.White;
            this.m_lblT0.Location = new System.Drawing.Point(7, 42);
            this.m_lblT0.Name = "m_lblT0";
            this.m_lblT0.Size = new System.Drawing.Size(91, 16);
            this.m_lblT0.TabIndex = 282;
            this.m_lblT0.Text = "T0";
            this.m_lblT0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTime
            // 
            this.m_lblTime.AvsRegistrationName = "m_lblTime";
            this.m_lblTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
            this.m_lblTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTime.ForeColor = System.Drawing.Color.White;
            this.m_lblTime.Location = new System.Drawing.Point(7, 25);
            this.m_lblTime.Name = "m_lblTime";
            this.m_lblTime.Size = new System.Drawing.Size(91, 16);
            this.m_lblTime.TabIndex = 281;
            this.m_lblTime.Text = "Time";
            this.m_lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lstContent
            // 
            this.m_lstContent.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_lstContent.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_lstContent.AutoAlternateRowsBackColor = true;
            this.m_lstContent.AutoScroll = true;
            this.m_lstContent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lstContent.ColumnHeadersHeight = 30;
            this.m_lstContent.DrawEditionArrow = false;
            this.m_lstContent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lstContent.ItemHeight = 17;
            this.m_lstContent.Location = new System.Drawing.Point(98, 41);
            this.m_lstContent.MultiSelectable = false;
            this.m_lstContent.Name = "m_lstContent";
            this.m_lstContent.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_lstContent.ScrollerControl = null;
            this.m_lstContent.Selectable = false;
            this.m_lstContent.SelectItemOnMouseMove = false;
            this.m_lstContent.ShowColumnHeaders = false;
            this.m_lstContent.Size = new System.Drawing.Size(448, 68);
            this.m_lstContent.TabIndex = 15;
            this.m_lstContent.TabStop = false;
            this.m_lstContent.TimedUpdates = false;
            this.m_lstContent.UpdatesInterval = 1000;
            // 
            // FdlPerformanceMessageReportCountPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblPerformanceInformation);
            this.Controls.Add(this.m_lblNl);
            this.Controls.Add(this.m_lblNm);
            this.Controls.Add(this.m_lblG2);
            this.Controls.Add(this.m_lblR);
            this.Controls.Add(this.m_lblG1);
            this.Controls.Add(this.m_lblLB);
            this.Controls.Add(this.m_lblSE);
            this.Controls.Add(this.m_lblFE);
            this.Controls.Add(this.m_lblG6);
            this.Controls.Add(this.m_lblSL);
            this.Controls.Add(this.m_lblG5);
            this.Controls.Add(this.m_lblU2);
            this.Controls.Add(this.m_lblU1);
            this.Controls.Add(this.m_lblG4);
            this.Controls.Add(this.m_lblLV);
            this.Controls.Add(this.m_lblG3);
            this.Controls.Add(this.m_lblT0_3);
            this.Controls.Add(this.m_lblT0_2);
            this.Controls.Add(this.m_lblT0_1);
            this.Controls.Add(this.m_lblT0);
            this.Controls.Add(this.m_lblTime);
            this.Controls.Add(this.m_lstContent);
            this.Name = "FdlPerformanceMessageReportCountPage";
            this.Size = new System.Drawing.Size(554, 118);
            this.ResumeLayout(false);

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer declarations

        private System.ComponentModel.IContainer components;
        private XLabel xLabel48;
        private XLabel m_lblPerformanceInformation;
        private XLabel m_lblNl;
        private XLabel m_lblNm;
        private XLabel m_lblG2;
        private XLabel m_lblR;
        private XLabel m_lblG1;
        private XLabel m_lblLB;
        private XLabel m_lblSE;
        private XLabel m_lblFE;
        private XLabel m_lblG6;
        private XLabel m_lblSL;
        private XLabel m_lblG5;
        private XLabel m_lblU2;
        private XLabel m_lblU1;
        private XLabel m_lblG4;
        private XLabel m_lblLV;
        private XLabel m_lblG3;
        private XLabel m_lblT0_3;
        private XLabel m_lblT0_2;
        private XLabel m_lblT0_1;
        private XLabel m_lblT0;
        private XLabel m_lblTime;

        private XSortableDetailedListView m_lstContent;
		
		#endregion
   }
}
