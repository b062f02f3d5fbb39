/*
 * Reads and writes JSON text and files. Objects are serialised with System.Text.Json, using
 * options built on first use and then shared, and text is turned back into objects with
 * Newtonsoft.Json. Before any disk access, FilePathPlausibilityCheck calls FilePathValidator and
 * IsPathValid. Together they require a drive-rooted path without "..", and by default they force a
 * .json extension. For Prettify, a nested formatter re-indents a JSON string by scanning its
 * characters without parsing it.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Ralsanex.Seda.StandardFileManagment
{
    /// <summary>
    /// Apart from the cached serializer options, no state is kept.
    /// </summary>
    internal static class JsonEngine
    {
        #region private members
        /// <summary>
        /// Stays null until the first ObjectToJsonString call builds it. Every later serialisation
        /// reuses the same instance and its settings.
        /// </summary>
        private static JsonSerializerOptions options = null;

        /// <summary>
        /// Matches exactly a drive letter, a colon and a backslash, and IsPathValid applies it to
        /// the first three characters only. C:\data passes, while C:/data, \\server\share and
        /// relative paths fail.
        /// </summary>
        private readonly static Regex driveCheck = new Regex(@"^[a-zA-Z]:\\$", RegexOptions.Compiled);
        #endregion

        #region private methods
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool ContainsCaseInsensitive(string StringToSearch, string StringKeyToLookFor)
        {
            // Ordinal, case-insensitive substring search. It throws if either argument is null.
            return StringToSearch.IndexOf(StringKeyToLookFor, StringComparison.OrdinalIgnoreCase) >= 0;
        }
        #endregion

        #region public methods
        internal static string ObjectToJsonString(object ObjectToSerialise)
        {
            // Null throws here instead of being written as JSON null.
            if (ObjectToSerialise == null)
                throw new Exception("No data to serialise");

            if (JsonEngine.options == null)
            {
                // Base options come from SerializationHelper with no extra converters. Relaxed
                // escaping then writes characters such as < and > and non-ASCII letters unescaped,
                // and indentation gives multi-line output.
                JsonEngine.options = Com.Dorlerex.Models.Helpers.SerializationHelper.CreateJsonSerializerOptions(Array.Empty<System.Text.Json.Serialization.JsonConverter>());
                JsonEngine.options.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
                JsonEngine.options.WriteIndented = true;
            }

            return JsonSerializer.Serialize(ObjectToSerialise, JsonEngine.options);
        }

        /// <summary>
        /// When obj is given, only its runtime type is used as the target; its contents are not
        /// filled or merged. Without obj the result is Newtonsoft's untyped token tree. Empty input
        /// and any parse error both return null, the same as JSON null.
        /// </summary>
        internal static object JsonStringToObject(string jsonString, object obj = null)
        {
            if (string.IsNullOrEmpty(jsonString))
                return null;

            try
            {
                if (obj != null)
                {
                    Type type = obj.GetType();
                    var returnObj = Newtonsoft.Json.JsonConvert.DeserializeObject(jsonString, type);
                    return returnObj ?? null;
                }
                else
                {
                    var returnobj = Newtonsoft.Json.JsonConvert.DeserializeObject(jsonString);
                    return returnobj ?? null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null when the path is rejected or no file exists there. The extension is forced
        /// to .json first, so asking for C:\in\data.txt reads C:\in\data.json.
        /// </summary>
        internal static object AbsoluteFilePathToObject(string AbsoluteFilePathOfTheJson, object obj = null)
        {
            AbsoluteFilePathOfTheJson = JsonEngine.FilePathPlausibilityCheck(AbsoluteFilePathOfTheJson);

            if (string.IsNullOrEmpty(AbsoluteFilePathOfTheJson))
                return null;

            if (!File.Exists(AbsoluteFilePathOfTheJson))
                return null;

            try
            {
                // JsonStringToObject already turns parse errors into null, so these handlers
                // mainly see read failures. Each rethrows a plain Exception whose message embeds
                // the original message, inner exception and stack trace; the original is not
                // attached as InnerException.
                return JsonEngine.JsonStringToObject(File.ReadAllText(AbsoluteFilePathOfTheJson), obj);
            }
            catch (IOException e)
            {
                throw new Exception(string.Format("I/O Exception\n\r{0}\n\r{1}\n\r{2}", e.Message, e.InnerException, e.StackTrace));
            }
            catch (UnauthorizedAccessException e)
            {
                throw new Exception(string.Format("Access Denied\n\r{0}\n\r{1}\n\r{2}", e.Message, e.InnerException, e.StackTrace));
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Error\n\r{0}\n\r{1}\n\r{2}", e.Message, e.InnerException, e.StackTrace));
            }
        }

        /// <summary>
        /// A string argument is written as it is, taken to be JSON already. Anything else goes
        /// through ObjectToJsonString, so a null object throws "No data to serialise".
        /// WriteTextOnDisc checks the path again, which leaves an already .json path unchanged.
        /// </summary>
        internal static bool SerialiseObjectThenWriteJsonOnDisk(object ObjectToSerialise, string AbsoluteFilePathWhereTheJsonWillBeSaved)
        {
            AbsoluteFilePathWhereTheJsonWillBeSaved = JsonEngine.FilePathPlausibilityCheck(AbsoluteFilePathWhereTheJsonWillBeSaved);

            if (string.IsNullOrEmpty(AbsoluteFilePathWhereTheJsonWillBeSaved))
                throw new Exception("Invalid file path");

            string JsonStringToSave = string.Empty;
            if (ObjectToSerialise is string)
                JsonStringToSave = (string)ObjectToSerialise;
            else
                JsonStringToSave = JsonEngine.ObjectToJsonString(ObjectToSerialise);

            if (string.IsNullOrEmpty(JsonStringToSave))
                throw new Exception("Unknown serialisation error");

            return JsonEngine.WriteTextOnDisc(JsonStringToSave, AbsoluteFilePathWhereTheJsonWillBeSaved);
        }

        /// <summary>
        /// Creates the parent folder when it is missing, deletes any existing file, then writes the
        /// text. File.WriteAllText with Encoding.UTF8 puts a byte-order mark at the start. Success
        /// means the file exists afterwards; IO failures throw instead.
        /// </summary>
        internal static bool WriteTextOnDisc(string TextToWrite, string AbsoluteFilePathWhereTheJsonWillBeSaved)
        {
            if (string.IsNullOrEmpty(TextToWrite))
                throw new Exception("Invalid argument");

            AbsoluteFilePathWhereTheJsonWillBeSaved = JsonEngine.FilePathPlausibilityCheck(AbsoluteFilePathWhereTheJsonWillBeSaved);
            if (string.IsNullOrEmpty(AbsoluteFilePathWhereTheJsonWillBeSaved))
                throw new Exception("Invalid path");

            string FolderToCreate = System.IO.Path.GetDirectoryName(AbsoluteFilePathWhereTheJsonWillBeSaved);
            if (!Directory.Exists(FolderToCreate))
                Directory.CreateDirectory(FolderToCreate);

            if (File.Exists(AbsoluteFilePathWhereTheJsonWillBeSaved))
                File.Delete(AbsoluteFilePathWhereTheJsonWillBeSaved);

            File.WriteAllText(AbsoluteFilePathWhereTheJsonWillBeSaved, TextToWrite, Encoding.UTF8);
            return File.Exists(AbsoluteFilePathWhereTheJsonWillBeSaved);
        }

        /// <summary>
        /// Validates without requiring the file to exist. When ForceJson is set and the path does
        /// not end in .json, the extension is swapped, so C:\out\report.txt and C:\out\report both
        /// become C:\out\report.json. The comparison is case-sensitive, so data.JSON is rebuilt as
        /// data.json. The rebuilt path is validated again, and an empty result means rejection.
        /// </summary>
        internal static string FilePathPlausibilityCheck(string SuspiciousFilePath, bool ForceJson = true)
        {
            string location = FilePathValidator(SuspiciousFilePath, false);

            if (string.IsNullOrEmpty(location))
                return string.Empty;

            if (ForceJson && !location.EndsWith(".json"))
            {
                //CHange path to force .json extension
                string pathwithoutextension = System.IO.Path.GetFileNameWithoutExtension(location);
                pathwithoutextension += ".json";
                location = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(location), pathwithoutextension);
                location = FilePathValidator(location, false);
                if (string.IsNullOrEmpty(location))
                    return string.Empty;
            }

            return location;
        }

        /// <summary>
        /// Falls back to the input unchanged if formatting throws. Format runs inside the using
        /// block, so its result is taken before Dispose clears the writer's buffer.
        /// </summary>
        internal static string Prettify(string UglyJson)
        {
            if (string.IsNullOrEmpty(UglyJson))
                return UglyJson;

            try
            {
                using (JFormatter formatter = new JFormatter(UglyJson))
                    return formatter.Format();
            }
            catch { }

            return UglyJson;
        }

        /// <summary>
        /// Returns the trimmed path, or an empty string when IsPathValid rejects it. With
        /// VerifyIfItExists, an empty string also comes back when no file is at that path.
        /// </summary>
        internal static string FilePathValidator(string location, bool VerifyIfItExists = true)
        {
            if (!IsPathValid(location))
                return string.Empty;

            location = location.Trim();
            if (VerifyIfItExists && File.Exists(location))
                return location;
            else if (!VerifyIfItExists)
                return location;

            return string.Empty;
        }

        /// <summary>
        /// Is a full path valid
        /// </summary>
        /// <param name="PathToValidate">full path to check</param>
        /// <returns>true if valid</returns>
        internal static bool IsPathValid(string PathToValidate)
        {
            if (string.IsNullOrEmpty(PathToValidate))
                return false;

            try
            {
                PathToValidate = PathToValidate.Trim();

                // Any ".." sequence is refused, even inside a name such as a..b.json.
                if (JsonEngine.ContainsCaseInsensitive(PathToValidate, ".."))
                    return false;

                if (PathToValidate.IndexOf('\0') >= 0) //Not accepting null character
                    return false;

                // A path shorter than three characters makes Substring throw
                // ArgumentOutOfRangeException. The ArgumentException handler catches it, so such a
                // path reads as invalid.
                if (!driveCheck.IsMatch(PathToValidate.Substring(0, 3)))
                    return false;

                if (PathToValidate.IndexOfAny(System.IO.Path.GetInvalidPathChars()) >= 0)
                    return false;

                _ = Directory.Exists(Path.GetDirectoryName(PathToValidate));

                //check for length
                string fullPathTmp = Path.GetFullPath(PathToValidate);
                // The resolved full path must be 3 to 254 characters long; anything else falls
                // through to false.
                if (fullPathTmp.Length > 2 && fullPathTmp.Length < 255)
                    return true;
            }
            catch (ArgumentException) { }
            catch (System.Security.SecurityException) { }
            catch (NotSupportedException) { }
            catch (PathTooLongException) { }
            catch { }

            return false;
        }
        #endregion


        /// <summary>
        /// Starts a new line after each opening bracket and each comma and before each closing
        /// bracket, ignoring these characters inside string literals. Each nesting level adds three
        /// spaces of indentation. Malformed input still produces output rather than an error.
        /// </summary>
        private class JFormatter : IDisposable
        {
            #region Private members

            /// <summary>
            /// Forward-only cursor that also reports whether the current character follows an
            /// unescaped backslash.
            /// </summary>
            private class StringWalker
            {
                #region Private members

                private readonly string _s;
                #endregion
                #region Internal properties

                internal int Index { get; private set; }
                internal bool IsEscaped { get; private set; }

                internal char CurrentChar { get; private set; }
                #endregion
                #region Constructor

                internal StringWalker(string s)
                {
                    this._s = s;
                    // Starting at -1 makes the first MoveNext land on index 0. For an empty
                    // string, -1 equals Length - 1, so the first MoveNext returns false.
                    this.Index = -1;
                }
                #endregion
                #region Internal methods

                internal bool MoveNext()
                {
                    if (this.Index == this._s.Length - 1)
                        return false;

                    // Escape state comes from the previous character before advancing, and an
                    // escaped backslash does not escape what follows. In a\"b the quote is
                    // escaped. In a\\" the second backslash is escaped and the quote is not.
                    if (!this.IsEscaped)
                        this.IsEscaped = (this.CurrentChar == '\\');
                    else
                        this.IsEscaped = false;

                    this.Index++;

                    this.CurrentChar = this._s[this.Index];

                    return true;
                }

                /// <summary>
                /// Releases nothing; JFormatter calls it during cleanup.
                /// </summary>
                internal void Dispose()
                {
                }
                #endregion
            }

            /// <summary>
            /// Builds the output, prefixing each line with the current indentation.
            /// </summary>
            private class IndentWriter
            {
                #region Private members

                private readonly StringBuilder _result = new StringBuilder();
                private int _indentLevel = 0;
                #endregion
                #region Internal methods

                internal void Indent()
                {
                    this._indentLevel++;
                }

                internal void UnIndent()
                {
                    // Stops at zero, so extra closing brackets in malformed input do not drive the
                    // level negative. A negative level would throw off the indentation after later
                    // Indent calls.
                    if(this._indentLevel > 0)
                        this._indentLevel--;
                }

                internal void WriteLine(string line)
                {
                    this._result.AppendLine(this.CreateIndent() + line);
                }
                #endregion
                #region Private methods

                /// <summary>
                /// Three spaces per level, so level 2 gives six spaces.
                /// </summary>
                private string CreateIndent()
                {
                    var sb = new StringBuilder();

                    for (int i = 0; i < this._indentLevel; i++)
                        sb.Append("   ");

                    return sb.ToString();
                }
                #endregion
                #region Overrides

                public override string ToString() => this._result.ToString();
                #endregion
                #region Destructor

                /// <summary>
                /// Clears the accumulated text; ToString returns an empty string afterwards.
                /// </summary>
                internal void Dispose()
                {
                    this._result?.Clear();
                }
                #endregion
            }

            /// <summary>
            /// Holds the characters of the line being built until WriteCurrentLine flushes them.
            /// </summary>
            private readonly StringBuilder _currentLine = new StringBuilder();
            private readonly IndentWriter _writer = new IndentWriter();
            private StringWalker _walker;
            /// <summary>
            /// True while inside a string literal. MoveNextChar flips it on each unescaped double
            /// quote, so brackets and commas inside strings are copied as ordinary characters.
            /// </summary>
            private bool _quoted;

            private bool disposed = false;
            #endregion
            #region Constructor

            internal JFormatter(string json)
            {
                this._walker = new StringWalker(json);
                this.ResetLine();
            }
            #endregion
            #region Private methods

            private void ResetLine()
            {
                this._currentLine.Length = 0;
            }
            #endregion
            #region Internal methods

            /// <summary>
            /// Trace for {"a":1,"b":[2,3]}. '{' is written alone and indents, and "a":1, is flushed
            /// at the comma. At '[' the pending "b": is written, then '[' alone with a deeper
            /// level. 2, is flushed at its comma. At ']' the pending 3 is written, the level drops
            /// and ']' starts the next line; '}' works the same way. The result is {, "a":1, "b":,
            /// [, 2, 3, ], } on separate lines at levels 0,1,1,1,2,2,1,0.
            /// </summary>
            internal string Format()
            {
                while (this.MoveNextChar())
                {
                    if (!this._quoted && this.IsOpenBracket())
                    {
                        this.WriteCurrentLine();
                        this.AddCharToLine();
                        this.WriteCurrentLine();
                        this._writer.Indent();
                    }
                    else if (!this._quoted && this.IsCloseBracket())
                    {
                        this.WriteCurrentLine();
                        this._writer.UnIndent();
                        this.AddCharToLine();
                    }
                    else if (!this._quoted && this.IsColon())
                    {
                        this.AddCharToLine();
                        this.WriteCurrentLine();
                    }
                    else
                        this.AddCharToLine();
                }

                // Flushes whatever follows the last bracket or comma, usually the final closing
                // bracket.
                this.WriteCurrentLine();

                return this._writer.ToString();
            }

            private bool MoveNextChar()
            {
                bool result = this._walker.MoveNext();

                // The quote state is updated for the character just reached, before Format tests
                // it, so a bracket right after an opening quote already counts as quoted.
                if (this.IsApostrophe())
                    this._quoted = !this._quoted;

                return result;
            }

            /// <summary>
            /// Tests for a double quote that the walker does not report as escaped.
            /// </summary>
            private bool IsApostrophe()
            {
                return (this._walker.CurrentChar == '"' && !this._walker.IsEscaped);
            }

            private bool IsOpenBracket()
            {
                return (this._walker.CurrentChar == '{' || this._walker.CurrentChar == '[');
            }

            private bool IsCloseBracket()
            {
                return (this._walker.CurrentChar == '}' || this._walker.CurrentChar == ']');
            }

            /// <summary>
            /// Tests for a comma, after which Format breaks the line.
            /// </summary>
            private bool IsColon()
            {
                return (this._walker.CurrentChar == ',');
            }

            private void AddCharToLine()
            {
                this._currentLine.Append(this._walker.CurrentChar);
            }

            private void WriteCurrentLine()
            {
                // Trim drops whitespace and line breaks at the line ends, so already indented JSON
                // is re-indented instead of keeping its old spacing. A line left empty, such as
                // before the first bracket, is not written.
                var line = this._currentLine.ToString().Trim();
                if (line.Length > 0)
                    this._writer.WriteLine(line);

                this.ResetLine();
            }
            #endregion
            #region Destructor
            /// <summary>
            /// Releases the helpers through Dispose(true), then forces a full collection, waits for
            /// pending finalizers and collects again. SuppressFinalize keeps the finalizer from
            /// running for this instance.
            /// </summary>
            public void Dispose()
            {
                this.Dispose(true);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.SuppressFinalize(this);
                GC.Collect();
            }

            protected virtual void Dispose(bool disposing)
            {
                // Repeated calls return here once the flag is set.
                if (this.disposed)
                    return;

                this._walker?.Dispose();
                this._writer?.Dispose();

                this._currentLine?.Clear();

                this.disposed = true;
            }

            /// <summary>
            /// Runs only when Dispose was not called, and follows the same cleanup path with
            /// disposing false.
            /// </summary>
            ~JFormatter()
            {
                this.Dispose(false);
            }
            #endregion
        }
    }
}
