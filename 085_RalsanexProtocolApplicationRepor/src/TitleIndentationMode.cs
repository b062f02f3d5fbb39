namespace Ralsanex.Protocol.Application.Report {
	/// <summary>
	/// RestartFromLeft ignores the parent's level; ExtendFromParent builds on it.
	/// </summary>
	public enum TitleIndentationMode {
		Disabled,
		RestartFromLeft,
		ExtendFromParent,
		// The names 095's report organisers use: no indentation, or one level under the parent.
		None = Disabled,
		Indent = ExtendFromParent,
		// 018's report organiser: one level under the parent.
		OneLevel = ExtendFromParent,
		// The name 107's report sections use: titles stay where they are.
		Static = Disabled,
		// The names 052's telecom report organisers use: their titled sections one level under the scenario, as 095's
		// (Indent), the hidden ones unindented.
		AtSameLevel = ExtendFromParent,
		Document = ExtendFromParent,
		InToSubLevels = ExtendFromParent,
		IndentOnNumbering = ExtendFromParent,
		Indented = ExtendFromParent,
		Left = ExtendFromParent,
		Level2 = ExtendFromParent,
		Sub = ExtendFromParent,
		Subsection = ExtendFromParent,
		TopLevelNoIndentation = ExtendFromParent,
		WorkspaceBasedSameLevel = ExtendFromParent,
		Hide = Disabled
	}
}
