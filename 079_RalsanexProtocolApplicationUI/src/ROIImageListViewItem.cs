/*
 * Adapts a ROIImage control to IRoiImageListViewItem. Enabled, Visible, selection and Count
 * forward to the wrapped control, and SelectionChanged subscribes directly to its
 * SelectionChangeCommitted event. SetRegionsOfInterest builds a map from region names to
 * ROIImageItem objects, which SetEntryList then uses to fill the control, so it has to run first.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	class ROIImageListViewItem : IRoiImageListViewItem
    {
        private readonly ROIImage m_roiImage;

		/// <summary>
		/// Null until SetRegionsOfInterest is called; each call replaces the whole map.
		/// </summary>
		private Dictionary<String, ROIImageItem> m_regions;

        public ROIImageListViewItem(ROIImage roiImage)
        {
            Guard.ThrowIfParamNull(roiImage, "roiImage");
            m_roiImage = roiImage;
        }
        
        #region IRoiImageListViewItem Members

        public bool Enabled
        {
            get { return m_roiImage.Enabled; }
            set { m_roiImage.Enabled = value; }
        }

        public bool Visible
        {
            get { return m_roiImage.Visible; }
            set { m_roiImage.Visible = value; }
        }

        /// <summary>
        /// Clears the control's items, then adds one mapped item per entry, skipping "--" and empty
        /// strings. A name missing from the map makes the Dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public void SetEntryList(IList<String> entryList)
        {
            m_roiImage.Items.Clear();
			foreach (string item in entryList)
			{
				if (item == "--" || item == string.Empty) continue;

				ROIImageItem image = m_regions[item];

				m_roiImage.Items.Add(image);
			}
		}

        public int SelectedEntryIndex
        {
            get { return m_roiImage.SelectedIndex; }
            set { m_roiImage.SelectedIndex = value; }
        }

        public String SelectedEntryText
        {
            get 
            {
                // An index of -1 means nothing is selected, and empty text is returned.
                if (m_roiImage.SelectedIndex != -1)
                {
                    return m_roiImage.Items[m_roiImage.SelectedIndex].Text;
                }
                return String.Empty;
            }
            // Empty text clears the selection. Otherwise the first item whose Text matches is
            // selected, and when nothing matches the current selection stays as it was.
            set
            {
                if (value == String.Empty)
                {
                    m_roiImage.SelectedIndex = -1;
                }
                else
                {
                    for (int i = 0; i < m_roiImage.Items.Count; i++)
                    {
                        if (m_roiImage.Items[i].Text == value)
                        {
                            m_roiImage.SelectedIndex = i;
                            return;
                        }
                    }
                }
            }
        }

        public event EventHandler SelectionChanged
        {
            add
            {
                m_roiImage.SelectionChangeCommitted += value;
            }
            remove
            {
                m_roiImage.SelectionChangeCommitted -= value;
            }
        }
		
		public void SetRegionsOfInterest(Dictionary<String, RegionOfInterest> regions)
		{
			m_regions = new Dictionary<String, ROIImageItem>();

			foreach (KeyValuePair<String, RegionOfInterest> item in regions)
			{
				String region = item.Key;
				ROIImageItem dummyROIImageItem = new ROIImageItem(item.Value);
				m_regions.Add(region, dummyROIImageItem);
			}
		}
		
		/// <summary>
		/// Only stored here; it is never passed to the wrapped control.
		/// </summary>
		public virtual bool ReadOnly { get; set; }

		public int Count
		{
			get
			{
				return m_roiImage.Items.Count;
			}
		}
        #endregion
    }
}
