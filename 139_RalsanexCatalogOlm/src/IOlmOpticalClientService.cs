/*
 * Extends IOpticalClientService and IDisposable with OLM result handling. It has three bool checks
 * on a Result, GetFirstiOLMResult to pick a ResultFile, and OlmData read either from
 * NextResultData or by OlmStorage.PartialMode. FireOnResetDirection is the public trigger named
 * for OnResetDirection.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;
    using Ralsanex.Catalog.Otdr.Services.TestFlow;
    using Ralsanex.Olm;
    using Ralsanex.TestFlow.NG.Optical;

    #region ----------- IOlmOpticalClientService -----------
    public interface IOlmOpticalClientService : IOpticalClientService, IDisposable
    {
        event EventHandler OnResetDirection;

        bool IsSubTypeBidir { get; }
        OlmData NextResultData { get; }

        bool IsiOlmFileExists(Result result);
        bool IsResultUnidir(Result result);
        bool IsResultBidir(Result result);
        ResultFile GetFirstiOLMResult(Result result);
        OlmData GetCurrentResultData(Ralsanex.Olm.OlmStorage.PartialMode partialMode);
        void FireOnResetDirection();
        void DiscardResultDataFromMemory();
    }
    #endregion
}
