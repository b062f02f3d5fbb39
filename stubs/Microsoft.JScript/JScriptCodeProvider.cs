// Stand-in for Microsoft.JScript's JScriptCodeProvider: no JScript .NET compiler or code generator exists on this
// machine, so the provider loads and refuses both; the VB and C# providers are Mono's own.
using System;
using System.CodeDom.Compiler;

namespace Microsoft.JScript
{
	public class JScriptCodeProvider : CodeDomProvider
	{
		public override string FileExtension { get { return "js"; } }

		public override ICodeGenerator CreateGenerator()
		{
			throw new NotSupportedException("JScript .NET is not available on this machine.");
		}

		public override ICodeCompiler CreateCompiler()
		{
			throw new NotSupportedException("JScript .NET is not available on this machine.");
		}
	}
}
