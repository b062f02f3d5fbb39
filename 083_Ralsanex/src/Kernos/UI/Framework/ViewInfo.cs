namespace Ralsanex.Kernos.UI.Framework
{
    using Ralsanex.Kernos.Framework.Core;

    /// <seealso cref= IViewInfo</seealso> 
    public class ViewInfo : IViewInfo
    {
        /// <summary>
        /// This field hold a view description
        /// </summary>
        private string m_description;
        /// <summary>
        /// This field hold a view title
        /// </summary>
        private string m_title;
        /// <summary>
        /// Constructor of the ViewInfo class
        /// </summary>
        public ViewInfo()
        {
            m_description = string.Empty;
            m_title = string.Empty;
        }
        /// <summary>
        /// Constructor of ViewInfo
        /// </summary>
        /// <param name="title">The view title</param>
        /// <param name="description">The view description</param>
        public ViewInfo(string title, string description)
        {
            // A null title or description becomes an empty string, so a newly built instance never
            // holds null. The property setters below do not repeat this check.
            m_title = title == null ? string.Empty : title;
            m_description = description == null ? string.Empty : description;
        }
        /// <summary>
        /// Property that gets and sets the description of the view 
        /// </summary>
        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                // No null check is made here, so null can be stored after construction.
                m_description = value;
            }
        }
        /// <summary>
        /// Property that gets and sets the title of the view 
        /// </summary>
        public string Title
        {
            get
            {
                return m_title;
            }
            set
            {
                m_title = value;
            }
        }
        /// <summary>Copies itself to destination</summary>
        public virtual void CopyTo(out IViewInfo destination)
        {
            // This always creates a new ViewInfo, so changes to the copy do not touch this
            // instance. Subclasses override it to keep their own data.
            destination = new ViewInfo(this.Title, this.Description);
        }
        /// <summary>Converts view info returning it. Information is copies from the source</summary>
        public static TViewInfo ConvertTo<TViewInfo>(IViewInfo source) where TViewInfo : IViewInfo, new()
        {
            // A null source is rejected before the target is built.
            Guard.ThrowIfParamNull(source, "source");
            // The new() constraint means the target type needs a public parameterless constructor.
            // ZoneViewInfo has none, so it cannot be a target. Only Description and Title are
            // copied, and any extra data on the source is dropped.
            TViewInfo iViewInfo = new TViewInfo();
            iViewInfo.Description = source.Description;
            iViewInfo.Title = source.Title;
            return iViewInfo;
        }
    }
}
