/*
 * Serialises objects to JSON text and files, reads JSON files or strings back into objects, and
 * re-indents JSON strings. Writing runs ObjectToJsonString, then
 * SerialiseObjectThenWriteJsonOnDisk, then WriteTextOnDisc. Reading runs AbsoluteFilePathToObject,
 * then JsonStringToObject; typed reads and writes build their settings from
 * CreateJsonSerializerOptions, which adds DoubleInfinityConverter. Every path used to read or
 * write a file first passes FilePathPlausibilityCheck, which relies on IsPathValid and forces a
 * .json extension. Prettify is separate: it uses the character-based JFormatter instead of a JSON
 * parser.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;
using System.Text.Unicode;
using System.Text.RegularExpressions;

namespace Ralsanex.Seda.LegacyFileConverter
{
    internal static class Json
    {
        internal static class JsonEngine
        {
            /// <summary>
            /// Returns an empty string both when the object is null and when serialisation throws,
            /// so callers see the same result for either case.
            /// </summary>
            internal static string ObjectToJsonString(object ObjectToSerialise) {
                if (ObjectToSerialise == null) {
                    return string.Empty;
                }

                try {
                    var sOptions = CreateJsonSerializerOptions();
                    // This replaces the encoder set in CreateJsonSerializerOptions, so characters
                    // such as <, > and & and non-ASCII text are written unescaped.
                    sOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping;
                    sOptions.WriteIndented = true;
                    var jsonFormatted = JsonSerializer.Serialize(ObjectToSerialise, sOptions);

                    return jsonFormatted;
                }
                catch (Exception) {
                    return string.Empty;
                }
            }

            /// <summary>
            /// Builds a new instance on every call, so a caller can change it, as
            /// ObjectToJsonString does, without affecting other calls. Null properties are left out
            /// on write, property names match regardless of case on read, enums travel as their
            /// names, and doubles go through DoubleInfinityConverter.
            /// </summary>
            private static JsonSerializerOptions CreateJsonSerializerOptions()
            {
                var options = new JsonSerializerOptions
                {
                    WriteIndented = true,
                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                    PropertyNameCaseInsensitive = true,
                    Encoder = JavaScriptEncoder.Create(UnicodeRanges.All)
                };

                options.Converters.Add(new JsonStringEnumConverter());
                options.Converters.Add(new DoubleInfinityConverter());
                return options;
            }

            /// <summary>
            /// Returns null for null or empty text, for text that fails to parse, and for a JSON
            /// null literal.
            /// </summary>
            internal static object JsonStringToObject(string jsonString, object obj = null) {
                if (string.IsNullOrEmpty(jsonString)) {
                    return null;
                }

                try {
                    if (obj != null) {
                        var type = obj.GetType();
                        // Only the runtime type of obj is used; obj itself is not populated. This
                        // call uses the options from CreateJsonSerializerOptions, so the enum and
                        // infinity converters and case-insensitive names apply when reading.
                        var result = JsonSerializer.Deserialize(jsonString, type, CreateJsonSerializerOptions());
                        return result ?? null;
                    }

                    // Without a type hint the default options are used, so the converters above do
                    // not apply, and System.Text.Json returns a boxed JsonElement rather than a
                    // typed object.
                    var objectFromJsonFile = JsonSerializer.Deserialize<object>(jsonString);
                    return objectFromJsonFile ?? null;
                }
                catch {
                    return null;
                }
            }

            /// <summary>
            /// The path is normalised before the existence check, so C:\in\data.txt is looked up as
            /// C:\in\data.json. A missing file, a read error and bad JSON all give null.
            /// </summary>
            internal static object AbsoluteFilePathToObject(string AbsoluteFilePathOfTheJson, object obj = null) {
                AbsoluteFilePathOfTheJson = FilePathPlausibilityCheck(AbsoluteFilePathOfTheJson);
                if (string.IsNullOrEmpty(AbsoluteFilePathOfTheJson)) {
                    return null;
                }

                if (!File.Exists(AbsoluteFilePathOfTheJson)) {
                    return null;
                }

                try {
                    var jsonFromFile = File.ReadAllText(AbsoluteFilePathOfTheJson);
                    return JsonStringToObject(jsonFromFile, obj);
                }
                catch {
                    return null;
                }
            }

            /// <summary>
            /// A string is taken as finished JSON and written unchanged; anything else is
            /// serialised first. A null object serialises to an empty string, which WriteTextOnDisc
            /// rejects with false. The path check runs again inside WriteTextOnDisc and leaves an
            /// already checked .json path as it is.
            /// </summary>
            internal static bool SerialiseObjectThenWriteJsonOnDisk(object ObjectToSerialise, string AbsoluteFilePathWhereTheJsonWillBeSaved) {
                AbsoluteFilePathWhereTheJsonWillBeSaved = FilePathPlausibilityCheck(AbsoluteFilePathWhereTheJsonWillBeSaved);
                if (string.IsNullOrEmpty(AbsoluteFilePathWhereTheJsonWillBeSaved)) {
                    return false;
                }

                string jsonToWrite = string.Empty;
                if (ObjectToSerialise is string) {
                    jsonToWrite = (string)ObjectToSerialise;
                }
                else {
                    jsonToWrite = ObjectToJsonString(ObjectToSerialise);
                }

                return WriteTextOnDisc(jsonToWrite, AbsoluteFilePathWhereTheJsonWillBeSaved);
            }

            /// <summary>
            /// Empty text is refused before any file is touched, so an existing file is not deleted
            /// by an empty write.
            /// </summary>
            internal static bool WriteTextOnDisc(string TextToWrite, string AbsoluteFilePathWhereTheJsonWillBeSaved) {
                if (string.IsNullOrEmpty(TextToWrite)) {
                    return false;
                }

                AbsoluteFilePathWhereTheJsonWillBeSaved = FilePathPlausibilityCheck(AbsoluteFilePathWhereTheJsonWillBeSaved);
                if (string.IsNullOrEmpty(AbsoluteFilePathWhereTheJsonWillBeSaved)) {
                    return false;
                }

                try {
                    string directory = Path.GetDirectoryName(AbsoluteFilePathWhereTheJsonWillBeSaved);
                    // CreateDirectory also creates any missing parent folders.
                    if (!Directory.Exists(directory)) {
                        Directory.CreateDirectory(directory);
                    }

                    // The old file is deleted before the new text is written, so if the write then
                    // throws, the old content is already gone and the method returns false.
                    if (File.Exists(AbsoluteFilePathWhereTheJsonWillBeSaved)) {
                        File.Delete(AbsoluteFilePathWhereTheJsonWillBeSaved);
                    }

                    // Encoding.UTF8 makes WriteAllText put a byte order mark at the start of the
                    // file.
                    File.WriteAllText(AbsoluteFilePathWhereTheJsonWillBeSaved, TextToWrite, Encoding.UTF8);
                    // Success means the file exists after the write.
                    return File.Exists(AbsoluteFilePathWhereTheJsonWillBeSaved);
                }
                catch {
                    return false;
                }
            }

            /// <summary>
            /// Checks the path's form without requiring the file to exist, then forces the
            /// extension. The EndsWith test is case-sensitive, so both C:\out\report.txt and
            /// C:\out\report.JSON become C:\out\report.json, and the rebuilt path is validated
            /// again.
            /// </summary>
            private static string FilePathPlausibilityCheck(string SuspiciousFilePath) {
                string filePath = FilePathValidator(SuspiciousFilePath, false);
                if (string.IsNullOrEmpty(filePath)) {
                    return string.Empty;
                }

                if (!filePath.EndsWith(".json")) {
                    string filename = Path.GetFileNameWithoutExtension(filePath);
                    filename += ".json";
                    filePath = Path.Combine(Path.GetDirectoryName(filePath), filename);
                    filePath = FilePathValidator(filePath, false);
                    if (string.IsNullOrEmpty(filePath)) {
                        return string.Empty;
                    }
                }

                return filePath;
            }

            /// <summary>
            /// With ValidateExistance false, only the path's form is checked and the trimmed path
            /// is returned. With true, an existing file is also required, and an empty string is
            /// returned otherwise.
            /// </summary>
            internal static string FilePathValidator(string location, bool ValidateExistance = true) {
                if (!IsPathValid(location)) {
                    return string.Empty;
                }

                location = location.Trim();

                if (ValidateExistance) {
                    if (File.Exists(location)) {
                        return location;
                    }
                }
                else {
                    return location;
                }

                return string.Empty;
            }

            /// <summary>
            /// Matches only a drive root such as C:\ and is applied to the first three characters
            /// of a path.
            /// </summary>
            private static readonly Regex driveCheck = new Regex(@"^[a-zA-Z]:\\$", RegexOptions.Compiled);

            private static bool ContainsCaseInsensitive(string StringToSearch, string StringKeyToLookFor) {
                return StringToSearch.IndexOf(StringKeyToLookFor, StringComparison.OrdinalIgnoreCase) >= 0;
            }

            /// <summary>
            /// Accepts only paths that start with a drive root, after trimming, and returns false
            /// rather than throwing for any bad input.
            /// </summary>
            private static bool IsPathValid(string PathToValidate) {
                if (string.IsNullOrEmpty(PathToValidate)) {
                    return false;
                }

                try {
                    PathToValidate = PathToValidate.Trim();

                    // Rejects a path that contains the sequence ../ anywhere in it.
                    if (ContainsCaseInsensitive(PathToValidate, "../")) {
                        return false;
                    }

                    if (PathToValidate.IndexOf('\0') > -1) {
                        return false;
                    }

                    // A path shorter than three characters makes Substring throw
                    // ArgumentOutOfRangeException, which is caught below as an ArgumentException,
                    // so C: alone gives false. D:/data also fails here because the regex requires
                    // a backslash.
                    if (!driveCheck.IsMatch(PathToValidate.Substring(0, 3))) {
                        return false;
                    }

                    if (PathToValidate.IndexOfAny(Path.GetInvalidPathChars()) > -1) {
                        return false;
                    }

                    Directory.Exists(Path.GetDirectoryName(PathToValidate));
                    // The length limit applies to the fully resolved path, which must be 3 to 254
                    // characters long.
                    var fullPath = Path.GetFullPath(PathToValidate);
                    return fullPath.Length > 2 && fullPath.Length < 255;
                }
                catch (ArgumentException) { }
                catch (System.Security.SecurityException) { }
                catch (NotSupportedException) { }
                catch (PathTooLongException) { }
                catch { }

                // Reached only through one of the catch blocks, so every exception during the
                // checks counts as an invalid path.
                return false;
            }

            /// <summary>
            /// Works character by character without parsing, so it also accepts text that is not
            /// valid JSON; on any exception the input comes back unchanged. Example:
            /// {"a":1,"b":[2,3]} becomes { at level 0; "a":1, then "b": then [ at level 1; 2, then
            /// 3 at level 2; ] at level 1; and } at level 0.
            /// </summary>
            internal static string Prettify(string UglyJson) {
                if (string.IsNullOrEmpty(UglyJson)) {
                    return UglyJson;
                }

                try {
                    using (var jFormatter = new JFormatter(UglyJson)) {
                        var Result = jFormatter.Format();
                        // The using block calls Dispose again on exit; the disposed flag makes the
                        // inner Dispose(bool) return at once the second time.
                        jFormatter.Dispose();
                        return Result;
                    }
                }
                catch {
                    return UglyJson;
                }
            }

            /// <summary>
            /// Keeps the unfinished line in _currentLine and sends finished lines to _writer.
            /// _quoted tells whether the walker is inside a string literal, so brackets and commas
            /// there are copied as ordinary characters.
            /// </summary>
            private class JFormatter : IDisposable
            {
                internal JFormatter(string json) {
                    _walker = new StringWalker(json);
                    ResetLine();
                }

                private void ResetLine() {
                    _currentLine.Length = 0;
                }

                internal string Format() {
                    // Outside strings, an opening bracket goes on its own line and raises the
                    // indent for what follows. A closing bracket ends the pending line, lowers the
                    // indent and begins the next line. A comma ends its line, and every other
                    // character is appended.
                    while (MoveNextChar()) {
                        if (!_quoted && IsOpenBracket()) {
                            WriteCurrentLine();
                            AddCharToLine();
                            WriteCurrentLine();
                            _writer.Indent();
                        }
                        else if (!_quoted && IsCloseBracket()) {
                            WriteCurrentLine();
                            _writer.UnIndent();
                            AddCharToLine();
                        }
                        else if (!_quoted && IsColon()) {
                            AddCharToLine();
                            WriteCurrentLine();
                        }
                        else {
                            AddCharToLine();
                        }
                    }
                    // Flushes the last pending line, normally the final closing bracket.
                    WriteCurrentLine();
                    return _writer.ToString();
                }

                /// <summary>
                /// The quote state flips after each move, so an opening or closing quote is itself
                /// copied through the plain-character branch of Format.
                /// </summary>
                private bool MoveNextChar() {
                    bool next = _walker.MoveNext();
                    if (IsApostrophe()) {
                        _quoted = !_quoted;
                    }

                    return next;
                }

                /// <summary>
                /// Only an unescaped quote counts, so \" inside a string does not end it.
                /// </summary>
                private bool IsApostrophe() {
                    return _walker.CurrentChar == '"' && !_walker.IsEscaped;
                }

                private bool IsOpenBracket() {
                    return _walker.CurrentChar == '{' || _walker.CurrentChar == '[';
                }

                private bool IsCloseBracket() {
                    return _walker.CurrentChar == '}' || _walker.CurrentChar == ']';
                }

                private bool IsColon() {
                    // Matches the comma, which Format uses to end a line.
                    return _walker.CurrentChar == ',';
                }

                private void AddCharToLine() {
                    _currentLine.Append(_walker.CurrentChar);
                }

                private void WriteCurrentLine() {
                    // Trimming drops spaces at the ends of each line, so input that is already
                    // indented gains no extra indentation. Empty lines are skipped, which is why
                    // Format can flush before every bracket.
                    string line = _currentLine.ToString().Trim();
                    if (line.Length > 0) {
                        _writer.WriteLine(line);
                    }
                    ResetLine();
                }

                private class StringWalker : IDisposable
                {
                    private readonly string _s;
                    internal int Index { get; private set; }
                    internal bool IsEscaped { get; private set; }
                    internal char CurrentChar { get; private set; }

                    internal StringWalker(string s) {
                        _s = s;
                        // Starts before the first character, so the first MoveNext lands on index
                        // 0.
                        Index = -1;
                    }

                    internal bool MoveNext() {
                        // Returns false once the last character has been read and leaves
                        // CurrentChar on it. An empty string returns false at once, because -1
                        // equals Length - 1.
                        if (Index == _s.Length - 1) {
                            return false;
                        }

                        // IsEscaped describes the new character and is set from the previous one:
                        // a backslash escapes the next character only if it was not itself
                        // escaped. For the text \\" the second backslash is escaped, so the quote
                        // is not, and it ends the string.
                        if (!IsEscaped) {
                            IsEscaped = CurrentChar == '\\';
                        }
                        else {
                            IsEscaped = false;
                        }

                        Index++;
                        CurrentChar = _s[Index];
                        return true;
                    }

                    public void Dispose() { }
                }

                private class IndentWriter : IDisposable
                {
                    private readonly StringBuilder _result = new StringBuilder();
                    /// <summary>
                    /// Each level adds three spaces in front of a written line.
                    /// </summary>
                    private int _indentLevel;

                    internal void Indent() {
                        _indentLevel++;
                    }

                    internal void UnIndent() {
                        // The level never drops below zero, so surplus closing brackets are
                        // written at the left margin.
                        if (_indentLevel > 0) {
                            _indentLevel--;
                        }
                    }

                    internal void WriteLine(string line) {
                        _result.AppendLine(CreateIndent() + line);
                    }

                    private string CreateIndent() {
                        var indent = new StringBuilder();
                        for (var i = 0; i < _indentLevel; i++) {
                            indent.Append("   ");
                        }
                        return indent.ToString();
                    }

                    public override string ToString() {
                        return _result.ToString();
                    }

                    public void Dispose() {
                        _result?.Clear();
                    }
                }

                /// <summary>
                /// After the parts are released, this forces a garbage collection, waits for
                /// pending finalizers and collects again. These steps run on every call, even after
                /// the object is already disposed.
                /// </summary>
                public void Dispose() {
                    Dispose(true);
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.SuppressFinalize(this);
                    GC.Collect();
                }

                /// <summary>
                /// The disposed flag makes the clean-up run once. The finalizer and Dispose run the
                /// same steps.
                /// </summary>
                protected virtual void Dispose(bool disposing) {
                    if (disposed) {
                        return;
                    }

                    _walker?.Dispose();

                    _writer?.Dispose();

                    _currentLine?.Clear();

                    disposed = true;
                }

                ~JFormatter() {
                    Dispose(false);
                }

                private StringWalker _walker;
                private IndentWriter _writer = new IndentWriter();
                private bool _quoted;
                private StringBuilder _currentLine = new StringBuilder();
                private bool disposed;
            }
        }

        /// <summary>
        /// Lets infinities and NaN, which JSON numbers cannot hold, travel as JSON strings.
        /// </summary>
        internal sealed class DoubleInfinityConverter : JsonConverter<double>
        {
            public override double Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) {
                if (reader.TokenType == JsonTokenType.String) {
                    // String tokens are parsed with the invariant culture, which reads back the
                    // text that Write produces. A non-numeric string makes Parse throw, and
                    // JsonStringToObject turns that into null.
                    return double.Parse(reader.GetString(), CultureInfo.InvariantCulture);
                }
                return reader.GetDouble();
            }

            public override void Write(Utf8JsonWriter writer, double value, JsonSerializerOptions options) {
                // Infinity and NaN are written as their invariant-culture text in quotes, because
                // Utf8JsonWriter refuses them as numbers. Finite values stay plain JSON numbers.
                if (double.IsInfinity(value) || double.IsNaN(value)) {
                    var stringValue = value.ToString(CultureInfo.InvariantCulture);
                    writer.WriteStringValue(stringValue);
                    return;
                }

                writer.WriteNumberValue(value);
            }
        }
    }
}
