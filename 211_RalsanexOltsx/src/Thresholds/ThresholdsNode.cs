/*
 * Wraps an OltsThresholds object in a tree node named after the thresholds' Name, and exposes the
 * thresholds' Key and a selection flag that only this node stores. A node counts as standard only
 * when it is a StandardNode instance; every other thresholds node counts as custom, and its
 * summary is always empty.
 */
namespace Ralsanex.Oltsx.Thresholds
{
	#region ThresholdsNode class

	public class ThresholdsNode : Node
	{
		public ThresholdsNode(Node parentNode, OltsThresholds thresholds)
			: base(parentNode, thresholds.Name)
		{
			this.thresholds = thresholds;
		}

		public OltsThresholds Thresholds
		{
			get { return this.thresholds; }
		}

		public string Key
		{
			get { return this.thresholds.Key; }
		}

		public bool Selected
		{
			get { return this.selected; }
			set { this.selected = value; }
		}

		public bool IsCustom()
		{
			return !this.IsStandard();
		}

		public bool IsStandard()
		{
			return this is StandardNode;
		}

		protected override string GetSummary()
		{
			return string.Empty;
		}

		private readonly OltsThresholds thresholds;
		private bool selected;
	}
	#endregion //ThresholdsNode class
}
