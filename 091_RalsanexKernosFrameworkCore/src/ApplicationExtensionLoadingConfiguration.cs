/*
 * Holds the settings for loading application extensions: whether to load automatically, and which
 * sources to read from. It only stores the values; both source properties start out null and
 * nothing here checks them.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public class ApplicationExtensionLoadingConfiguration
    {
        #region Data Members

            /// <summary>
            /// Defaults to true, so a freshly created configuration asks for automatic loading.
            /// </summary>
            private bool m_autoLoad = true;

            private AutoApplicationExtensionLoadingSource m_autoApplicationExtensionLoadingSource;
            private IApplicationExtensionSource m_applicationExtensionSource;    

        #endregion // Data Members

        #region Public Properties

            public bool AutoLoad
            {
                get { return m_autoLoad; }
                set { m_autoLoad = value; }
            }

            public AutoApplicationExtensionLoadingSource AutoApplicationExtensionLoadingSource
            {
                get { return m_autoApplicationExtensionLoadingSource; }
                set { m_autoApplicationExtensionLoadingSource = value; }
            }
            public IApplicationExtensionSource ApplicationExtensionSource
            {
                get { return m_applicationExtensionSource; }
                set { m_applicationExtensionSource = value; }
            }

        #endregion // Public Properties
    }
}
