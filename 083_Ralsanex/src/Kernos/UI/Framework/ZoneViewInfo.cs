namespace Ralsanex.Kernos.UI.Framework
{
    using Ralsanex.Kernos.UI.Framework;
    using System;

    /// <seealso cref= IViewInfo</seealso> 
    public class ZoneViewInfo : ViewInfo
    {
        /// <summary>
        /// This property returns the zone of the view.
        /// </summary>
        private readonly string m_zone;

        /// <summary>
        /// Constructor of ZoneViewInfo
        /// </summary>
        /// <param name="zone">The zone of the view</param>
        public ZoneViewInfo(string zone) : this(string.Empty, string.Empty, zone)
        {
        }

        /// <summary>
        /// Constructor of ZoneInfo
        /// </summary>
        /// <param name="title">The view title</param>
        /// <param name="description">The view description</param>
        /// <param name="zone">The zone of the view</param>
        public ZoneViewInfo(string title, string description, string zone) : base(title, description)
        {
            // The zone is checked directly, without the base constructor's null-to-empty
            // replacement for the title and description. A null or empty zone is rejected, so
            // every instance holds a non-empty zone.
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfParamNull(zone, "zone");
            // This only rejects an exact empty string. A zone that is only whitespace is accepted.
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfTrue(zone.Equals(string.Empty), new ArgumentException("Invalid zone name. Cannot be null or empty!", "zone"));
            // The zone is readonly and set only here, so it cannot change after construction.
            m_zone = zone;
        }

        /// <summary>
        /// This property returns the zone of the view. For example Zone1.Zone2.Zone3
        /// </summary>
        public string Zone
        {
            get
            {
                return m_zone;
            }
        }
        /// <summary>Copies itself to destination</summary>
        public override void CopyTo(out IViewInfo destination)
        {
            // The Zone is passed to the new instance, which runs the constructor checks again.
            // Since this instance's zone is already non-empty, the copy always passes them.
            destination = new ZoneViewInfo(this.Title, this.Description, this.Zone);
        }
    }
}
