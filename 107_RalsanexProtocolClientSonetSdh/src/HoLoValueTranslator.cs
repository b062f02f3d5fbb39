#region Using Directives

using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

#endregion

#region File Information

#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    ///   Translator for  HO and LO values.
    /// </summary>
    public class HoLoValueTranslator
    {
        #region Public

        #region General

        /// <summary>
        /// The get Printable HO Type
        /// </summary>
        /// <param name="hotype">The high order types</param>
        /// <returns> Returns the printable strings</returns>
        public static string GetHoType(HoType hotype)
        {
            // Any value not listed, including future enum members, prints as the None label
            // instead of throwing.
            switch (hotype)
            {
                case HoType.Sts1:
                    return LanguageResources.SonetSdhMapping_Sts1;
                case HoType.Sts3c:
                    return LanguageResources.SonetSdhMapping_Sts3c;
                case HoType.Sts12c:
                    return LanguageResources.SonetSdhMapping_Sts12c;
                case HoType.Sts48c:
                    return LanguageResources.SonetSdhMapping_Sts48c;
                case HoType.Sts192c:
                    return LanguageResources.SonetSdhMapping_Sts192c;
                case HoType.Sts768c:
                    return LanguageResources.SonetSdhMapping_Sts768c;
                case HoType.Au3:
                    return LanguageResources.SonetSdhMapping_Au3;
                case HoType.Au4:
                    return LanguageResources.SonetSdhMapping_Au4;
                case HoType.Au44c:
                    return LanguageResources.SonetSdhMapping_Au44c;
                case HoType.Au416c:
                    return LanguageResources.SonetSdhMapping_Au416c;
                case HoType.Au464c:
                    return LanguageResources.SonetSdhMapping_Au464c;
                case HoType.Au4256c:
                    return LanguageResources.SonetSdhMapping_Au4256c;
                default:
                    return LanguageResources.SonetSdhMapping_None;
            }
        }

        /// <summary>
        ///   Get Heirarchical position timeslot from  HO position container.
        /// </summary>
        /// <param name="posContainer"> HO position container to get the heirarchical position timeslot. </param>
        /// <returns> Heirarchical position. </returns>
        public static string GetHoHierarchicalPositionTimeslot(ITFSonetSdhHoPositionContainer posContainer)
        {
            // A container that implements the interface but is not the concrete
            // TFSonetSdhHoPositionContainer class reaches the util as null.
            ITFSonetSdhHoPositionUtil utl = new TFSonetSdhHoPositionUtil(posContainer as TFSonetSdhHoPositionContainer);
            return utl.HierarchicalPrintablePosition;
        }
        #endregion

        #region General

        /// <summary>
        /// The get Printable LO Type
        /// </summary>
        /// <param name="loType">The low order types</param>
        /// <returns> Returns the printable strings</returns>
        public static string GetLoType(LoType loType)
        {
            // Any value not listed prints as the None label instead of throwing.
            switch (loType)
            {
                case LoType.Vt15:
                    return LanguageResources.SonetSdhMapping_Vt15;
                case LoType.Vt6:
                    return LanguageResources.SonetSdhMapping_Vt6;
                case LoType.Vt2:
                    return LanguageResources.SonetSdhMapping_Vt2;
                case LoType.Tu11:
                    return LanguageResources.SonetSdhMapping_Tu11;
                case LoType.Tu12:
                    return LanguageResources.SonetSdhMapping_Tu12;
                case LoType.Tu2:
                    return LanguageResources.SonetSdhMapping_Tu2;
                case LoType.Tu3:
                    return LanguageResources.SonetSdhMapping_Tu3;
                default:
                    return LanguageResources.SonetSdhMapping_None;
            }
        }

        /// <summary>
        ///   Get Printable position timeslot from  LO position container.
        /// </summary>
        /// <param name="posContainer"> LO position container to get the position timeslot. </param>
        /// <returns> Printable position. </returns>
        public static string GetLoPositionTimeslot(ITFSonetSdhLoPositionContainer posContainer)
        {
            // A container that implements the interface but is not the concrete
            // TFSonetSdhLoPositionContainer class reaches the util as null.
            ITFSonetSdhLoPositionUtil utl = new TFSonetSdhLoPositionUtil(posContainer as TFSonetSdhLoPositionContainer);
            return utl.PrintablePosition;
        }

        #endregion

        #endregion
    }
}
