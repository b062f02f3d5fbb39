namespace Ralsanex.Protocol.Application.Report {
	/// <summary>
	/// SectionOnly shows just this section's number; ExtendFromParent prefixes it with the parent's
	/// number.
	/// </summary>
	public enum TitleNumberingMode {
		Disabled,
		SectionOnly,
		ExtendFromParent,
		// The name 095's report organisers give an unnumbered title.
		None = Disabled,
		// 018's report organiser: children numbered under the parent's number.
		ChildrenEnumeration = ExtendFromParent,
		// The names 052's telecom report organisers use: their sections unnumbered, as 095's (None).
		AbsoluteNumbers = Disabled,
		Auto = Disabled,
		Hidden = Disabled,
		HideID = Disabled,
		List = Disabled,
		NonResettableSectionNumbering = Disabled,
		Normal = Disabled,
		Numeric = Disabled,
		ShownForAllLevels = Disabled
	}
}
