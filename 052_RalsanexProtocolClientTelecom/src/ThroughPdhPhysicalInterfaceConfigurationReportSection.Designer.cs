using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class ThroughPdhPhysicalInterfaceConfigurationReportSection
    {


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private XRTable m_table;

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
            m_table = new XRTable();
            ((ISupportInitialize)(m_table)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            m_detailBand.Controls.AddRange(new XRControl[] {m_table});
            m_detailBand.HeightF = 35F;
            // 
            // m_table
            // 
            m_table.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            m_table.Name = "m_table";
            m_table.SizeF = new SizeF(560F, 25F);
            // 
            // ThroughPdhPhysicalInterfaceConfigurationReportSection
            // 
            Bands.AddRange(new Band[] {m_detailBand});
            Version = "10.2";
            ((ISupportInitialize)(m_table)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
