/*
 * Two TU naming schemes, KLM and LM, exposed through ITuNumberTextInputSettings.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    public enum TuNaming
    {
        KLM = 0,
        LM = 1
    }
}
