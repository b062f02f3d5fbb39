/*
 * Groups the enumerations used by the connector, cable and fiber contracts. Most of them reserve 0
 * for an unspecified or undefined state, so a member left unset reads as "not given" rather than
 * as a real choice.
 */
namespace Ralsanex.Fip.Serialization.JsonV2.Models.Core
{
    public class Enums
    {
        public enum ConnectorSubType
        {
            Unspecified = 0,
            MPO = 1,
            MTRJ = 2,
            Qodc = 3,
            E2000 = 4,
            ST = 5,
            SC = 6,
            LC = 7,
            FC = 8,
            FJ = 9,
            OptiTip = 10,
        }

        public enum ConnectorType
        {
            NotDefined = 0,
            Simplex = 1,
            Duplex = 2,
            Multifiber = 3
        }

        public enum Endface
        {
            Unspecified = 0,
            A = 1,
            B = 2,
        }

        public enum FiberType
        {
            NotDefined = 0,
            /// <summary>
            /// Only NotDefined has an explicit value, so the rest count up from 1: SM is 1, MM_62_5
            /// is 4 and OM3 is 9. Inserting a member in the middle renumbers every member after it,
            /// which changes any value stored as a number.
            /// </summary>
            SM, MM, MM_50, MM_62_5, OS1, OS2, OM1, OM2, OM3, OM4, OM5,
        }

        public enum InterfaceType
        {
            Connector = 0,
            FiberStubTransceiver = 1,
            BallLensTransceiver = 2,
        }

        public enum KeyOrientation
        {
            None = 0,
            KeyUp = 1,
            KeyDown = 2,
        }

        public enum LocationsDirection
        {
            Unspecified = 0,
            AtoB = 1,
            BtoA = 2,
        }

        public enum PolarityType
        {
            Unspecified = 0,
            MPO_A = 1,
            MPO_B = 2,
            MPO_C = 3,
            MPO_NorrazoPnP = 4,
            Duplex_AA = 5,
            Duplex_AB = 6,
            Custom = 7,
        }

        public enum Polishing
        {
            NotDefined = 0,
            APC = 1,
            PC = 2,
            UPC = 3
        }
    }
}
