/*
 * Holds a read-only copy of a test tree node's data path and direction, taken from an
 * ITestTreeNodeDataPath when constructed.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestManager.Instrument
{
	public class TestTreeNodeDataPath : ICloneable, ComTestTreeNodeDataPath, ITestTreeNodeDataPath
	{
		private string dataPath;
		private ETestTreeNodeDirection direction;

		public TestTreeNodeDataPath(ITestTreeNodeDataPath objectToCopy)
			: this(objectToCopy, true)
		{
		}

		public TestTreeNodeDataPath(ITestTreeNodeDataPath objectToCopy,bool releaseComObject)
		{
			dataPath = objectToCopy.DataPath;
			direction = objectToCopy.Direction;

			// Only the one-argument constructor releases the source. Clone passes false so it does
			// not release this managed instance.
			if(releaseComObject)
				while(Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy) != 0);
		}

		public object Clone()
		{
			return new TestTreeNodeDataPath(this, false);
		}


		public string DataPath
		{
			get
			{
				return dataPath;
			}
		}

		public ETestTreeNodeDirection Direction
		{
			get
			{
				return direction;
			}
		}
	}
}
