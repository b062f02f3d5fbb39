/*
 * Defines the settings that drive a summary validation and the diagnostic records it produces.
 * SummaryValidationSettings carries the folder paths and the UI choices. Its DisplayResults value
 * is copied into each MdfSummaryDiagnostic as showResults and decides which messages are reported.
 * An MdfSummaryDiagnostic identifies one test or file, holds MdfSummaryDiagnosticData entries and
 * derives its overall type from them each time it is read. Both diagnostic classes serialize
 * through ISerializable: they store fields under string keys, and the private deserializing
 * constructors match those keys by name.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Mxp.Module.Common.Properties;
using System.Linq;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    /// <summary>
    /// Describes a object instance containing settings that determines what the summary validation should perform
    /// </summary>
    public class SummaryValidationSettings
    {
        /// <summary>
        /// The path to the summary files to be checked.
        /// </summary>
        private string summaryFilesFolderPath;
        /// <summary>
        /// Null is rejected with a resource message, so the getter returns null only before the
        /// first assignment.
        /// </summary>
        public string SummaryFilesFolderPath
        {
            get
            {
                return summaryFilesFolderPath;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorNoSummaryFilePath);
                }
                summaryFilesFolderPath = value;
            }
        }
        /// <summary>
        /// The path to the mdf files to be checked.
        /// </summary>
        private string mdfFilesFolderPath;
        public string MdfFilesFolderPath
        {
            get
            {
                return mdfFilesFolderPath;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException(Ralsanex.Mxp.Module.Common.Properties.Resources.ErrorNoMdfFilePath);
                }
                mdfFilesFolderPath = value;
            }
        }

        /// <summary>
        /// Represents the 'Display results'.
        /// </summary>
        public int DisplayResults { get; set; }

        /// <summary>
        /// Represents the 'Toggle comparison of *.summary.xml and *.mdf'.
        /// True if 'Toggle comparison of *.summary.xml and *.mdf' is checked otherwise false.
        /// </summary>
        public bool TestMdfSummary { get; set; }

        /// <summary>
        /// Represents the 'Type'.
        /// 0 if 'Major.Minor Version Number' is selected otherwise 1.
        /// </summary>
        public int TestType { get; set; }

        /// <summary>
        /// Represents the 'Extension'.
        /// 0 if 'All' is selected, 1 if 'Mdf(.mf4)' is selected, 2 if 'Summary(.summary.xml)" is selected
        /// </summary>
        public int Extension { get; set; }

        /// <summary>
        /// Represents the 'Overall Pass/Fail Status'.
        /// </summary>
        public int PFStatus { get; set; }

        /// <summary>
        /// Represents the 'Toggle comparison of split summary.xml and *.mdf'.
        /// True if 'Toggle comparison of split summary.xml and *.mdf' is checked otherwise false.
        /// </summary>
        public bool TestSplitSummary { get; set; }

        /// <summary>
        /// Represents the 'Toggle summary.xml file structure(subdirectory)'.
        /// True if 'Toggle summary.xml file structure(subdirectory)' is checked otherwise false.
        /// </summary>
        public bool TestSummaryStructure { get; set; }
    }

    /// <summary>
    /// Describes a object instance containing the available results from a summary validation.
    /// </summary>
    [Serializable]
    public sealed class MdfSummaryDiagnostic :ISerializable
    {
        /// <summary>
        /// Both name fields start as null. The public constructor assigns them through
        /// null-rejecting setters, so they are not null after that constructor runs.
        /// </summary>
        private string testName=null;

        private string majorNumber=null;

        /// <summary>
        /// Filter code taken from DisplayResults. 0 reports every message, and 1 to 4 report only
        /// Fail, Warning, Pass or Info respectively. Any other value gives a header with no message
        /// lines.
        /// </summary>
        private readonly int showResults;

        /// <summary>
        /// fullFolderPath is stored as given; the processors in this module pass a single space.
        /// </summary>
        public MdfSummaryDiagnostic(string testName, string majorName, string fileName, string subFolderPath,
                                   string fullFolderPath, int showResults)
        {
            TestName = testName;
            MajorNumber = majorName;
            FileName = fileName;
            SubFolderPath = subFolderPath;
            FullFolderPath = fullFolderPath;
            this.showResults = showResults;
        }

        private Collection<MdfSummaryDiagnosticData> diagnosticDataList = new Collection<MdfSummaryDiagnosticData>();
        public Collection<MdfSummaryDiagnosticData> DiagnosticDataList
        {
            get
            {
                return diagnosticDataList;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("The error collection is null.");
                }
                diagnosticDataList = value;
            }
        }

        /// <summary>
        /// Recomputed from DiagnosticDataList on every read, so adding messages changes the result
        /// without any further call.
        /// </summary>
        public MdfSummaryDiagnosticType DiagnosticType
        {
            get
            {
                return UpdateDiagnosticType();
            }
        }

        public String Extension
        {
            get
            {
                // Throws when FileName is null, because FileInfo rejects a null path. Only the
                // last extension is kept, without its dot and lowercased: 'x.summary.xml' gives
                // 'xml' and 'Run.MF4' gives 'mf4'.
                return  (new FileInfo(FileName)).Extension.Replace(".", string.Empty).ToLower();
            }
        }

        public string TestName
        {
            get
            {
                return testName;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("The test name is null.");
                }
                testName = value;
            }
        }
        public string FullFolderPath { get; set; }

        public string SubFolderPath { get; set; }

        public string MajorNumber
        {
            get
            {
                return majorNumber;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("The major number is null.");
                }
                majorNumber = value;
            }
        }

        public string FileName { get; set; }

        /// <summary>
        /// Builds the report lines. With messages, it returns a header followed by the filtered
        /// message lines, or nothing at all when the header comes back empty. Without messages, it
        /// returns a single Pass line, but only when showResults is 0 or 3.
        /// </summary>
        private List<string> ToPost()
        {
            var result = new List<string>();
            var idInfo = GetIdentificationInfo();
            if (DiagnosticDataList.Count > 0)
            {
                var diagnostics = GetDiagnostics();
                // diagnostics.Count != 0 tells the header whether the filter kept any line. Under
                // filters 1 to 4, a test whose lines were all filtered out therefore produces
                // nothing.
                var diagnosticHeader = GetDiagnosticHeader(idInfo, diagnostics.Count != 0);
                if (!String.IsNullOrEmpty(diagnosticHeader))
                {
                    result.Add(diagnosticHeader);
                    result.AddRange(diagnostics);
                }
            }
            else if (showResults == 0 || showResults == 3)
            {
                result.Add(MdfSummaryDiagnosticType.Pass + "\t" + "Test name: " + idInfo);
            }
            return result;
        }

        private string GetIdentificationInfo()
        {
            // Yields 'name\tVersion: major\tFile name: f\t\tFile path: p', or 'name\tVersion:
            // major\t\tFile path: p' when FileName is null or empty.
            var idInfo = TestName + "\tVersion: " + MajorNumber;
            if (!String.IsNullOrEmpty(FileName))
            {
                return idInfo + "\t" + "File name: " + FileName + "\t\t" + "File path: " + SubFolderPath;
            }
            else
            {
                return idInfo + "\t\t" + "File path: " + SubFolderPath; ;
            }
        }

        private string GetDiagnosticHeader(string identificationInfo, bool diagnosticsPresent)
        {
            // Filters 1 to 4 name the type the overall DiagnosticType must equal. Filter 0 and
            // unknown values always produce a header.
            switch (showResults)
            {
                case 1:
                    return GetDiagnosticHeader(identificationInfo, diagnosticsPresent, MdfSummaryDiagnosticType.Fail); 
                case 2:
                    return GetDiagnosticHeader(identificationInfo, diagnosticsPresent, MdfSummaryDiagnosticType.Warning);
                case 3:
                    return GetDiagnosticHeader(identificationInfo, diagnosticsPresent, MdfSummaryDiagnosticType.Pass);
                case 4:
                    return GetDiagnosticHeader(identificationInfo, diagnosticsPresent, MdfSummaryDiagnosticType.Info);
                default:
                    return DiagnosticType + "\t" + "Test name: " + identificationInfo;
            }
        }

        private string GetDiagnosticHeader(string identificationInfo, bool diagnosticsPresent, MdfSummaryDiagnosticType type)
        {
            // A header is returned only when the overall type matches the filter and at least one
            // filtered line exists. Otherwise it returns the empty string, which ToPost treats as
            // 'report nothing'. With filter 2 and entries Warning then Fail, the overall type is
            // Fail, so nothing is reported even though the Warning line was kept.
            if (DiagnosticType == type)
            {
                if (diagnosticsPresent)
                {
                    return DiagnosticType + "\t" + "Test name: " + identificationInfo;
                }
            }
            return String.Empty;

        }

        private List<string> GetDiagnostics()
        {
            var diagnostics = new List<string>();
            // Keeps each message whose type matches the filter. Numbering uses the message's
            // position in the full list: with entries Info then Warning and filter 2, the single
            // line reads '\t2: Warning\t' followed by the message. Filter values outside 0 to 4
            // keep nothing, and None-type messages appear only under filter 0.
            for (int diagnosticIndex = 0; diagnosticIndex < diagnosticDataList.Count; diagnosticIndex++)
            {
                MdfSummaryDiagnosticData data = diagnosticDataList[diagnosticIndex];
                switch (showResults)
                {
                    case 0:
                        diagnostics.Add(GetDiagnostic(diagnosticIndex, data));
                        break;
                    case 1:
                    {
                        if (data.Type == MdfSummaryDiagnosticType.Fail)
                        {
                            diagnostics.Add(GetDiagnostic(diagnosticIndex, data));
                        }
                        break;
                    }
                    case 2:
                    {
                        if (data.Type == MdfSummaryDiagnosticType.Warning)
                        {
                            diagnostics.Add(GetDiagnostic(diagnosticIndex, data));
                        }
                        break;
                    }
                    case 3:
                    {
                        if (data.Type == MdfSummaryDiagnosticType.Pass)
                        {
                            diagnostics.Add(GetDiagnostic(diagnosticIndex, data));
                        }
                        break;
                    }
                    case 4:
                    {
                        if (data.Type == MdfSummaryDiagnosticType.Info)
                        {
                            diagnostics.Add(GetDiagnostic(diagnosticIndex, data));
                        }
                        break;
                    }
                }


            }
            return diagnostics;
        }

        private static string GetDiagnostic(int diagnosticindex, MdfSummaryDiagnosticData data)
        {
            return "\t" + (diagnosticindex + 1) + ": " + data.Type + "\t" + data.Message;
        }

        public MdfSummaryDiagnosticType UpdateDiagnosticType()
        {
            // An empty list means Pass. Otherwise the first Fail returns at once. Failing that,
            // Warning outranks Pass and Pass outranks Info, whatever their order: Info, Pass,
            // Warning gives Warning, and Warning then Pass stays Warning. None entries change
            // nothing, so a list holding only None entries yields None.
            var final = MdfSummaryDiagnosticType.None;
            if (DiagnosticDataList.Count > 0)
            {
                foreach (var diag in DiagnosticDataList)
                {
                    if (diag.Type == MdfSummaryDiagnosticType.Fail)
                    {
                        return MdfSummaryDiagnosticType.Fail;
                    }
                    if (diag.Type == MdfSummaryDiagnosticType.Warning)
                    {
                        final = MdfSummaryDiagnosticType.Warning;
                    }
                    if (diag.Type == MdfSummaryDiagnosticType.Pass)
                    {
                        if (final != MdfSummaryDiagnosticType.Warning)
                        {
                            final = MdfSummaryDiagnosticType.Pass;
                        }
                    }
                    if (diag.Type == MdfSummaryDiagnosticType.Info)
                    {
                        if (final == MdfSummaryDiagnosticType.None)
                        {
                            final = MdfSummaryDiagnosticType.Info;
                        }
                    }
                }
            }
            else
            {
                return MdfSummaryDiagnosticType.Pass;
            }
            return final;
        }

        #region ISerializable Members
        private MdfSummaryDiagnostic(SerializationInfo info, StreamingContext context)
        {
            // Reads the stored entries by key, skipping unknown names and leaving a field unset
            // when its key is absent. testName and majorNumber go through their setters, so a
            // stored null throws ArgumentException. showResults can be assigned despite being
            // readonly because this is a constructor.
            var enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "diagnosticDataList":
                        diagnosticDataList =
                            (Collection<MdfSummaryDiagnosticData>)
                            info.GetValue("diagnosticDataList",
                                          typeof (Collection<MdfSummaryDiagnosticData>));
                        break;
                    case "FileName":
                        FileName = (String) info.GetValue("FileName", typeof (String));
                        break;
                    case "SubFolderPath":
                        SubFolderPath = (String) info.GetValue("SubFolderPath", typeof (String));
                        break;
                    case "FullFolderPath":
                        FullFolderPath = (String) info.GetValue("FullFolderPath", typeof (String));
                        break;
                    case "testName":
                        TestName = (String) info.GetValue("testName", typeof (String));
                        break;
                    case "majorNumber":
                        MajorNumber = (String) info.GetValue("majorNumber", typeof (String));
                        break;
                    case "showResults":
                        showResults = (int) info.GetValue("showResults", typeof (int));
                        break;
                }
            }

        }

        /// <summary>
        /// The keys written here must match the cases in the deserializing constructor; if one side
        /// is renamed, that field is lost on reload.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("diagnosticDataList", diagnosticDataList);
            info.AddValue("testName", testName);
            info.AddValue("majorNumber", majorNumber);
            info.AddValue("FileName", FileName);
            info.AddValue("SubFolderPath", SubFolderPath);
            info.AddValue("FullFolderPath", FullFolderPath);
            info.AddValue("showResults", showResults);
        }
        #endregion
    }

    /// <summary>
    /// Describes diagnostic data with messages
    /// </summary>
    [Serializable]
    public sealed class MdfSummaryDiagnosticData : ISerializable
    {
        /// <summary>
        /// Take the message and type as parameter.
        /// </summary>
        /// <param name="type">diagnostic type</param>
        /// <param name="message">message</param>
        public MdfSummaryDiagnosticData(MdfSummaryDiagnosticType type, string message)
        {
            Message = message;
            Type = type;
        }

        /// <summary>
        /// Used if there is no result or  error related to a file
        /// </summary>
        /// <param name="message">message</param>
        public MdfSummaryDiagnosticData(string message) : this(MdfSummaryDiagnosticType.None, message)
        {

        }

        /// <summary>
        /// Decides both whether the entry passes a filter and how it weighs in the owning
        /// diagnostic's overall type.
        /// </summary>
        public MdfSummaryDiagnosticType Type { get; set; }
        public string Message { get; set; }

        #region ISerializable Members
        private MdfSummaryDiagnosticData(SerializationInfo info, StreamingContext context)
        {
            // Reads entries by key, like the owning diagnostic: unknown keys are skipped, and a
            // missing key leaves that property at its default.
            var enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case "Message":
                        Message = (String)info.GetValue("Message", typeof(String));
                        break;
                    case "Type":
                        Type =
                            (MdfSummaryDiagnosticType)
                            info.GetValue("Type", typeof(MdfSummaryDiagnosticType));
                        break;
                }
            }
        }

        /// <summary>
        /// Writes Message and Type under the keys the private constructor reads back. A null info
        /// throws ArgumentNullException before anything is written.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            info.AddValue("Message", Message);
            info.AddValue("Type", Type);
        }
        #endregion
    }
}
