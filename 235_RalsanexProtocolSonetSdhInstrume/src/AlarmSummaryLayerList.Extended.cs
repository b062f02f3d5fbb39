/*
 * Holds a fixed array of AlarmSummaryLayer wrappers built from a COM layer list, which is released
 * after the copy. Indexing here is zero-based, while the COM source list is read from 1 to Count.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 {
    [Serializable]
    [Recordable(false)]
    public class AlarmSummaryLayerList : ICloneable, ComAlarmSummaryLayerList {
		readonly AlarmSummaryLayer[] data;

		/// <summary>
		/// Used only by Clone, to get an empty array of the right length.
		/// </summary>
		AlarmSummaryLayerList(int count) {
			data = new AlarmSummaryLayer[count];	
		}
		
		public AlarmSummaryLayerList(IAlarmSummaryLayerList listToCopy) {
			data = new AlarmSummaryLayer[listToCopy.Count];
			for (int index = 1; index <= listToCopy.Count; ++index) {
				data[index-1] = new AlarmSummaryLayer((IAlarmSummaryLayer)listToCopy[index]);
			}
			while(System.Runtime.InteropServices.Marshal.ReleaseComObject(listToCopy) != 0) ;
		}

        #region IAlarmSummaryLayerList
		/// <summary>
		/// Items that implement ICloneable are cloned. Any other item is shared by reference
		/// between the original and the copy.
		/// </summary>
		public object Clone() {
			AlarmSummaryLayerList clone = new AlarmSummaryLayerList(data.Length);
			for (int i = 0; i < data.Length; ++i) {
			    ICloneable cloneable = data[i] as ICloneable;
			    if (cloneable != null) {
					clone.data[i] = (AlarmSummaryLayer)cloneable.Clone();
			    }
				else {
					clone.data[i] = data[i];
				}
			}	
			return clone;
		}

		public int Count {
			get { return data.Length; }
		}
        /// <summary>
        /// Explicit interface indexer, also zero-based, that returns the same element typed as
        /// object.
        /// </summary>
        object IAlarmSummaryLayerList.this[int index] {
			get { return data[index]; }
        }
        public AlarmSummaryLayer this[int index] {
			get { return data[index]; }
        }
        public IEnumerator GetEnumerator() {
			return data.GetEnumerator();
        }
        #endregion
    }
}
