/*
 * Holds an element's x position, vertical span, index and linked element, and tests whether a y
 * coordinate falls within that span widened by a small margin.
 */
using System;

namespace Ralsanex.Olm.UI.LinkView
{
	using Ralsanex.Olm.UI.LinkView.LinkViewData;

	/// <summary>
	/// Summary description for ElementPoints.
	/// </summary>
	internal class ElementPoints
	{
		public ElementPoints(int x1, int y1, int y2, int index, IBaseElement linkElement)
		{
			X1 = x1;
			Y1 = y1;
			Y2 = y2;
			Index = index;
			Element = linkElement;
		}

		#region Public Properties

		public IBaseElement Element { get; set; }


		public int Y1 { get; }

		public int Y2 { get; }

		public int X1 { get; set; }

		public int Index { get; set; }

		#endregion Public Properties

		#region Public Methods

		public bool Contain(int y)
		{
			const int EventSize = 4;
			// Returns true when y lies within [Y1 - 4, Y2 + 4]; for example, Y1 = 10 and Y2 = 20
			// accept y from 6 to 24.
			return Y2 + EventSize >= y && !(y < Y1 - EventSize);
		}

		#endregion Public Methods
	}
}
