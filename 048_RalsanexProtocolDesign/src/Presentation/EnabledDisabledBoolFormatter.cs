using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// A <see cref="BoolFormatter"/> that will convert "Enabled" / "Disabled" localized strings into bool values.
    /// </summary>
    public class EnabledDisabledBoolFormatter : BoolFormatter
    {
        private IGlobalizationServices m_globalizationServices;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnabledDisabledBoolFormatter"/> class.
        /// </summary>
        /// <param name="globalizationServices">The globalization services.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="globalizationServices"/> is <c>null</c>.</exception>
        public EnabledDisabledBoolFormatter( IGlobalizationServices globalizationServices )
        {
            // Checked first because the localized labels are read from this service right below.
            Guard.ThrowIfParamNull(globalizationServices, "globalizationServices" );

            m_globalizationServices = globalizationServices;
            // The labels are read once here, so a later language change does not update an
            // existing formatter.
            FalseString =
                m_globalizationServices.GetString( LanguageDesign.ID, "Design.Presentation.Disabled" );
            TrueString =
                m_globalizationServices.GetString( LanguageDesign.ID, "Design.Presentation.Enabled" );
        }
    }
}
