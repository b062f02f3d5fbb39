using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using Ralsanex.Protocol.Services.Script.Player.Resources;

namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	/// Reads the directive lines at the top of a script (as the script recorder writes them:
	/// [languageName=..], [referenceAssembly=..], [entryPoint=Namespace.Class.Method], and
	/// [debugMode=true|false], [outputPath=..]) and compiles the code that follows with the CodeDom
	/// provider of the language, in memory, or in debug mode as an executable at the output path.
	/// </summary>
	internal class AssemblyGenerator
	{
		/// <summary>
		/// Represents the directives and the code of the script.
		/// </summary>
		internal readonly ScriptDirectives script;

		/// <summary>
		/// Represents the file name of the script, used in the compiler messages.
		/// </summary>
		private readonly String fileName;

		private TempFileCollection tempFiles = null;
		private Assembly generatedAssembly = null;
		private String generatedAssemblyOutputPath = String.Empty;

		/// <summary>
		/// Validates the script's directives; a malformed or unknown one throws.
		/// </summary>
		/// <param name="fileContents">Represents the contents of the script.</param>
		/// <param name="fileName">Represents the file name of the script.</param>
		internal AssemblyGenerator(String fileContents, String fileName)
		{
			this.fileName = fileName;
			this.script = new ScriptDirectives(fileContents);
		}

		/// <summary>
		/// Gets the temporary files the compiler left, null before a compile.
		/// </summary>
		internal TempFileCollection Tempfiles
		{
			get { return tempFiles; }
		}

		/// <summary>
		/// Gets the assembly compiled in memory.
		/// </summary>
		internal Assembly GeneratedAssembly
		{
			get { return generatedAssembly; }
		}

		/// <summary>
		/// Gets the path of the executable compiled in debug mode.
		/// </summary>
		internal String GeneratedAssemblyOutputPath
		{
			get { return generatedAssemblyOutputPath; }
		}

		/// <summary>
		/// Compiles the script; the compiler errors are logged and false is returned.
		/// </summary>
		/// <param name="forceDebugMode">Builds the executable even when the script does not ask for debug mode.</param>
		internal bool CreateAssembly(bool forceDebugMode)
		{
			bool debugMode = script.DebugMode || forceDebugMode;
			CodeDomProvider provider = CodeDomProvider.CreateProvider(script.LanguageName);

			CompilerParameters parameters = new CompilerParameters();
			parameters.ReferencedAssemblies.Add("System.dll");
			foreach (String reference in script.References)
			{
				parameters.ReferencedAssemblies.Add(reference);
			}
			parameters.GenerateExecutable = debugMode;
			parameters.GenerateInMemory = !debugMode;
			parameters.IncludeDebugInformation = debugMode;
			if (debugMode)
			{
				parameters.MainClass = script.MainClass;
				parameters.OutputAssembly = script.OutputPath;
			}

			CompilerResults results = provider.CompileAssemblyFromSource(parameters, script.Source);
			tempFiles = results.TempFiles;

			if (results.Errors.HasErrors)
			{
				StringBuilder errors = new StringBuilder(ResourceHelper.ScriptCompilingError());
				foreach (CompilerError error in results.Errors)
				{
					if (!error.IsWarning)
					{
						errors.Append("\r\n\t").Append(fileName).Append("(").Append(error.Line + script.FirstSourceLine - 1)
							.Append(",").Append(error.Column).Append("): ").Append(error.ErrorNumber).Append(" ").Append(error.ErrorText);
					}
				}
				ScriptPlayer.LogAllErrMsgs(errors.ToString());
				return false;
			}

			if (debugMode)
				generatedAssemblyOutputPath = results.PathToAssembly;
			else
				generatedAssembly = results.CompiledAssembly;
			return true;
		}

		/// <summary>
		/// Represents the directives of a script and the code that follows them.
		/// </summary>
		internal class ScriptDirectives
		{
			internal String LanguageName = "VB";
			internal readonly ArrayList References = new ArrayList();
			internal String MainClass = String.Empty;
			internal String EntryPoint = "Main";
			internal bool DebugMode = false;
			internal String OutputPath = String.Empty;
			internal String Source = String.Empty;

			/// <summary>
			/// Represents the line number (from 1) of the first code line in the script.
			/// </summary>
			internal int FirstSourceLine = 1;

			internal ScriptDirectives(String fileContents)
			{
				String[] lines = fileContents.Replace("\r\n", "\n").Split('\n');
				int index = 0;
				for (; index < lines.Length; ++index)
				{
					String line = lines[index].Trim();
					if (line.Length == 0)
						continue;
					int equal = line.IndexOf('=');
					if (!line.StartsWith("[") || !line.EndsWith("]") || equal < 0)
						break;

					String name = line.Substring(1, equal - 1).Trim();
					String value = line.Substring(equal + 1, line.Length - equal - 2).Trim();
					switch (name)
					{
						case "languageName":
							LanguageName = value;
							break;
						case "referenceAssembly":
							References.Add(value);
							break;
						case "entryPoint":
							int dot = value.LastIndexOf('.');
							MainClass = dot > 0 ? value.Substring(0, dot) : String.Empty;
							EntryPoint = value.Substring(dot + 1);
							break;
						case "debugMode":
							DebugMode = Boolean.Parse(value);
							break;
						case "outputPath":
							OutputPath = value;
							break;
						default:
							throw new ArgumentException(String.Format(ResourceHelper.BadDirective(), line));
					}
				}
				FirstSourceLine = index + 1;
				Source = String.Join("\n", lines, Math.Min(index, lines.Length), lines.Length - Math.Min(index, lines.Length));
			}
		}
	}
}
