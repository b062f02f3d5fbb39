// Stand-in for the TestFlow optical client library (Ralsanex.TestFlow.NG.Optical), which is not in the tree: the task
// model (tasks, their identification, input files and results) with only the members the Catalog's services use.
using System;
using System.Collections.ObjectModel;
using System.IO;

namespace Ralsanex.TestFlow.NG.Optical
{
    /// <summary>Completion of a task's result.</summary>
    public enum CompletionStatus
    {
        NotDone,
        InProgress,
        Done,
        Completed,
        Postprocessed,
        Discarded,
        Refused
    }

    /// <summary>Verdict of a task's result.</summary>
    public enum Verdict
    {
        Undefined,
        Pass,
        Fail,
        Uncertain,
        NotApplicable
    }

    /// <summary>Kind of a result file.</summary>
    public enum ResultFileType
    {
        Unknown,
        RalsanexNative,
        IOLM,
        Sor,
        Odam,
        Pdf,
        Report,
        Otdr
    }

    /// <summary>A named value of a task's identification.</summary>
    public class OptionalId
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class OptionalIdCollection : Collection<OptionalId>
    {
    }

    /// <summary>Who and what a task tests.</summary>
    public class Identification
    {
        public Identification()
        {
            Operators = new OptionalIdCollection();
            Locations = new OptionalIdCollection();
            TestCustomIdentifiers = new OptionalIdCollection();
            OptionalTestInformation = new OptionalIdCollection();
        }

        public Guid InternalTestUniqueId { get; set; }
        public string JobId { get; set; }
        public string Company { get; set; }
        public string Customer { get; set; }
        public string TestName { get; set; }
        public OptionalIdCollection Operators { get; private set; }
        public OptionalIdCollection Locations { get; private set; }
        public OptionalIdCollection TestCustomIdentifiers { get; private set; }
        public OptionalIdCollection OptionalTestInformation { get; private set; }
    }

    /// <summary>A file handed to the task (a test configuration, for instance).</summary>
    public class InputFile
    {
        public string Name { get; set; }
    }

    public class InputFileCollection : Collection<InputFile>
    {
    }

    /// <summary>A file of a task's result.</summary>
    public class ResultFile
    {
        public string FilePath { get; set; }
        public ResultFileType Type { get; set; }
    }

    public class ResultFileCollection : Collection<ResultFile>
    {
    }

    /// <summary>The result of a task: its files, verdict and completion.</summary>
    public class Result
    {
        public Result()
        {
            ResultFiles = new ResultFileCollection();
        }

        public ResultFileCollection ResultFiles { get; private set; }
        public Verdict Verdict { get; set; }
        public CompletionStatus CompletionStatus { get; set; }
        public bool IsPostProcessing { get; set; }
    }

    /// <summary>A test to run: its identification, its input files and its result, kept in its own folder.</summary>
    public class Task
    {
        public Task()
        {
            Identification = new Identification();
            InputFiles = new InputFileCollection();
            Result = new Result();
        }

        public string Name { get; set; }
        public string Folder { get; set; }
        public Identification Identification { get; set; }
        public InputFileCollection InputFiles { get; private set; }
        public Result Result { get; set; }

        /// <summary>Whether the task was run to its end.</summary>
        public bool Completed { get; set; }

        /// <summary>
        /// Adds a result file named after the task with the extension (".iolm", "_1550.sor"...), in the task's folder,
        /// and returns it.
        /// </summary>
        public ResultFile AddResultFile(string extension, ResultFileType type)
        {
            string folder = string.IsNullOrEmpty(Folder) ? Path.GetTempPath() : Folder;
            Directory.CreateDirectory(folder);
            ResultFile resultFile = new ResultFile { FilePath = Path.Combine(folder, Name + extension), Type = type };
            Result.ResultFiles.Add(resultFile);
            return resultFile;
        }

        /// <summary>Adds a result file like AddResultFile and opens it for writing.</summary>
        public Stream CreateStreamResult(string extension, ResultFileType type)
        {
            return File.Create(AddResultFile(extension, type).FilePath);
        }
    }

    public class TaskCollection : Collection<Task>
    {
    }
}
