using System;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Provide information regarding the translator.
    /// </summary>
    internal class TranslatorDescriptor
    {
        /// <summary>
        /// The class name is kept from construction and never changes; the translator is filled in
        /// separately, so it can be null until something assigns it.
        /// </summary>
        private readonly String m_fullClassName;
        private Translator m_translator;

        /// <summary>
        /// Initializes a new instance of the <see cref="TranslatorDescriptor"/> class.
        /// </summary>
        /// <param name="fullClassName">Name of the class.</param>
        public TranslatorDescriptor(String fullClassName)
        {
            m_fullClassName = fullClassName;
        }

        /// <summary>
        /// Gets or sets the translator.
        /// </summary>
        /// <value>The translator.</value>
        public Translator Translator
        {
            get { return m_translator; }
            // No check is made here, so a null assignment clears the translator again.
            set { m_translator = value; }
        }

        /// <summary>
        /// Gets the full name of the class.
        /// </summary>
        /// <value>The full name of the class.</value>
        public String FullClassName
        {
            get { return m_fullClassName; }
        }
    }
}
