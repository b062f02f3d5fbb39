/*
 * Moves the result files of a bidirectional job into test-flow tasks. SaveToExchange runs
 * SaveTasks on a new thread, which strips " - Bdr" from SOR names and then walks the tasks from
 * the first, advancing the client service's current-task cursor after each success. SaveTask
 * copies each file whose name matches the task's test name. When any are copied, it sets the
 * verdict and completion status from the matching job test point and writes the task back. The
 * first failing task ends the run, and the Completed event follows either way.
 */
namespace Ralsanex.Catalog.Olm.Services.Exchange
{
    #region Using Directives
    
    using System;
    using System.Threading;
    using System.IO;
    using System.Linq;
    using System.Text;

    using Ralsanex.Catalog.Olm.Services.Interfaces.Exchange;
    using Ralsanex.Catalog.Olm.Utilities;
    using Ralsanex.Catalog.Olm.Models;
    using Ralsanex.Otdr.Globalization.Properties;

    using TestFlowNG = Ralsanex.TestFlow.NG.Optical;

    #endregion

    public class OlmExchangeService : IOlmExchangeService
    {
        #region Fields

        /// <summary>
        /// Supplies the tasks and the current-task cursor that SaveTasks advances, and receives the
        /// status updates.
        /// </summary>
        private readonly IOlmOpticalClientService opticalClientService;
        private SaveExceptionMessageConverter saveExceptionMessageConverter;
        /// <summary>
        /// Reset at the start of each run; once true, the task loop stops.
        /// </summary>
        private bool atLeastOneSaveFail;
        /// <summary>
        /// After a run, holds the outcome of the last task tried or of the caught exception.
        /// </summary>
        private SaveResult saveResult;

        #endregion

        #region Events

        public event EventHandler SaveToExcahngeStarting;
        /// <summary>
        /// Raised on the background thread, so handlers that touch UI have to marshal to their own
        /// thread.
        /// </summary>
        public event EventHandler SaveToExchangeCompleted;

        #endregion

