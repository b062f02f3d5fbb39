/*
 * Read-only Prm fields: boolean flags G1 to G6, Se, Fe, Lv, Sl, Lb, U1, U2 and R. It also exposes
 * the NmNl byte and two raw bytes, FirstByte and SecondByte.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IPrmContainer
    {
        #region Properties

        bool G1 { get; }
        bool G2 { get; }
        bool G3 { get; }
        bool G4 { get; }
        bool G5 { get; }
        bool G6 { get; }

        bool Se { get; }
        bool Fe { get; }
        bool Lv { get; }
        bool Sl { get; }
        bool Lb { get; }
        bool U1 { get; }
        bool U2 { get; }

        bool R { get; }

        byte NmNl { get; }

        byte FirstByte { get; }

        byte SecondByte { get; }      

        #endregion
    }

}
