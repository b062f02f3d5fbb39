/*
 * Holds five Int32 marker positions for one key event. KeyEventsBlock reads and writes them in
 * order 1 to 5, and only when Version is at least 200.
 */
using System;

namespace Ralsanex.Otdr.Bellcore
{
	public class MarkerLocations
	{
		public MarkerLocations()
		{
		}
		
		/// <summary>
		/// Each location defaults to 0, and blocks older than version 200 leave it there because
		/// Read skips them.
		/// </summary>
		Int32 markerLocation1;
		public Int32 MarkerLocation1
		{
			get { return markerLocation1; }
			set { markerLocation1 = value; }
		}

		Int32 markerLocation2;
		public Int32 MarkerLocation2
		{
			get { return markerLocation2; }
			set { markerLocation2 = value; }
		}

		Int32 markerLocation3;
		public Int32 MarkerLocation3
		{
			get { return markerLocation3; }
			set { markerLocation3 = value; }
		}

		Int32 markerLocation4;
		public Int32 MarkerLocation4
		{
			get { return markerLocation4; }
			set { markerLocation4 = value; }
		}

		Int32 markerLocation5;
		public Int32 MarkerLocation5
		{
			get { return markerLocation5; }
			set { markerLocation5 = value; }
		}
	}
}
