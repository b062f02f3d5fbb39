/*
 * Lets the user pick one of ten EtherSam service streams as a copy source, tick destination
 * streams and copy the source onto them through a copier model provider. On view initialization
 * the page fetches ten status page models, fills the source combo with streams 1 to 10 and selects
 * the first. Each source change refreshes every destination row with the source's display state
 * and the row's own service name. The Copy button gathers the ticked rows and hands them, with the
 * current source, to the provider; any exception goes to the client exception handler.
 */
namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.EtherSam.Presentation;
    using Ralsanex.Protocol.Services.UI.Controls;
    using Ralsanex.Protocol.Stream.UI;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.UIActivityIndicator;

    [System.ComponentModel.ToolboxItem(false)]
    public class CopyServicePage : ProtocolPage
    {
        /// <summary>
        /// Holds ten status models; index = stream number minus 1. Stays null until
        /// OnInitializeView fills it.
        /// </summary>
        private EtherSamServicesStatusPageModel[] m_etherSamServicesStatusPageModel;

        public CopyServicePage()
        {
            // The list must exist before InitializeComponent, which adds the ten destination rows
            // to it; otherwise that call would throw.
            m_streamCopyDestinations = new List<StreamCopyDestinationItem>();
            this.InitializeComponent();
        }

        private void CopyStream(FilterStreamNumber selectedStream, List<FilterStreamNumber> targetStreamIndexes)
        {
            // The provider is resolved on every copy. The target list passes through unchanged, so
            // it may be empty or include the source stream.
            ISatServiceCopierModelProvider modelProvider = this.PageModelProvider.GetModelProvider<ISatServiceCopierModelProvider>();
            modelProvider.Copy(selectedStream, targetStreamIndexes);
        }

        private void UpdateStreamStateFromSourceSelection(FilterStreamNumber sourceStreamNumber)
        {
            DisplayState serviceDisplayState;
            string serviceName;
            foreach (StreamCopyDestinationItem item in m_streamCopyDestinations)
            {
                // Display state always comes from the source stream's model, so every row gets the
                // same state: source stream 3 reads index 2. The name comes from the row's own
                // stream: the row for stream 7 reads index 6. Both lookups require stream numbers
                // 1 to 10.
                serviceDisplayState = m_etherSamServicesStatusPageModel[(int)sourceStreamNumber.StreamNumber - 1].ServiceName.DisplayState;
                serviceName = m_etherSamServicesStatusPageModel[item.StreamNo.StreamNumber - 1].ServiceName.Value;

                // Passes true only to the row whose stream equals the source and false to the
                // other nine.
                if (item.StreamNo.Equals(sourceStreamNumber))
                {
                    item.UpdateObjectStates(true, serviceDisplayState, serviceName);
                }
                else
                {
                    item.UpdateObjectStates(false, serviceDisplayState, serviceName);
                }
            }
        }

        private void FillStreamNo()
        {
            m_cbCopyService.Items.Clear();

            // Ten entries, matching the ten status models and the ten destination rows.
            for (uint i = 1; i <= 10; ++i)
            {
                m_cbCopyService.Items.Add(new FilterStreamNumber(i));
            }

            if (m_cbCopyService.Items.Count > 0)
            {
                m_cbCopyService.SelectedIndex = 0;
                // Setting SelectedIndex can already raise the wired event. The explicit call makes
                // sure the rows show stream 1, at the cost of possibly repeating the same update.
                m_cbCopyService_SelectedIndexChanged(this, null);
            }
        }

        protected override void LoadStrings()
        {
            // "No" and "Copy to" are set twice because the headers repeat over the two columns of
            // destination rows.
            IGlobalizationServices globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();

            m_gpCopyServices.Text = globalizationServices.GetString(LanguageEtherSam.ID, "EtherSam.CopyService");
            m_gptoServices.Text = globalizationServices.GetString(LanguageEtherSam.ID, "EtherSam.CopyServiceLabel");
            m_lblServiceNm.Text = globalizationServices.GetString(LanguageEtherSam.ID, "EtherSam.ServiceName");
            m_lblNumber.Text = globalizationServices.GetString(LanguageDesign.ID, "No");
            m_lblCopyto.Text = globalizationServices.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.CopyTo");
            m_lblServiceName.Text = globalizationServices.GetString(LanguageEtherSam.ID, "EtherSam.ServiceName");
            m_lblNo.Text = globalizationServices.GetString(LanguageDesign.ID, "No");
            m_lblCopyToService.Text = globalizationServices.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.CopyTo");
            m_lblCopyFrmService.Text = globalizationServices.GetString(LanguageEtherSam.ID, "EtherSam.CopyService");
            m_btnCopy.Text = globalizationServices.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Copy");
        }

        private void m_cbCopyService_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FilterStreamNumber selectedStreamNo = (FilterStreamNumber)m_cbCopyService.SelectedItem;
            UpdateStreamStateFromSourceSelection(selectedStreamNo);
        }

        private void m_btnCopy_Click(object sender, System.EventArgs e)
        {
            // The please-wait indicator lasts for the whole using block. It covers target
            // collection and the copy, and it closes even after a caught exception.
            using (var act = DefaultUIActivityIndicator.ScopeIndication(WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageDesign.ID, "Design.Common.Message.PleaseWait"), FindForm()))
            {
                // Any exception from collecting targets or copying goes to the client exception handler,
                // which shows its text, and the page stays as it was.
                try
                {
                    // Targets follow list order, streams 1 to 10. With source 2 and rows 4 and 9
                    // ticked, the call receives [4, 9].
                    List<FilterStreamNumber> targetStreamIndexes = new List<FilterStreamNumber>();
                    foreach (StreamCopyDestinationItem item in m_streamCopyDestinations)
                    {
                        if (item.Selected)
                        {
                            targetStreamIndexes.Add(item.StreamNo);
                        }
                    }
                    CopyStream((FilterStreamNumber)m_cbCopyService.SelectedItem, targetStreamIndexes);
                }
                catch (Exception ex)
                {
                    ClientExceptionHandler.Handle(ex);
                }
            }
        }

        protected override void OnInitializeView()
        {
            base.OnInitializeView();
            // Must be filled before FillStreamNo, whose selection change reads this array. Model
            // ID i serves stream i + 1.
            this.m_etherSamServicesStatusPageModel = new EtherSamServicesStatusPageModel[10];
            for (int i = 0; i < 10; i++)
            {
                PageModelID modelID = new PageModelID(typeof(EtherSamServicesStatusPageModel), i);
                this.m_etherSamServicesStatusPageModel[i] = (EtherSamServicesStatusPageModel)this.PageModelProvider.GetPageModel(modelID);
            }
            FillStreamNo();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private A200CompUIGroupBox m_gpCopyServices;
        private A200CompUIGroupBox m_gptoServices;
        private A200CompUILabel m_lblServiceNm;
        private A200CompUILabel m_lblServiceName;
        private A200CompUILabel m_lblNumber;
        private A200CompUILabel m_lblNo;
        private A200CompUILabel m_lblCopyto;
        private A200CompUILabel m_lblCopyToService;
        private A200CompUIComboBox m_cbCopyService;
        private A200CompUILabel m_lblCopyFrmService;
        /// <summary>
        /// Index i holds the row for stream i + 1. The loops over it therefore visit streams in
        /// ascending order.
        /// </summary>
        List<StreamCopyDestinationItem> m_streamCopyDestinations;
        private A200CompUIButton m_btnCopy;

        /// <summary>
        /// Besides the designer controls, builds ten destination rows with fixed stream numbers.
        /// They form two columns of five at x 1 and x 290, stepping 28 pixels down from y 45, and
        /// all go into m_gptoServices.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gpCopyServices = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_gptoServices = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblServiceNm = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblNumber = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCopyto = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblServiceName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblNo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCopyToService = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCopyFrmService = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbCopyService = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_btnCopy = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_gpCopyServices.SuspendLayout();
            this.m_gptoServices.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gpCopyServices
            // 
            this.m_gpCopyServices.AvsRegistrationName = null;
            this.m_gpCopyServices.ControlIDString = "m_gpCopyServices";
            this.m_gpCopyServices.Controls.Add(this.m_gptoServices);
            this.m_gpCopyServices.Controls.Add(this.m_lblCopyFrmService);
            this.m_gpCopyServices.Controls.Add(this.m_cbCopyService);
            this.m_gpCopyServices.Controls.Add(this.m_btnCopy);
            this.m_gpCopyServices.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_gpCopyServices.Location = new System.Drawing.Point(8, 8);
            this.m_gpCopyServices.Name = "m_gpCopyServices";
            this.m_gpCopyServices.Size = new System.Drawing.Size(654, 270);
            this.m_gpCopyServices.TabIndex = 76;
            this.m_gpCopyServices.TabStop = false;
            // 
            // m_gptoServices
            // 
            this.m_gptoServices.AvsRegistrationName = null;
            this.m_gptoServices.ControlIDString = "m_gptoServices";
            this.m_gptoServices.Controls.Add(this.m_lblServiceNm);
            this.m_gptoServices.Controls.Add(this.m_lblNumber);
            this.m_gptoServices.Controls.Add(this.m_lblCopyto);
            this.m_gptoServices.Controls.Add(this.m_lblServiceName);
            this.m_gptoServices.Controls.Add(this.m_lblNo);
            this.m_gptoServices.Controls.Add(this.m_lblCopyToService);
            this.m_gptoServices.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_gptoServices.Location = new System.Drawing.Point(120, 18);
            this.m_gptoServices.Margin = new System.Windows.Forms.Padding(4);
            this.m_gptoServices.Name = "m_gptoServices";
            this.m_gptoServices.Size = new System.Drawing.Size(590, 205);
            this.m_gptoServices.TabIndex = 2;
            this.m_gptoServices.TabStop = false;
            // 
            // m_lblServiceNm
            // 
            this.m_lblServiceNm.AvsRegistrationName = null;
            this.m_lblServiceNm.BackColor = System.Drawing.Color.Transparent;
            this.m_lblServiceNm.ControlIDString = "m_lblServiceNm";
            this.m_lblServiceNm.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_lblServiceNm.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblServiceNm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblServiceNm.Location = new System.Drawing.Point(393, 22);
            this.m_lblServiceNm.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblServiceNm.Name = "m_lblServiceNm";
            this.m_lblServiceNm.Size = new System.Drawing.Size(90, 21);
            this.m_lblServiceNm.TabIndex = 36;
            // 
            // m_lblNumber
            // 
            this.m_lblNumber.AvsRegistrationName = null;
            this.m_lblNumber.BackColor = System.Drawing.Color.Transparent;
            this.m_lblNumber.ControlIDString = "m_lblNumber";
            this.m_lblNumber.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_lblNumber.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblNumber.Location = new System.Drawing.Point(353, 22);
            this.m_lblNumber.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblNumber.Name = "m_lblNumber";
            this.m_lblNumber.Size = new System.Drawing.Size(37, 21);
            this.m_lblNumber.TabIndex = 35;
            // 
            // m_lblCopyto
            // 
            this.m_lblCopyto.AvsRegistrationName = null;
            this.m_lblCopyto.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCopyto.ControlIDString = "m_lblCopyto";
            this.m_lblCopyto.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_lblCopyto.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCopyto.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCopyto.Location = new System.Drawing.Point(290, 22);
            this.m_lblCopyto.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblCopyto.Name = "m_lblCopyto";
            this.m_lblCopyto.Size = new System.Drawing.Size(57, 21);
            this.m_lblCopyto.TabIndex = 34;
            // 
            // m_lblServiceName
            // 
            this.m_lblServiceName.AvsRegistrationName = null;
            this.m_lblServiceName.BackColor = System.Drawing.Color.Transparent;
            this.m_lblServiceName.ControlIDString = "m_lblServiceName";
            this.m_lblServiceName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_lblServiceName.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblServiceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblServiceName.Location = new System.Drawing.Point(103, 24);
            this.m_lblServiceName.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblServiceName.Name = "m_lblServiceName";
            this.m_lblServiceName.Size = new System.Drawing.Size(90, 21);
            this.m_lblServiceName.TabIndex = 18;
            // 
            // m_lblNo
            // 
            this.m_lblNo.AvsRegistrationName = null;
            this.m_lblNo.BackColor = System.Drawing.Color.Transparent;
            this.m_lblNo.ControlIDString = "m_lblNo";
            this.m_lblNo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_lblNo.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblNo.Location = new System.Drawing.Point(64, 24);
            this.m_lblNo.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblNo.Name = "m_lblNo";
            this.m_lblNo.Size = new System.Drawing.Size(37, 21);
            this.m_lblNo.TabIndex = 12;
            // 
            // m_lblCopyToService
            // 
            this.m_lblCopyToService.AvsRegistrationName = null;
            this.m_lblCopyToService.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCopyToService.ControlIDString = "m_lblCopyToService";
            this.m_lblCopyToService.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_lblCopyToService.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCopyToService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCopyToService.Location = new System.Drawing.Point(7, 24);
            this.m_lblCopyToService.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblCopyToService.Name = "m_lblCopyToService";
            this.m_lblCopyToService.Size = new System.Drawing.Size(57, 21);
            this.m_lblCopyToService.TabIndex = 1;
            // 
            // m_lblCopyFrmService
            // 
            this.m_lblCopyFrmService.AvsRegistrationName = null;
            this.m_lblCopyFrmService.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCopyFrmService.ControlIDString = "m_lblCopyFrmService";
            this.m_lblCopyFrmService.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_lblCopyFrmService.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCopyFrmService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblCopyFrmService.Location = new System.Drawing.Point(4, 18);
            this.m_lblCopyFrmService.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblCopyFrmService.Name = "m_lblCopyFrmService";
            this.m_lblCopyFrmService.Size = new System.Drawing.Size(149, 21);
            this.m_lblCopyFrmService.TabIndex = 1;
            // 
            // m_cbCopyService
            // 
            this.m_cbCopyService.AvsRegistrationName = null;
            this.m_cbCopyService.ControlIDString = "m_cbCopyService";
            this.m_cbCopyService.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_cbCopyService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCopyService.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbCopyService.FormattingEnabled = true;
            this.m_cbCopyService.Label = null;
            this.m_cbCopyService.Location = new System.Drawing.Point(7, 42);
            this.m_cbCopyService.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbCopyService.Name = "m_cbCopyService";
            this.m_cbCopyService.Size = new System.Drawing.Size(106, 23);
            this.m_cbCopyService.TabIndex = 0;
            this.m_cbCopyService.SelectedIndexChanged += new System.EventHandler(this.m_cbCopyService_SelectedIndexChanged);
            // 
            // m_btnCopy
            // 
            this.m_btnCopy.AvsRegistrationName = null;
            this.m_btnCopy.ControlIDString = "m_btnCopy";
            this.m_btnCopy.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unprocessed;
            this.m_btnCopy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCopy.Label = null;
            this.m_btnCopy.Location = new System.Drawing.Point(635, 230);
            this.m_btnCopy.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnCopy.Name = "m_btnFrameFormat";
            this.m_btnCopy.RepeatKeyboardClick = false;
            this.m_btnCopy.RepeatMouseClick = false;
            this.m_btnCopy.Size = new System.Drawing.Size(75, 32);
            this.m_btnCopy.TabIndex = 16;
            this.m_btnCopy.UseVisualStyleBackColor = true;
            this.m_btnCopy.Click += new System.EventHandler(this.m_btnCopy_Click);
            // 
            // m_streamCopyDestinations
            // 
            StreamCopyDestinationItem arrStreamCopyDestinationItem1 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber1);
            arrStreamCopyDestinationItem1.Location = new System.Drawing.Point(1, 45);
            arrStreamCopyDestinationItem1.Name = "m_streamCopyDestinations[0]";
            arrStreamCopyDestinationItem1.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem1.TabIndex = 10;
            arrStreamCopyDestinationItem1.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem1);

            StreamCopyDestinationItem arrStreamCopyDestinationItem2 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber2);
            arrStreamCopyDestinationItem2.Location = new System.Drawing.Point(1, 73);
            arrStreamCopyDestinationItem2.Name = "m_streamCopyDestinations[1]";
            arrStreamCopyDestinationItem2.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem2.TabIndex = 11;
            arrStreamCopyDestinationItem2.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem2);

            StreamCopyDestinationItem arrStreamCopyDestinationItem3 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber3);
            arrStreamCopyDestinationItem3.Location = new System.Drawing.Point(1, 101);
            arrStreamCopyDestinationItem3.Name = "m_streamCopyDestinations[2]";
            arrStreamCopyDestinationItem3.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem3.TabIndex = 12;
            arrStreamCopyDestinationItem3.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem3);

            StreamCopyDestinationItem arrStreamCopyDestinationItem4 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber4);
            arrStreamCopyDestinationItem4.Location = new System.Drawing.Point(1, 129);
            arrStreamCopyDestinationItem4.Name = "m_streamCopyDestinations[3]";
            arrStreamCopyDestinationItem4.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem4.TabIndex = 13;
            arrStreamCopyDestinationItem4.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem4);

            StreamCopyDestinationItem arrStreamCopyDestinationItem5 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber5);
            arrStreamCopyDestinationItem5.Location = new System.Drawing.Point(1, 157);
            arrStreamCopyDestinationItem5.Name = "m_streamCopyDestinations[4]";
            arrStreamCopyDestinationItem5.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem5.TabIndex = 14;
            arrStreamCopyDestinationItem5.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem5);

            StreamCopyDestinationItem arrStreamCopyDestinationItem6 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber6);
            arrStreamCopyDestinationItem6.Location = new System.Drawing.Point(290, 45);
            arrStreamCopyDestinationItem6.Name = "m_streamCopyDestinations[5]";
            arrStreamCopyDestinationItem6.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem6.TabIndex = 15;
            arrStreamCopyDestinationItem6.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem6);

            StreamCopyDestinationItem arrStreamCopyDestinationItem7 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber7);
            arrStreamCopyDestinationItem7.Location = new System.Drawing.Point(290, 73);
            arrStreamCopyDestinationItem7.Name = "m_streamCopyDestinations[6]";
            arrStreamCopyDestinationItem7.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem7.TabIndex = 16;
            arrStreamCopyDestinationItem7.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem7);

            StreamCopyDestinationItem arrStreamCopyDestinationItem8 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber8);
            arrStreamCopyDestinationItem8.Location = new System.Drawing.Point(290, 101);
            arrStreamCopyDestinationItem8.Name = "m_streamCopyDestinations[7]";
            arrStreamCopyDestinationItem8.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem8.TabIndex = 17;
            arrStreamCopyDestinationItem8.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem8);

            StreamCopyDestinationItem arrStreamCopyDestinationItem9 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber9);
            arrStreamCopyDestinationItem9.Location = new System.Drawing.Point(290, 129);
            arrStreamCopyDestinationItem9.Name = "m_streamCopyDestinations[8]";
            arrStreamCopyDestinationItem9.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem9.TabIndex = 18;
            arrStreamCopyDestinationItem9.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem9);

            StreamCopyDestinationItem arrStreamCopyDestinationItem10 = new StreamCopyDestinationItem(FilterStreamNumber.StreamNumber10);
            arrStreamCopyDestinationItem10.Location = new System.Drawing.Point(290, 157);
            arrStreamCopyDestinationItem10.Name = "m_streamCopyDestinations[9]";
            arrStreamCopyDestinationItem10.Size = new System.Drawing.Size(292, 25);
            arrStreamCopyDestinationItem10.TabIndex = 19;
            arrStreamCopyDestinationItem10.TabStop = false;
            m_streamCopyDestinations.Add(arrStreamCopyDestinationItem10);

            foreach (StreamCopyDestinationItem item in m_streamCopyDestinations)
            {
                this.m_gptoServices.Controls.Add(item);
            }

            // 
            // CopyServicePage
            // 
            this.Controls.Add(this.m_gptoServices);
            this.Controls.Add(this.m_lblCopyFrmService);
            this.Controls.Add(this.m_cbCopyService);
            this.Controls.Add(this.m_btnCopy);
            this.Margin = new System.Windows.Forms.Padding(8);
            this.Name = "CopyServicePage";
            this.Size = new System.Drawing.Size(625, 424);
            this.m_gpCopyServices.ResumeLayout(false);
            this.m_gptoServices.ResumeLayout(false);
            this.m_gptoServices.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
