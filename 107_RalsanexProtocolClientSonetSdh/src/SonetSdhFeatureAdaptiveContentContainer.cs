using System.Diagnostics.CodeAnalysis;

using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// A utility class containing report params that influence the SONET/SDH report layout.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class SonetSdhFeatureAdaptiveContentContainer : ISonetSdhAndLopTypeChangeAdaptiveContent
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the SonetSdhFeatureAdaptiveContentContainer class.
        /// </summary>
        public SonetSdhFeatureAdaptiveContentContainer()
        {
        }

        #endregion Ctor

        #region Public Properties

        /// <summary>
        /// Gets the LO type (payload container size) for the report or container.
        /// </summary>
        public LoType LoType
        {
            // All properties are plain setters with no checks; unset values keep their type
            // defaults until a caller assigns them.
            get;
            set;
        }

        /// <summary>
        /// Gets the HO type (payload container size) for the report or container.
        /// </summary>
        public HoType HoType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the rate type (HO/LO) for the report or container.
        /// </summary>
        public RateType RateType
        {
            get;
            set;
        }

        /// <summary>
        /// SONET or SDH layout mode.
        /// </summary>
        public SonetSdhMode SonetSdhMode
        {
            // The presenter copies this value into the view when models connect; values other than
            // Sonet and Sdh leave the designer row labels showing.
            get;
            set;
        }

        /// <summary>
        /// Gets the LO position.
        /// </summary>
        public ITFSonetSdhLoPositionContainer LoPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the HO position.
        /// </summary>
        public ITFSonetSdhHoPositionContainer HoPosition
        {
            get;
            set;
        }

        #endregion Public Properties

        #region IApplicationContent Implementation.

        /// <summary>
        /// Determines if the content is valid.
        /// </summary>
        public bool IsContentValid
        {
            get
            {
                // Always true: these settings are valid in any combination, null positions
                // included.
                return true;
            }
        }

        #endregion IApplicationContent Implementation.
    }
}
