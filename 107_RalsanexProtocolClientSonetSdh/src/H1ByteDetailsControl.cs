using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Client.SonetSdh.Properties;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// In Sonet/Sdh, "OH Byte" represents the Sonet/Sdh “Over Head” bytes
    /// 
    /// User control used when multiple bytes are sent or received and each of the bytes has its 
    /// own definition are displayed using static data that can not be changed. 
    /// H1ByteDetailsControl is the control used by the H1 byte.
    /// </summary>
    public partial class H1ByteDetailsControl : XUserControl, IH1OhByteDetailViewItem
    {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public H1ByteDetailsControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the localized strings replace the designer's
            // placeholder texts on the same controls.
            LoadStrings();
        }

        /// <summary>
        /// Sets strings in UI of control
        /// </summary>
        private void LoadStrings()
        {
            m_tbBits5_6.Text = LanguageResources.Bits5_6;
            m_tbSSBitsLabel.Text = LanguageResources.SSBits;
            m_gbH1Name.Text = LanguageResources.H1;
        }

        #endregion

        #region IH1OhByteDetailViewItem interface

        /// <summary>
        /// Sets the byte name in UI
        /// </summary>
        /// <param name="byteName">Byte Name</param>
        public void SetByteName(string byteName)
        {
            // Overwrites the localized H1 caption set in LoadStrings, so the shown name is
            // whatever the presenter passes in.
            m_gbH1Name.Text = byteName;
        }

        /// <summary>
        /// Sets the background color of UI contorls in the control according to OhByteLayer
        /// </summary>
        /// <param name="layer">OhByteLayer</param>
        public void SetByteLayer(OhByteLayer layer)
        {
            // All three boxes share one layer color so the label and its value read as one group.
            Color color = OhByteLayerColorConverter.FromOhByteLayer(layer);

            m_tbBits5_6.BackColor = color;
            m_tbSSBits.BackColor = color;
            m_tbSSBitsLabel.BackColor = color;
        }

        /// <summary>
        /// Sets bits 5-6 value information to UI
        /// </summary>
        /// <param name="value">Bits 5-6 value information</param>
        public void SetSSBits(string value)
        {
            // Shows the string as given; the presenter passes a two-character bit string or a dash
            // when the byte is not available.
            m_tbSSBits.Text = value;
        }

        #endregion
    }
}
