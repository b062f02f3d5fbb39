/*
 * An immutable description of one frame section: its button text, state, summary and detailed view
 * IDs, and back color. Equality and hashing look only at the button text and the two view IDs. Two
 * descriptors that differ only in state or color therefore compare equal and hash alike.
 */
namespace Ralsanex.Protocol.Application.UI
{
    using System;
    using System.Drawing;
    using Ralsanex.Kernos.UI.Framework;

    /// <summary>
    /// A descriptor type that identifies the information needed to render a "Frame Section".
    /// Frame sections are frame elements displayed in the CDF LEFT column.
    /// </summary>
    public class FrameSectionDescriptor
    {
        #region Fields
        /// <summary>
        /// Set once in the constructor; this field and the view IDs are the ones equality and
        /// hashing compare.
        /// </summary>
        private readonly string m_buttonText;
        /// <summary>
        /// Exposed through State but left out of Equals and GetHashCode.
        /// </summary>
        private readonly FrameSectionState m_state;
        private readonly ViewID m_summaryViewID;
        private readonly ViewID m_detailedViewID;
        /// <summary>
        /// Defaults to SystemColors.Control when the four-argument constructor is used; ignored by
        /// equality.
        /// </summary>
        private readonly Color m_backColor;
        #endregion
        #region Construction
        /// <summary>
        /// FrameSectionDescriptor
        /// </summary>
        /// <param name="buttonText">buttonText</param>
        /// <param name="state">state</param>
        /// <param name="summaryViewId">summaryViewId</param>
        /// <param name="detailedViewId">detailedViewId</param>
        public FrameSectionDescriptor(
            string buttonText,
            FrameSectionState state,
            ViewID summaryViewId,
            ViewID detailedViewId
            ) : this(buttonText, state, summaryViewId, detailedViewId, SystemColors.Control)
        {
        }
        /// <summary>
        /// FrameSectionDescriptor
        /// </summary>
        /// <param name="buttonText">buttonText</param>
        /// <param name="state">state</param>
        /// <param name="summaryViewId">summaryViewId</param>
        /// <param name="detailedViewId">detailedViewId</param>
        public FrameSectionDescriptor(
            string buttonText,
            FrameSectionState state,
            ViewID summaryViewId,
            ViewID detailedViewId,
            Color backColor
            )
        {
            // Stores the arguments as given, with no null checks; a null text or view ID is
            // allowed and handled by Equals and GetHashCode.
            m_buttonText = buttonText;
            m_state = state;
            m_summaryViewID = summaryViewId;
            m_detailedViewID = detailedViewId;
            m_backColor = backColor;
        }
        #endregion
        #region Data
        /// <summary>
        /// ButtonText
        /// </summary>
        public string ButtonText
        {
            get { return m_buttonText; }
        }
        /// <summary>
        /// State
        /// </summary>
        public FrameSectionState State
        {
            get { return m_state; }
        }
        /// <summary>
        /// SummaryViewId
        /// </summary>
        public ViewID SummaryViewId
        {
            get { return m_summaryViewID; }
        }
        /// <summary>
        /// DetailedViewId
        /// </summary>
        public ViewID DetailedViewId
        {
            get { return m_detailedViewID; }
        }
        /// <summary>
        /// BackColor
        /// </summary>
        public Color BackColor
        {
            get { return m_backColor; }
        }
        #endregion
        #region Equality
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="other">other</param>
        /// <returns>Boolean</returns>
        public bool Equals(FrameSectionDescriptor other)
        {
            if (ReferenceEquals(null, other))
            {
                // A null argument is never equal, even though this instance's own fields may be
                // null.
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // The static object.Equals treats two nulls as equal and otherwise calls the instance
            // Equals of the first argument.
            return Equals(other.m_buttonText, m_buttonText)
                && Equals(other.m_summaryViewID, m_summaryViewID)
                && Equals(other.m_detailedViewID, m_detailedViewID);
        }
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">obj</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj) 
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The type must match exactly, so an instance of a subclass is never equal to a
            // FrameSectionDescriptor through this overload.
            if (obj.GetType() != typeof(FrameSectionDescriptor))
            {
                return false;
            }
            return Equals((FrameSectionDescriptor)obj);
        }
        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>Int32</returns>
        public override int GetHashCode()
        {
            // A null field contributes 0. For example, if all three fields are null, the result is
            // 0.
            int result = (m_buttonText != null ? m_buttonText.GetHashCode() : 0);
            // Each step multiplies the result by 397 and XORs in the next hash, so swapping the
            // summary and detailed IDs usually changes the result. It uses the same three fields
            // as Equals, so equal descriptors always hash alike.
            result = (result * 397) ^ (m_summaryViewID != null ? m_summaryViewID.GetHashCode() : 0);
            result = (result * 397) ^ (m_detailedViewID != null ? m_detailedViewID.GetHashCode() : 0);
            return result;
        }
        #endregion
    }
}
