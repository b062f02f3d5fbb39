/*
 * Runs the OLM signal analysis over a list of measurement files in parallel, optionally writing
 * each analysed result back to disk. BatchAnalyse starts one coordinator thread, which starts one
 * ThreadedLinkAnalysis worker thread per file and keeps at most MaximumThreadNumber of them
 * running by polling for finished workers. Each worker loads its file, runs the static
 * ApplyAnalysis on every measurement, saves under a process-wide save semaphore and records either
 * a Done status, a MustRetry status or a BatchAnalysisFailResult. The coordinator reads those
 * results to update the success and failure counts, the log, the fail list and ProgressRatio, and
 * returns Status to Ready once every worker has ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;

using Ralsanex.Otdr;
using Ralsanex.Olm.SignalProcessing.OldData;
using Ralsanex.Kernos;
using Trace = System.Diagnostics.Trace;

namespace Ralsanex.Olm.SignalProcessing
{
    /// <summary>
    /// Pairs a file with the exception that ended its analysis; the batch also builds one with a
    /// new OutOfMemoryException for workers that finished with MustRetry.
    /// </summary>
    public class BatchAnalysisFailResult
    {
        private string filename;
        private Exception analysisException;

        public string Filename 
        { 
            get { return this.filename; }
            set { this.filename = value; }
        }
        public Exception AnalysisException 
        { 
            get { return this.analysisException; }
            set { this.analysisException = value; }
        }
        
    }


    /// <summary>
    /// Drives a batch run and exposes its live counters; callers set Filenames and options, call
    /// BatchAnalyse, then poll Status, ProgressRatio and the counts, which are written from the
    /// coordinator thread.
    /// </summary>
    public class BatchAnalysis
    {
        private int maximumThreadNumber;
        private IList<string> filenames;
        private List<string> batchLog = new List<string>();
        private double progressRatio;
        private BatchAnalysisStatus status;
        private bool abort;
        private List<BatchAnalysisFailResult> batchAnalysisFailResults;
        private bool doOverwrite;
        /// <summary>
        /// Snapshot of the running worker count, refreshed once per started file while files are
        /// still being started.
        /// </summary>
        private int activeThreadCount;
        /// <summary>
        /// Passed by ref to ProcessEndedThread, which increments this field directly for every
        /// worker it finds finished.
        /// </summary>
        private int processedFilesCount;
        private bool skipSinglePulseAnalysis;
        private int successCount;
        private int failureCount;

        public BatchAnalysis()
        {
            // At least 10 workers, or processor count plus two if that is larger: 4 cores gives
            // Max(10, 6) = 10, and 16 cores gives 18.
            this.maximumThreadNumber = Math.Max(10, Environment.ProcessorCount + 2);
            progressRatio = 0.0;
            status = BatchAnalysisStatus.Ready;
            abort = false;
            doOverwrite = false;
            batchAnalysisFailResults = new List<BatchAnalysisFailResult>();
            filenames = new List<string>();
        }

        public int MaximumThreadNumber { get { return this.maximumThreadNumber; } set { this.maximumThreadNumber = value; } }
        /// <summary>
        /// The list is read by the coordinator thread throughout a run; BatchAnalyse rejects a null
        /// list before starting.
        /// </summary>
        public IList<string> Filenames{ get {return this.filenames;} set{this.filenames = value;} }
        public List<string> BatchLog { get { return this.batchLog; } }

        public int SuccessCount { get { return this.successCount; } }
        public int FailureCount { get { return this.failureCount; } }
        public bool SkipSinglePulseAnalysis { get { return this.skipSinglePulseAnalysis; } set { this.skipSinglePulseAnalysis = value; } }

        public double ProgressRatio { get { return progressRatio; } }
        public int ActiveThreadCount { get { return activeThreadCount; } }
        public int ProcessedFilesCount { get { return processedFilesCount; } }
        public BatchAnalysisStatus Status { get { return this.status; } }

        public bool DoOverwrite {get{return doOverwrite;} set{doOverwrite = value;}}
        public List<BatchAnalysisFailResult> BatchAnalysisFailResults { get { return this.batchAnalysisFailResults; } }


        /// <summary>
        /// Returns at once; the work happens on a separate coordinator thread, so completion is
        /// seen only through Status returning to Ready.
        /// </summary>
        public void BatchAnalyse()
        {
            if (this.filenames == null)
            {
                throw new ArgumentNullException("Filenames");
            }
            if (this.status == BatchAnalysisStatus.InProgress)
            {
                throw new NotSupportedException("Process already running");
            }
            // Status is set before the thread starts, so a second call made right away throws
            // NotSupportedException instead of starting a parallel run.
            this.status = BatchAnalysisStatus.InProgress;
            this.abort = false;

            System.Threading.ThreadStart start = new System.Threading.ThreadStart(BatchAnalysisThread);
            System.Threading.Thread thread = new System.Threading.Thread(start);
            thread.Name = "BatchAnalyse main thread " ;
            thread.Start();
        }

        /// <summary>
        /// Only stops new files from being started; workers already running finish normally and are
        /// still counted before Status returns to Ready.
        /// </summary>
        public void Abort()
        {
            this.abort = true;
        }

        /// <summary>
        /// Resets the counters, the log and the fail list, starts one worker per file while
        /// throttling, then drains the remaining workers.
        /// </summary>
        private void BatchAnalysisThread()
        {
            List<ThreadedLinkAnalysis> analysisThreads = new List<ThreadedLinkAnalysis>();
            this.status = BatchAnalysisStatus.InProgress;
            this.processedFilesCount = 0;
            this.successCount = 0;
            this.failureCount = 0;
            this.batchLog.Clear();
            this.batchAnalysisFailResults.Clear();
            // CREATE NEW THREAD FOR EACH FILE NAME since we are I/O bound
            int executeCount;
            for (executeCount = 0; executeCount < filenames.Count; executeCount++)
            {
                string filename = filenames[executeCount];

                // Get out if asked
                if (abort) { break; }

                try
                {

                    // doOverwrite is passed as the doSave flag, and this constructor uses the
                    // source name as the target, so enabling it makes each file be replaced by its
                    // analysed data; the original data is not cloned.
                    ThreadedLinkAnalysis analysis = new ThreadedLinkAnalysis(filename, doOverwrite, skipSinglePulseAnalysis, false);
                    System.Threading.ThreadStart start = new System.Threading.ThreadStart(analysis.Start);
                    analysis.thread = new System.Threading.Thread(start);
                    // The name is used in the worker's trace lines, so the thread must be assigned
                    // before Start runs on it.
                    analysis.thread.Name = "OlmAnalysis thread " + executeCount.ToString();
                    analysis.thread.Start();
                    analysisThreads.Add(analysis);
                }
                catch (Exception)
                {
                }

                // Blocks here while the pool is full, polling every 200 ms plus the 50 ms inside
                // ProcessEndedThread until at least one worker has ended.
                while (analysisThreads.Count >= maximumThreadNumber)
                {
                    System.Threading.Thread.Sleep(200);
                    ProcessEndedThread(analysisThreads, ref this.processedFilesCount);
                }

                // Fraction of files whose workers have ended, not started: 25 files with 10 ended
                // gives 0.4.
                this.progressRatio = (double)this.processedFilesCount / (double)filenames.Count;
                this.activeThreadCount = analysisThreads.Count;
            }

            // Drains the workers still running after every file has been started or the loop was
            // aborted.
            while (analysisThreads.Count > 0)
            {
                System.Threading.Thread.Sleep(100);
                ProcessEndedThread(analysisThreads, ref this.processedFilesCount);
            }
        
            //progress is 100% and ready for another run
            this.progressRatio = 1;
            // Ready lets BatchAnalyse be called again; the counters, log and fail list keep this
            // run's values until the next run clears them.
            this.status = BatchAnalysisStatus.Ready;
        }

        
        /// <summary>
        /// Removes every finished worker from the list, classifies it as a success or failure and
        /// bumps the caller's counter by one per removed worker.
        /// </summary>
        private void ProcessEndedThread(List<ThreadedLinkAnalysis> analysisThreads, ref int endedProcessCount)
        {
            System.Threading.Thread.Sleep(50);
            // Walks backwards so removing the current worker does not shift the indices of workers
            // not yet visited.
            for (int i = analysisThreads.Count - 1; i >= 0; i--)
            {
                ThreadedLinkAnalysis analysis = analysisThreads[i];

                // A worker is finished once its thread has stopped or aborted. A fail result or a
                // MustRetry status counts as a failure.
                if (analysis.thread.ThreadState == System.Threading.ThreadState.Aborted || analysis.thread.ThreadState == System.Threading.ThreadState.Stopped)
                {
                    string logline = string.Empty;

                    if (analysis.BatchAnalysisFailResult != null)
                    {
                        logline += "Analysis failed for " + analysis.Filename;
                        this.batchAnalysisFailResults.Add(analysis.BatchAnalysisFailResult);
                        this.failureCount++;
                    }
                    else if (analysis.Status == ThreadedLinkAnalysis.AnalysisStatus.MustRetry)
                    {
                        // A MustRetry worker carries no fail result of its own, so one is built
                        // here with an OutOfMemoryException to record the failure.
                        logline += "Analysis failed for " + analysis.Filename;
                        BatchAnalysisFailResult retryResult = new BatchAnalysisFailResult();
                        retryResult.Filename = analysis.Filename;
                        retryResult.AnalysisException = new OutOfMemoryException();
                        this.batchAnalysisFailResults.Add(retryResult);
                        this.failureCount++;
                    }
                    else
                    {
                        this.successCount++;
                    }

                    // A line is added for every ended worker, so successful files leave an empty
                    // string in the log.
                    this.batchLog.Add(logline);
                    analysisThreads.Remove(analysis);
                    endedProcessCount++;
                }
            }

            // Only reached while workers exist, which means at least one file was listed, so the
            // division is never by zero.
            this.progressRatio = (double)endedProcessCount / (double)filenames.Count;
        }

    }


    /// <summary>
    /// Loads, analyses and optionally saves one file; Start is meant to run on the thread stored in
    /// the public thread field, which must be set before Start is called.
    /// </summary>
    public class ThreadedLinkAnalysis
    {
        private string filename;
        private string targetFilename;
        private BatchAnalysisFailResult batchAnalysisFailResult;
        private bool doSave;
        private bool skipSinglePulseAnalysis;
        private OlmData olmData;
        private bool keepOriginalData;
        private OlmData originalOlmData;

        private AnalysisStatus status;
        public enum AnalysisStatus { NotDone, Done, MustRetry };
        private static System.Threading.Semaphore loadSemaphore = new Semaphore(1, 2);
        /// <summary>
        /// Shared by every instance, so only one save at a time runs across all worker threads in
        /// the process.
        /// </summary>
        private static System.Threading.Semaphore saveSemaphore = new Semaphore(1, 1);
        public System.Threading.Thread thread;
        private Stopwatch stopwatch = new Stopwatch();

        /// <summary>
        /// This form always saves, and writes to a separate target file instead of overwriting the
        /// source.
        /// </summary>
        public ThreadedLinkAnalysis(string sourceFilename, string targetFilename, bool skipSinglePulseAnalysis)
        {
            this.doSave = true;
            this.filename = sourceFilename;
            this.targetFilename = targetFilename;
            this.skipSinglePulseAnalysis = skipSinglePulseAnalysis;
            this.olmData = null;
            this.keepOriginalData = false;
            this.status = AnalysisStatus.NotDone;
        }

        /// <summary>
        /// With doSave the result overwrites the source file itself; cloneOriginalData keeps a copy
        /// of the loaded data for OriginalOlmData.
        /// </summary>
        public ThreadedLinkAnalysis(string filename, bool doSave, bool skipSinglePulseAnalysis, bool cloneOriginalData)
        {
            this.doSave = doSave;
            this.filename = filename;
            this.targetFilename = filename;
            this.skipSinglePulseAnalysis = skipSinglePulseAnalysis;
            this.olmData = null;
            this.keepOriginalData = cloneOriginalData;
            this.status = AnalysisStatus.NotDone;
        }

        public BatchAnalysisFailResult BatchAnalysisFailResult { get { return this.batchAnalysisFailResult; } }
        public string Filename { get { return filename; } }
        public OlmData AnalysedOlmData { get { return this.olmData; } }
        /// <summary>
        /// Returns null unless the original data was asked for when the instance was built.
        /// </summary>
        public OlmData OriginalOlmData {

            get 
            {
                if (this.keepOriginalData)
                {
                    return this.originalOlmData;
                }
                else
                {
                    return null;
                }
            }
        }

        public AnalysisStatus Status { get { return this.status; } }


        /// <summary>
        /// Drops the loaded and analysed data so it can be collected; the status and any fail
        /// result are kept.
        /// </summary>
        public void Clear()
        {
            this.olmData = null;
            this.originalOlmData = null;
        }

        /// <summary>
        /// After this returns the status is Done, MustRetry, or still NotDone with
        /// BatchAnalysisFailResult set; only non-Done outcomes are traced with the elapsed time.
        /// </summary>
        public void Start()
        {
            stopwatch.Start();
            this.status = AnalysisStatus.NotDone;
            DoLinkAnalysis();
            this.stopwatch.Stop();
            if (this.status != ThreadedLinkAnalysis.AnalysisStatus.Done)
            {
                Trace.WriteLine("Thread " + this.thread.Name + " failed after " + this.stopwatch.ElapsedMilliseconds.ToString() + "ms ->" + this.filename);
            }
        }


        /// <summary>
        /// Picks a reader from the file extension, compared lower-cased so ".OLX" matches too; .olx
        /// and .trcx files are wrapped as a single measurement in a new OlmData.
        /// </summary>
        public static OlmData LoadOlmData(string filename)
        {
            if (System.IO.Path.GetExtension(filename).ToLower().CompareTo(".olx") == 0)
            {
                try
                {
                    OlxStorage olxStorage = new OlxStorage();
                    OlmData olxData = new OlmData();
                    olxData.OlmMeasures.Add(olxStorage.LoadOlmMeasurement(filename));
                    return olxData;
                }
                catch (InvalidDataFormatException)
                {
                    // A file with an .olx extension that the single-measurement reader rejects as
                    // having an invalid format is read again with the general OlmStorage loader.
                    return OlmStorage.Load(filename);
                }
            }
            else if (System.IO.Path.GetExtension(filename).ToLower().CompareTo(".trcx") == 0)
            {
                try
                {
                    OtdrOlmStorage trcxStorage = new OtdrOlmStorage();
                    OlmData trcxData = new OlmData();
                    trcxData.OlmMeasures.Add(trcxStorage.Otdr.LoadOlmMeasurement(filename));
                    return trcxData;
                }
                catch (InvalidDataFormatException)
                {
                    return OlmStorage.Load(filename);
                }
            }
            else
            {
                // Any other extension goes straight to the general loader, which returns the whole
                // data set.
                return OlmStorage.Load(filename);
            }

        }


        /// <summary>
        /// saveRetries doubles as a stage marker: it stays 5 through loading and analysis, counts
        /// down after each out-of-memory failure while saving, and is -1 once a save succeeded.
        /// </summary>
        private void DoLinkAnalysis()
        {
            int saveRetries = 5;
            try
            {
                try
                {
                    OlmData olmData = null;
                    try
                    {
                        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                        sw.Start();
                        olmData = ThreadedLinkAnalysis.LoadOlmData(filename);
                        sw.Stop();
                        if (this.keepOriginalData)
                        {
                            // The clone is taken before ApplyAnalysis changes the data, so
                            // OriginalOlmData holds the data as loaded.
                            this.originalOlmData = (OlmData)olmData.Clone();
                        }
                    }
                    catch (Exception e)
                    {
                        if (e != null)
                        {
                            Trace.WriteLine("EXCEPTION Thread " + this.thread.Name + " while loading data : " + this.filename);
                        }
                        throw;
                    }

                    System.Threading.Thread.Sleep(1);
                    // ApplyAnalysis may replace measurements inside the data, and the result is
                    // published in this.olmData before saving starts.
                    ApplyAnalysis(ref olmData, this.skipSinglePulseAnalysis);

                    this.olmData = olmData;
                    if (doSave == true)
                    {
                        // Runs once when the first save succeeds; each out-of-memory failure runs
                        // it again after a 500 ms pause, up to five attempts in all.
                        do
                        {
                            if (saveRetries < 5)
                            {
                                System.Threading.Thread.Sleep(500);
                            }
                            try
                            {
                                // The release in the finally block frees the semaphore on every
                                // path, including the rethrows below.
                                saveSemaphore.WaitOne();
                                // Same source and target means an in-place save: the data goes to
                                // filename plus ".tmp" first, which is then copied over the source
                                // with overwrite.
                                if (filename == targetFilename)
                                {
                                    //we do not allow overwrite of the file, we need to save into temp first before copying over the file
                                    string temporaryFile = filename + ".tmp";
                                    if (System.IO.Path.GetExtension(filename).ToLower().CompareTo(".olx") == 0)
                                    {
                                        Ralsanex.Olm.OlxStorage storage = new Ralsanex.Olm.OlxStorage();
                                        storage.SaveOlmMeasurement(olmData.OlmMeasures[0], temporaryFile,true);
                                    }
                                    else
                                    {
                                        OlmStorage.Save(olmData, temporaryFile, true);
                                    }

                                    // If the copy throws, the temporary file is left on disk and
                                    // the error is handled by the catch blocks below.
                                    System.IO.File.Copy(temporaryFile, filename, true);
                                    try
                                    {
                                        System.IO.File.Delete(temporaryFile);
                                    }
                                    catch
                                    {
                                        // Retries the delete once after one second; a second
                                        // failure throws out of the save and ends the file as a
                                        // failure even though the copy already succeeded.
                                        System.Threading.Thread.Sleep(1000); //wait 1 second
                                        System.IO.File.Delete(temporaryFile);
                                    }
                                }
                                else
                                {
                                    if (System.IO.Path.GetExtension(targetFilename).ToLower().CompareTo(".olx") == 0)
                                    {
                                        Ralsanex.Olm.OlxStorage storage = new Ralsanex.Olm.OlxStorage();
                                        // As for the overwrite case, only the first measurement is
                                        // written to an .olx target. The extension checked is the
                                        // target's.
                                        storage.SaveOlmMeasurement(olmData.OlmMeasures[0], targetFilename,true);
                                    }
                                    else
                                    {
                                        OlmStorage.Save(olmData, targetFilename, true);
                                    }
                                }

                                // Setting -1 ends the loop and marks, for the outer out-of-memory
                                // handler, that saving has completed.
                                saveRetries = -1;
                            }
                            catch (OutOfMemoryException e)
                            {
                                if (e != null)
                                {
                                    System.Diagnostics.Trace.WriteLine("OUT OF MEMORY EXCEPTION Thread " + this.thread.Name + " while saving data - RETRY " + saveRetries.ToString() + " - " + this.filename);
                                }
                                // Counts down from 5: the fifth out-of-memory failure brings it to
                                // 0 and rethrows, which the outer handler passes on because the
                                // value is neither -1 nor 5.
                                saveRetries--;
                                if (saveRetries == 0)
                                {
                                    throw;
                                }
                            }
                            catch (Exception e)
                            {
                                if (e != null)
                                {
                                    System.Diagnostics.Trace.WriteLine("EXCEPTION Thread " + this.thread.Name + " while saving data - RETRY " + saveRetries.ToString() + " - " + this.filename);
                                }
                                throw;
                            }
                            finally
                            {
                                saveSemaphore.Release();
                            }
                        } while (saveRetries > 0);
                    }
                    this.status = AnalysisStatus.Done;
                }
                catch (OutOfMemoryException e)
                {
                    if (e!=null)
                    {
                        System.Diagnostics.Trace.WriteLine("OUT OF MEMORY EXCEPTION Thread " + this.thread.Name + " while analysing data "+ this.filename);
                    }
                    // Also 5 when the memory failure comes from ApplyAnalysis, so out-of-memory
                    // during loading or analysis marks the file MustRetry, while one that
                    // exhausted the save retries becomes a fail result.
                    if (saveRetries < 0 || saveRetries == 5) // if thrown while loading, save_retries == 5;
                    {
                        this.status = AnalysisStatus.MustRetry;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("EXCEPTION Thread " + this.thread.Name + " while analysing data" + this.filename);
                System.Diagnostics.Trace.WriteLine("Message : " + e.Message);
                // Every other exception, including errors from the load, the analysis and
                // exhausted save retries, is stored here and not rethrown, so the worker thread
                // ends normally.
                this.batchAnalysisFailResult = new BatchAnalysisFailResult();
                this.batchAnalysisFailResult.AnalysisException = e;
                this.batchAnalysisFailResult.Filename = this.filename;
            }
        }



        /// <summary>
        /// Re-runs the analysis that fits each measurement, chosen by type and comment, then
        /// re-analyses each bidirectional measurement; results are written into the data in place,
        /// and some measurements are replaced in their slots.
        /// </summary>
        public static  void ApplyAnalysis(ref OlmData olmData, bool skipSinglePulseReanalyse)
        {
            //apply analysis
            for (int i = 0; i < olmData.OlmMeasures.Count; i++)
            {
                OlmMeasurement olmMeasurement = olmData.OlmMeasures[i];
                // A consolidated measurement is analysed across wavelengths, passing 1300e-9 for
                // multimode and 1550e-9 otherwise; the break that follows leaves the measurement
                // loop, so later measurements in OlmMeasures get none of the handling below.
                if (olmMeasurement.IsMeasurementType("OtdrConsolidated"))
                {
                    OtdrMultiWavelengthAnalysis analysis = new OtdrMultiWavelengthAnalysis(olmMeasurement);
                    if (!skipSinglePulseReanalyse )
                    {
                        analysis.Reanalyse = true;
                    }
                    if (olmMeasurement.IsMultiMode)
                    {
                        analysis.Analyse(olmMeasurement.SinglePulseTraces, 1300e-9);
                        break;
                    }
                    else
                    {
                        analysis.Analyse(olmMeasurement.SinglePulseTraces, 1550e-9);
                        break;
                    }
                }

                //traces are cleared out of the measurement to be presented - must be saved and reloaded...
                    if (!skipSinglePulseReanalyse)
                    {
                        // Runs for every other measurement before any of the branches below, so
                        // each of them receives traces whose RawSamples is already null when
                        // reanalysis is not skipped.
                        foreach (SinglePulseTrace trace in olmMeasurement.SinglePulseTraces)
                        {
                            trace.RawSamples = null;
                        }
                    }

                if (olmMeasurement.LoopbackExtract)
                {
                    // The direction is read before unsplitting because the split at the end yields
                    // both directions and this value picks which one takes the original slot: AToB
                    // keeps the first extracted measurement, any other value the second.
                    Ralsanex.Kernos.Optical.LocationsDirection initDirection = olmMeasurement.TestMetadata.FiberInformation.LocationsDirection;
                    LoopbackLinkAnalysis extractAnalysis = new LoopbackLinkAnalysis(olmMeasurement);
                    extractAnalysis.UnsplitLoopbackMeasurement();
                    LinkAnalysis analysisToCallOn = new LinkAnalysis(extractAnalysis.OlmMeasurement);
                    analysisToCallOn.Analyse();

                    extractAnalysis.SplitLoopbackMeasurement();
                    if (initDirection == Ralsanex.Kernos.Optical.LocationsDirection.AToB)
                    {
                        olmData.OlmMeasures[i] = extractAnalysis.ExtractedOlmMeasurements[0];
                    }
                    else
                    {
                        olmData.OlmMeasures[i] = extractAnalysis.ExtractedOlmMeasurements[1];
                    }
                    continue;
                }

                if (string.Compare(olmMeasurement.MeasurementType, "Fiber Ranger") == 0)
                {
                    RangerAnalysis analysisRanger = new RangerAnalysis();
                    analysisRanger.OlmMeasurement = olmMeasurement;
                    // Each special type clears its link elements before its own analysis rebuilds
                    // them, then skips the calibration and generic analysis below.
                    olmMeasurement.LinkElements.Clear();
                    analysisRanger.Analyse(olmMeasurement.SinglePulseTraces);
                    continue;
                }


                if (string.Compare(olmMeasurement.MeasurementType, "Fault Finder") == 0)
                {
                    FaultFinderAnalysis analysisFF = new FaultFinderAnalysis();
                    analysisFF.OlmMeasurement = olmMeasurement;
                    olmMeasurement.LinkElements.Clear();
                    analysisFF.Analyse(olmMeasurement.SinglePulseTraces);
                    continue;
                }

                if (string.Compare(olmMeasurement.MeasurementType, "Link Mapper") == 0)
                {
                    LinkMapperAnalysis analysisMapper = new LinkMapperAnalysis();
                    analysisMapper.OlmMeasurement = olmMeasurement;
                    olmMeasurement.LinkElements.Clear();
                    analysisMapper.ReplayAnalysis(olmMeasurement.SinglePulseTraces);
                    continue;
                }

                // The comment text must match exactly, and Comment must not be null, or Equals
                // throws.
                bool calibratedLaunch = olmMeasurement.Comment.Equals("Calibration LaunchFiber");
                bool calibratedReceive = olmMeasurement.Comment.Equals("Calibration ReceiveFiber");
                bool calibratedLoop = olmMeasurement.Comment.Equals("Calibration LoopFiber");
                if (calibratedLaunch || calibratedReceive || calibratedLoop)
                {
                    OlmAnalysis analysis = new OlmAnalysis();
                    analysis.OlmMeasurement = olmMeasurement;
                    // Calibration analysis takes its wavelength from the first trace, so these
                    // measurements need at least one single-pulse trace.
                    analysis.CurrentWavelength = olmMeasurement.SinglePulseTraces[0].Wavelength;
                    if (calibratedLaunch)
                    {
                        analysis.LaunchFiberCalibrationAnalysis(olmMeasurement.SinglePulseTraces);
                    }
                    else if (calibratedReceive)
                    {
                        analysis.ReceiveFiberCalibrationAnalysis(olmMeasurement.SinglePulseTraces);
                    }
                    else
                    {
                        analysis.LoopFiberCalibrationAnalysis(olmMeasurement.SinglePulseTraces);
                    }

                }
                else if (!skipSinglePulseReanalyse)
                {
                    LinkAnalysis analysis = new LinkAnalysis(olmMeasurement);
                    analysis.Analyse();
                }
                else
                {
                    //SOLVE rounding error by doing exactly what was done previously
                    OlmAnalysis analysis = new OlmAnalysis();
                    analysis.OlmMeasurement = olmMeasurement;
                    // When reanalysis is skipped, the link is re-analysed from the existing
                    // results instead of from the traces.
                    analysis.ReAnalyseLink(skipSinglePulseReanalyse);
                }
            }

            //perform analysis for bidirectionnal
            for (int i = 0; i < olmData.OlmBidirectionalMeasures.Count; i++)
            {
                OlmBidirectionalMeasurement bidirectionalMeasurement = olmData.OlmBidirectionalMeasures[i];
                // One incomplete pair aborts the whole method with this exception, which a worker
                // turns into a fail result for the file.
                if (bidirectionalMeasurement.MeasurementAB == null || bidirectionalMeasurement.MeasurementBA == null)
                {
                    throw new ArgumentException("Bidirectional measurement cannot be re-analyse since inner unidir data is missing.");
                }
                bool recalibrationMode = false;
                //if bidir : for loopback extract, we need to combine the two bidirectionnal, extract loopback and re-split (BIDIR) or unsplit (UNIDIR)
                if (bidirectionalMeasurement.MeasurementAB.LoopbackExtract)
                {
                    // Only the AB measurement's loopback flag decides whether both directions are
                    // unsplit and later re-split.
                    recalibrationMode = true;
                    LoopbackLinkAnalysis extractAnalysisMeasurementAB = new LoopbackLinkAnalysis(bidirectionalMeasurement.MeasurementAB);
                    extractAnalysisMeasurementAB.ClearLoopStatusOnAnalysis = false;
                    extractAnalysisMeasurementAB.UnsplitLoopbackMeasurement();
                    // The same extraction object is pointed at BA after unsplitting AB, so both
                    // directions are unsplit with loop status kept.
                    extractAnalysisMeasurementAB.OlmMeasurement = bidirectionalMeasurement.MeasurementBA; //REUSED!!!!!
                    extractAnalysisMeasurementAB.ClearLoopStatusOnAnalysis = false;
                    extractAnalysisMeasurementAB.UnsplitLoopbackMeasurement();
                }
                // The per-direction link analysis runs only when reanalysis is not skipped; the
                // pair-level step below always runs.
                if (!skipSinglePulseReanalyse)
                {
                    LinkAnalysis analysis = new LinkAnalysis(bidirectionalMeasurement.MeasurementAB);
                    analysis.Analyse();
                    LinkAnalysis analysis2 = new LinkAnalysis(bidirectionalMeasurement.MeasurementBA);
                    analysis2.Analyse();
                }

                //then split again if loopback extract
                if (recalibrationMode)
                {
                    //if bidirectional : combine two into a new bidirectioonnal, split it, 
                    //save the split data IN the bidirmeasurements to not break the collection
                    BidirectionalLoopbackLinkAnalysis extractAnalysis = new BidirectionalLoopbackLinkAnalysis();
                    // Splitting uses AB's loop length and returns a new collection; its first
                    // entry replaces the pair in the same slot so the collection keeps its size
                    // and order.
                    OlmBidirectionalMeasurementCollection temporaryCollection = extractAnalysis.SplitLoopbackMeasurement(bidirectionalMeasurement.MeasurementAB, bidirectionalMeasurement.MeasurementBA, bidirectionalMeasurement.MeasurementAB.LoopLength);
                    olmData.OlmBidirectionalMeasures[i] = temporaryCollection[0];
                }
                else
                {
                    // Without loopback extraction the existing pair is analysed in place and its
                    // slot is not replaced.
                    BidirectionalLinkAnalysis extractAnalysis = new BidirectionalLinkAnalysis(bidirectionalMeasurement);
                    extractAnalysis.Analyse();
                }

            }

        }
  
        
    }
}