        #region Ctor
        public OlmExchangeService(IOlmOpticalClientService opticalClientService)
        {
            this.opticalClientService = opticalClientService;
            this.saveExceptionMessageConverter = new SaveExceptionMessageConverter { UserShortMessageForFileCannotBeSaved = true };
            this.MultipleWavelength = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Does nothing for a null task or one without input files.
        /// </summary>
        public void LoadExchangeTestConfig(TestFlowNG.Task task)
        {
            //This method should also be called to load the test config in File System exchange mode
            if ((task != null) && (task.InputFiles.Any()))
            {
                Context.Get<ITestConfigLoaderTestFlowService>().LoadTestConfiguration(task.InputFiles);
            }
        }

        public void SaveToExchange(
            string currentJobResultsFolderPath,
            BidirJobModel bidirJobModel)
        {
            // To the background thread
            var thread = new Thread(() =>
            {
                this.SaveTasks(currentJobResultsFolderPath, bidirJobModel);
            });

            // Starting is raised only after the thread has started, so the save, and even
            // Completed, can come before it.
            thread.Start();

            this.OnSaveToExchangeStarting();
        }

        #endregion

        #region Private Methods
        private void SaveTasks(
            string currentJobResultsFolderPath,
            BidirJobModel bidirJobModel)
        {
            this.atLeastOneSaveFail = false;
            this.saveResult = new SaveResult();

            // Each file of the results folder is saved into the task whose test name matches it.
            try
            {
                //Remove " - Bdr" from any SOR file names in the source directory first
                this.RenameBdrSorFiles(Directory.GetFiles(currentJobResultsFolderPath));

                // Listed again after the rename so the names match the files on disk.
                var currentTestSorFiles = Directory.GetFiles(currentJobResultsFolderPath);
                var taskCounter = 1;
                // The count is read once; the loop visits that many tasks from the first,
                // following the service's cursor.
                var numberTasks = this.opticalClientService.GetAllTasks().Count;

                var currentTask = this.opticalClientService.GetFirstTask();

                while (taskCounter <= numberTasks)
                {
                    // With no test point of that name the result is null, and MultipleWavelength
                    // keeps the previous task's value.
                    BidirJobTestPoint bidirJobTestPoint = this.GetBidirJobTestPoint(currentTask.Identification.TestName, bidirJobModel);
                    BidirJobResult bidirJobResult = bidirJobTestPoint != null ? bidirJobTestPoint.Result : null;

                    if (bidirJobResult != null)
                    {
                        // Two link-loss entries, for example, make this true, so SOR names are
                        // matched with their last underscore part dropped.
                        this.MultipleWavelength = bidirJobResult.LinkLoss.Count > 1;
                    }

                    // Save the task results to the file and validate
                    this.saveResult = this.SaveTask(currentTask, bidirJobModel, currentTestSorFiles);

                    if (!saveResult.IsSuccess)
                    {
                        this.atLeastOneSaveFail = true;
                    }

                    if (!this.atLeastOneSaveFail)
                    {
                        // The cursor moves only after a successful save.
                        this.opticalClientService.ChangeCurrentTaskForNext();
                        currentTask = this.opticalClientService.GetCurrentTask();
                        taskCounter++;
                    }
                    else
                    {
                        // The remaining tasks are skipped, and a test-flow note is added to the
                        // error.
                        this.saveResult.ErrorMessage = this.AddTestFlowMentionInTheErrorMessage(this.saveResult.ErrorMessage);
                        break;
                    }
                }

                // Raised after full success and after a failed task alike; saveResult.IsSuccess
                // tells them apart.
                this.OnSaveToExchangeCompleted();
            }
            catch (Exception ex)
            {
                // After an exception Completed is raised as well, and the outcome is left in
                // saveResult.
                this.saveResult.IsSuccess = false;
                this.saveResult.ErrorMessage = this.saveExceptionMessageConverter.ConvertExceptionToMessage(ex, string.Empty);
                this.OnSaveToExchangeCompleted();
            }
        }

        private SaveResult SaveTask(TestFlowNG.Task currentTask, BidirJobModel bidirJobModel, string[] files)
        {
            SaveResult saveResult = new SaveResult();
            try
            {
                // A task already done loses its old result files, so a new save replaces them
                // instead of adding to them.
                if (this.opticalClientService.IsCompletionStatusDone(currentTask.Result))
                {
                    //ClearResult
                    currentTask.Result.ResultFiles.Clear();
                }

                foreach (var file in files)
                {
                    // Underscores are removed on both sides and the names are compared
                    // case-sensitively. Test name "A_1" gives "A1" and file "A_1.iolm" gives "A1";
                    // with MultipleWavelength, "A_1_1550.sor" also gives "A1".
                    if (this.GetFileNameWithoutDashsAndWavelength(Path.GetFileName(file)).Equals(currentTask.Identification.TestName.Replace("_","")))
                    {
                        TestFlowNG.ResultFile resultFile = new TestFlowNG.ResultFile();
                        // The suffix is the extension, or a "_1550.sor" style ending for
                        // multi-wavelength SOR files; the returned file's path is the copy target,
                        // overwritten if present.
                        resultFile = currentTask.AddResultFile(this.GetFileNameExtension(file), this.ResultFileTypeFromFileExtension(Path.GetExtension(file)));
                        File.Copy(file, resultFile.FilePath, true);
                    }
                }

                // A task with no matching file is left untouched and still counts as a success.
                if (currentTask.Result.ResultFiles.Count != 0)
                {
                    // If no test point has the task's name, the dereference throws and the catch
                    // below reports the task as failed.
                    currentTask.Result.Verdict =
                        PassFailConverter.ToVerdict(
                            this.GetBidirJobTestPoint(
                                currentTask.Identification.TestName,
                                bidirJobModel).Result.Status);

                    // Done when the test point reports TestComplete, otherwise InProgress.
                    this.opticalClientService.SetTaskCompletionStatus(this.GetExchangeTaskStatus(
                        currentTask.Identification.TestName,
                        bidirJobModel));

                    currentTask.Completed = true;
                    this.opticalClientService.UpdateTaskInFile();
                }

                saveResult.IsSuccess = true;
            }
            catch(Exception e)
            {
                saveResult.IsSuccess = false;
                saveResult.ErrorMessage = this.saveExceptionMessageConverter.ConvertExceptionToMessage(e, string.Empty);
            }

            return saveResult;
        }

        /// <summary>
        /// Splits on '_' and joins the parts with nothing between. For a multi-wavelength SOR file
        /// the last part, which holds the wavelength and extension, is dropped; otherwise the
        /// extension is stripped after joining.
        /// </summary>
        private string GetFileNameWithoutDashsAndWavelength(string file)
        {
            var fileNameWithoutDashes = file.Split('_');

            // The check is case-sensitive, so a ".SOR" file takes the second path.
            if (Path.GetExtension(file).Equals(".sor") && this.MultipleWavelength)
            {
                return string.Join("", fileNameWithoutDashes.Take(fileNameWithoutDashes.Length - 1).ToArray());
            }
            return Path.GetFileNameWithoutExtension(string.Join("", fileNameWithoutDashes));
        }

        private string GetFileNameExtension(string file)
        {
            if (Path.GetExtension(file).Equals(".sor") && this.MultipleWavelength)
            {
                var fileNameWithDash = file.Split('_');
                // For "A_1_1550.sor" this gives "_1550.sor".
                return "_" + fileNameWithDash[fileNameWithDash.Length - 1];
            }
            return Path.GetExtension(file);
        }

        private void RenameBdrSorFiles(string[] files)
        {
            foreach (var file in files)
            {
                // Only names containing " - Bdr" are touched: "A - Bdr_1550.sor" becomes
                // "A_1550.sor".
                if (Path.GetExtension(file).Equals(".sor") && Path.GetFileName(file).Contains(" - Bdr"))
                {
                    var previousFileName = file;
                    var newFileName = string.Join("", file.Split(new string[] { " - Bdr" }, System.StringSplitOptions.None));

                    // Delete the new file if it exists since it will possibly be overwritted by the the Move to be done after.
                    if (File.Exists(newFileName))
                    {
                        // File.Move throws when the target exists, so an older file with the new
                        // name is deleted first.
                        File.Delete(newFileName);
                    }
                    File.Move(previousFileName, newFileName);
                }
            }
        }

        private TestFlowNG.ResultFileType ResultFileTypeFromFileExtension(string ext)
        {
            // Extensions are matched case-sensitively; any other, such as ".txt" or ".PDF",
            // becomes Unknown.
            switch (ext)
            {
                case ".iolm":
                case ".iolmbdr":
                    {
                        return TestFlowNG.ResultFileType.RalsanexNative;
                    }

                case ".sor":
                    {
                        return TestFlowNG.ResultFileType.Sor;
                    }

                case ".pdf":
                    {
                        return TestFlowNG.ResultFileType.Pdf;
                    }

                default:
                    {
                        return TestFlowNG.ResultFileType.Unknown;
                    }
            }
        }

        private TestFlowNG.CompletionStatus GetExchangeTaskStatus(string taskName, BidirJobModel model)
        {
            // Reached only after the verdict lookup in SaveTask succeeded, so the test point
            // exists here.
            if (this.GetBidirJobTestPoint(taskName, model).Result.TestComplete)
            {
                return TestFlowNG.CompletionStatus.Done;
            }

            return TestFlowNG.CompletionStatus.InProgress;
        }

        private BidirJobTestPoint GetBidirJobTestPoint(string taskName, BidirJobModel bidirJobModel)
        {
            // Returns the first test point whose TestName equals the task name exactly, or null.
            return bidirJobModel.TestPoints.Find(tp => tp.TestName == taskName);
        }

        private void OnSaveToExchangeStarting()
        {
            if (this.SaveToExcahngeStarting != null)
            {
                // The event arguments are passed as null.
                this.SaveToExcahngeStarting(this, null);
            }
        }

        private void OnSaveToExchangeCompleted()
        {
            if(this.SaveToExchangeCompleted != null)
            {
                this.SaveToExchangeCompleted(this, null);
            }
        }

        #endregion

        #region IOlmExchangeService Members
        
        public void AbortSavingFiles()
        {
            // Marks the task Refused and updates memory only; unlike a save, UpdateTaskInFile is
            // not called.
            this.opticalClientService.SetTaskCompletionStatus(TestFlowNG.CompletionStatus.Refused);
            this.opticalClientService.UpdateTaskMemory();
        }

        private string AddTestFlowMentionInTheErrorMessage(string errorMessage)
        {
            var errorMessageBuilder = new StringBuilder();
            errorMessageBuilder.Append(errorMessage);
            errorMessageBuilder.AppendLine();
            // The original message comes first, then a line break and the localized notice.
            errorMessageBuilder.Append(Resources.TESTS_NOT_UPDATED_EXCHANGE);
            return errorMessageBuilder.ToString();
        }

        /// <summary>
        /// Set per task in SaveTasks from the link-loss count and read by the file-name helpers.
        /// </summary>
        private bool MultipleWavelength { get; set; }
        #endregion
    }
}
