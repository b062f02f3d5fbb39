/*
 * Pairs a transmit and a receive change object, so that one layout update can see both directions.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Client.Framework;

    /// <summary>Sonet Sdh feature related adpative content interface</summary>
    public interface ISonetSdhFeatureAdaptiveContent : IAdaptiveContent
    {        
        /// <summary>
        /// Read-only references; changes go through the returned object's own setters.
        /// </summary>
        ISonetSdhAndLopTypeChangeAdaptiveContent TxSonetSdh { get;  }
         
        ISonetSdhAndLopTypeChangeAdaptiveContent RxSonetSdh { get;  }
    }
}
