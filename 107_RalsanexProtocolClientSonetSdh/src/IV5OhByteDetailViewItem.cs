/*
 * Extends IOhByteDetailViewItem with one string setter for each V5 part: BIP-2, REI, RFI, label
 * bits, signal label and RDI.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IV5OhByteDetailViewItem : IOhByteDetailViewItem
    {
        void SetBip2Bits(string value);

        void SetReiBit(string value);

        void SetRfiBit(string value);

        void SetLabelBits(string value);

        void SetSignalLabel(string value);

        void SetRdi(string value);
    }
}
