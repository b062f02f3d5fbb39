/*
 * Sorts DsnPdhMapping values into Dsn and Pdh groups and turns the NmNl value of a PRM container
 * into two flags.
 */
using System;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    static public class DsnPdhUtil
    {
        /// <summary>
        /// Exactly four mappings count as Dsn: Ds1, Ds3, Ds3Ds1 and Ds3E1.
        /// </summary>
        static public Boolean IsDsn(DsnPdhMapping mapping)
        {
            return mapping == DsnPdhMapping.Ds1 || mapping == DsnPdhMapping.Ds3 || mapping == DsnPdhMapping.Ds3Ds1 || mapping == DsnPdhMapping.Ds3E1;
        }
        
        /// <summary>
        /// Anything neither Dsn nor None counts as Pdh, so an enum member added later is Pdh by
        /// default; Ds3E1 is Dsn here yet still passes ContainsPdh.
        /// </summary>
        static public Boolean IsPdh(DsnPdhMapping mapping)
        {
            return !DsnPdhUtil.IsDsn(mapping) && mapping != DsnPdhMapping.None;
        }
        
        static public Boolean ContainsPdh(DsnPdhMapping mapping)
        {
            return mapping == DsnPdhMapping.E4E3E2E1 || mapping == DsnPdhMapping.E4E3E2 || mapping == DsnPdhMapping.E4E3 || mapping == DsnPdhMapping.E4 ||
                mapping == DsnPdhMapping.E3E2E1 || mapping == DsnPdhMapping.E3E2 || mapping == DsnPdhMapping.E3 || mapping == DsnPdhMapping.E2E1 ||
                mapping == DsnPdhMapping.E2 || mapping == DsnPdhMapping.E1 || mapping == DsnPdhMapping.Ds3E1;
        }

        /// <summary>
        /// Values 1 and 3 give Nl and values 2 and 3 give Nm, so 3 sets both flags and 0 or any
        /// other value sets neither; a null container throws NullReferenceException.
        /// </summary>
        static public Boolean GetPrmNl(IPrmContainer prmContainer)
        {
            return prmContainer.NmNl == 1 || prmContainer.NmNl == 3;
        }

        static public Boolean GetPrmNm(IPrmContainer prmContainer)
        {
            return prmContainer.NmNl == 2 || prmContainer.NmNl == 3;
        }
    }
}
