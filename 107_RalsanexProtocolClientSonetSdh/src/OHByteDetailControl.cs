/*
 * A fixed-size, read-only panel showing one overhead byte: the group box caption holds the byte
 * name, one text box holds its bits as text, and both text boxes take a background color chosen by
 * the byte's layer. Enabled and Visible from the view-item interface map straight onto the
 * control's own properties.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class OHByteDetailControl : UserControl, IGenericOhByteDetailViewItem
    {
        public OHByteDetailControl()
        {
            InitializeComponent();
            LoadStrings();
        }

        void LoadStrings()
        {
            m_tbBits1_8Label.Text = Properties.LanguageResources.Bits1_8;
        }

        public void SetByteName(string byteName)
        {
            m_gbByteName.Text = byteName;
        }

        /// <summary>
        /// The converter throws ArgumentOutOfRangeException for a layer it does not map, so neither
        /// box changes color in that case.
        /// </summary>
        public void SetByteLayer(OhByteLayer layer)
        {
            System.Drawing.Color layerColor = OhByteLayerColorConverter.FromOhByteLayer(layer);
            m_tbBits1_8.BackColor = layerColor;
            m_tbBits1_8Label.BackColor = layerColor;
        }

        public void SetByte(string value)
        {
            m_tbBits1_8.Text = value;
        }

        bool IViewItem.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        bool IViewItem.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }
    }
}
