/*
 * Saves test-flow files in several ways: all files, files for the current task, or the first,
 * second and updated measurement of a single-fibre bidirectional run. AbortSavingFiles is the stop
 * call. Results and bidirectional generation failures arrive as SaveFileResultEventArgs.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;

    #region ----------- ISaveFileTestFlowService -----------
    public interface ISaveFileTestFlowService
    {
        event EventHandler SaveFileStarting;
        event EventHandler SaveModifiedFileStarting;
        event EventHandler<SaveFileResultEventArgs> SaveFileCompleted;
        event EventHandler<SaveFileResultEventArgs> BidirGenerationFailed;

        void SaveAllFiles();
        void SaveAllFilesForCurrentTask();
        void SaveFirstMeasurementSingleFiberBidir();
        void SaveSecondMeasurementSingleFiberBidir();
        void SaveUpdatedBidirSingleFiberBidir();
        void AbortSavingFiles();
    }
    #endregion
}
