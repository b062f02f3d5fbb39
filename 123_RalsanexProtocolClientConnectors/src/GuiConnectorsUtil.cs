/*
 * Static predicates that sort an InterfaceType into families: PDH, DS-n, SONET, SDH, and optical
 * versus electrical subsets. Each predicate is a plain equality check against a fixed set of
 * members. isSonet and isSdh OR together their optical and electrical tests.
 */
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    static class  GuiConnectorsUtil
    {
        public static bool isPdh(InterfaceType interfaceType)
        {
            // Only Ds1 and E1 count here; E3 and Ds3 belong to isDsn instead.
            return interfaceType == InterfaceType.Ds1 || interfaceType == InterfaceType.E1;
        }

        public static bool isDsn(InterfaceType interfaceType)
        {
            return interfaceType == InterfaceType.E3 || interfaceType == InterfaceType.Ds3;
        }

        public static bool isSonetOptic(InterfaceType interfaceType)
        {
            return interfaceType == InterfaceType.Oc3 ||
                   interfaceType == InterfaceType.Oc12 || interfaceType == InterfaceType.Oc48 ||
                   interfaceType == InterfaceType.Oc192;
        }

        public static bool isSonetElectric(InterfaceType interfaceType)
        {
            return interfaceType == InterfaceType.Sts3e || interfaceType == InterfaceType.Sts1e;
        }

        public static bool isSonet(InterfaceType interfaceType)
        {
            // For example, Sts1e fails the optic test but passes the electric one, so isSonet
            // returns true.
            return isSonetOptic(interfaceType) || isSonetElectric(interfaceType);
        } 
         
        public static bool isSdhElectric(InterfaceType interfaceType)
        {
            return interfaceType == InterfaceType.Stm0e || interfaceType == InterfaceType.Stm1e;
        }

        public static bool isSdhOptic(InterfaceType interfaceType)
        {
            // Stm0e is counted among optical SDH types here, while Sts1e is in the
            // electrical SONET list.
            return interfaceType == InterfaceType.Stm0e || interfaceType == InterfaceType.Stm1e ||
                   interfaceType == InterfaceType.Stm4 || interfaceType == InterfaceType.Stm16 ||
                   interfaceType == InterfaceType.Stm64;
        }
        public static bool isSdh(InterfaceType interfaceType)
        {
            // Stm0e and Stm1e appear in both lists, so either test alone returns true for them.
            // Stm4, by contrast, passes only through the optic test.
            return isSdhOptic(interfaceType) || isSdhElectric(interfaceType);
        }
    }
}
