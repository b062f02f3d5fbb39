/*
 * Rectangle with caption text, fixed once constructed because both setters are private.
 */
using System.Drawing;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public class RegionOfInterest
	{
		public Rectangle Bounds { get; private set; }

		public string Text { get; private set; }

		/// <summary>
		/// Without text, Text becomes the empty string rather than null.
		/// </summary>
		public RegionOfInterest(Rectangle bounds)
			: this(bounds, string.Empty)
		{

		}

		public RegionOfInterest(Rectangle bounds, string text)
		{
			Bounds = bounds;
			Text = text;
		}
	}
}
