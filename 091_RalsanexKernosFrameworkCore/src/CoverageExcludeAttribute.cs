using System;
using System.ComponentModel;

/// <summary>
/// Must stay in the global namespace with exactly this name, because coverage tools match the
/// attribute by its name.
/// </summary>
[AttributeUsage(
AttributeTargets.All,
Inherited = false, AllowMultiple = false)]
[CoverageExclude]
[EditorBrowsable(EditorBrowsableState.Never)]
public class CoverageExcludeAttribute : Attribute
{
    // This class should not exist in any other namespace both for
    // NCover to exclude files containing it and to species if present
    // with AssemblerInfo.cs files
}
