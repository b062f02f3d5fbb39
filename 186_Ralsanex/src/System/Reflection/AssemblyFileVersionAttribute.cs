using System;

namespace System.Reflection
{
	// NOTE: This attribute is defined in the Microsoft .NET Framework version 2.0, but not in 1.0/1.1
	//  This temporarily duplicates that attribute to support our 1.0/1.1 targets that import the MS AssemblyVersion task
	[global::System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple=false)]
	internal sealed class AssemblyFileVersionAttribute : Attribute
	{
	/// <summary>
	/// The string is stored as given and never parsed. AllowMultiple=false permits only one per
	/// assembly.
	/// </summary>
	public AssemblyFileVersionAttribute(string version)
	{
		this.version = version;
	}

	public string Version
	{
		get { return version; }
	}

	private readonly string version;
	}
}
