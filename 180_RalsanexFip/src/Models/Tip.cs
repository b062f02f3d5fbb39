/*
 * Lists the inspection tip types as enum members, each with a DescriptionAttribute whose
 * human-readable text can be read back through reflection. Members get implicit values by position
 * starting at zero, so DEFAULT_TIP is zero and is what an uninitialised Tip holds. Several
 * descriptions repeat, so mapping a description back to a member is not one-to-one.
 */
using System.ComponentModel;

namespace Ralsanex.Fip.Models
{
    /// <summary>
    /// Inserting or reordering members shifts the numeric value of every later member; for example
    /// FIPT_400_LC is 1 and FIPT_400_SC_APC is 2 only because of their order.
    /// </summary>
    public enum Tip
    {
        //An unknown (or unsupported) tip type.
        [Description("An unknown (or unsupported) tip type.")]
        DEFAULT_TIP,

        [Description("2.5 mm LC Male")]
        FIPT_400_LC,

        [Description("2.5 mm SC Male APC 9°")]
        FIPT_400_SC_APC,

        [Description("1.6 mm Compact FC Male Open Spring Angle Polished / APC 8°")]
        FIPT_400_FC_SA_APC,

        [Description("2.5 mm Ultra Male, 2.5 MT-Ferrule")]
        FIPT_400_U25MA,

        [Description("1.25 mm Ultra Male, 1.25 MT-Ferrule")]
        FIPT_400_U12MA,

        [Description("2.5 mm ST Male")]
        FIPT_400_ST,

        [Description("1.6 mm Compact FC Male SC-Adaptor")]
        FIPT_400_FC_SC,

        [Description("2.5 mm Ultra Male APC 8°, 2.5 MT-Ferrule")]
        FIPT_400_U25M,

        [Description("2.5 mm SC Male")]
        FIPT_400_SC_L,

        /// <summary>
        /// This description matches FIPT_400_SC_L, so two tips share one text and can't be told
        /// apart by it.
        /// </summary>
        [Description("2.5 mm SC Male")]
        FIPT_400_SC_L_149,

        [Description("2.5 mm MU Male, Pull Back Ring")]
        FIPT_400_MU,

        [Description("2.5 mm E2000 Male")]
        FIPT_400_E2000,

        [Description("1.6 mm Compact FC Male to SC Male adapter Body A6")]
        FIPT_400_FC_SC_A6,

        /// <summary>
        /// Shares its description with FIPT_400_MU and FIPT_400_MU_L_149, so these three can't be
        /// told apart by text.
        /// </summary>
        [Description("2.5 mm MU Male, Pull Back Ring")]
        FIPT_400_MU_L,

        [Description("2.5 mm MU Male, Pull Back Ring")]
        FIPT_400_MU_L_149,

        [Description("4-pin optical data connector for military use - pin version")]
        FIPT_400_ODC_4PIN_P,

        /// <summary>
        /// Differs from FIPT_400_ODC_U only in the quoted version letter.
        /// </summary>
        [Description("4-pin/8-pin optical data connector for military use - socket version / 'S'-version")]
        FIPT_400_ODC_S,

        [Description("4-pin/8-pin optical data connector for military use - socket version / 'U'-version")]
        FIPT_400_ODC_U,

        [Description("2-pin optical data connector for military use")]
        FIPT_400_ODC_2PIN_P,

        [Description("4-pin male D4 Cable Assembly")]
        FIPT_400_D4,

        [Description("2.5 mm Ultra Male, 1.25 MT ferrule adapter")]
        FIPT_400_U20M2,

        [Description("4-pin Lemo male")]
        FIPT_400_Lemo,

        [Description("2.0 mm E2000 Male APC 8°")]
        FIPT_400_E2000_APC,

        [Description("2.5 mm OTAP MT V-GROOVE APC 9 ferrule, white end-cap.")]
        FIPT_400_OTAP_APC,

        [Description("1.25 mm OTAP MTP V-GROOVE APC 9 ferrule, white end-cap.")]
        FIPT_400_OTAP_MTP_APC,

        [Description("2.5 mm LC Male APC 9°")]
        FIPT_400_LC_APC,

        [Description("2.5 mm LC Male A6 Back connector")]
        FIPT_400_LC_A6,

        /// <summary>
        /// Same text as FIPT_400_LC, so a lookup by description may match either member.
        /// </summary>
        [Description("2.5 mm LC Male")]
        FIPT_400_LC_L,

        /// <summary>
        /// Text differs from FIPT_400_LC_L only by a trailing space, so an exact string comparison
        /// treats them as different while a trimmed one does not.
        /// </summary>
        [Description("2.5 mm LC Male ")]
        FIPT_400_LC_L_137,

        [Description("2.5 mm LX.5 Male, 2.5 RT Ferrule")]
        FIPT_400_LX5,

        [Description("2.5 mm LX.5 Male, 2.5 RT Ferrule APC 8°")]
        FIPT_400_LX5_APC,

        [Description("2.5 mm MTP-A 12 male")]
        FIPT_400_MTPA2,

        [Description("2.5 mm MTP 12 male")]
        FIPT_400_MTP2,

        [Description("4-pin optical data connector for military use ADAPTER")]
        FIPT_400_ADAPTER,

        [Description("2.5 mm SMA male")]
        FIPT_400_SMA,

        [Description("2.5 mm SMA female")]
        FIPT_400_SMAM,

        [Description("1.6 mm Ultra Male")]
        FIPT_400_U16M,

        [Description("2.5 mm MT-RJ male")]
        FIPT_400_MTRJ,

        [Description("2.5 mm SC Male APC 9° - long barrel")]
        FIPT_400_SC_APC_L,

        [Description("2.5 mm multi-fiber SC male UPC exposed fiber flange")]
        FIPT_400_MF_SC_UPC,

        [Description("2.5 mm multi-fiber SC male APC exposed fiber flange")]
        FIPT_400_MF_SC_APC,

        [Description("1.25 mm multi-fiber LC male 9° flange")]
        FIPT_400_MF_LC_UPC,

        [Description("1.25 mm multi-fiber LC male 8° flange")]
        FIPT_400_MF_LC_APC,

        [Description("1.25 mm LC Male DLX for Ribbon Cables")]
        FIPT_400_DLX,

        /// <summary>
        /// The last two members are the only ones without the FIPT_400 prefix;
        /// SFP_DUAL_MULTIMODE_TIP, being last, has the highest implicit value.
        /// </summary>
        [Description("Rotating tip for axial fibres")]
        TipRotatif,

        [Description("SFP dual multimode tip")]
        SFP_DUAL_MULTIMODE_TIP,
    }
}
