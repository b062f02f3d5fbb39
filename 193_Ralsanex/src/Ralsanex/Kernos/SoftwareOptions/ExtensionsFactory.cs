namespace Ralsanex.Kernos.SoftwareOptions
{
    /// <summary>
    /// The factory class to create the option extensions implementation.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The option extensions are tied to the computer on which they operate. 
    /// This class creates an instance that performs local operations.
    /// </para>
    /// </remarks>
    public static partial class ExtensionsFactory
    {
        /// <summary>
        /// Gets the option manager.
        /// </summary>
        /// <returns>
        /// The <see cref="Ralsanex.Kernos.SoftwareOptions.IOptionExtensions"/> object that the factory creates.
        /// </returns>
        public static IOptionExtensions GetExtensions()
        {
            // The body of InternalGetExtensions lives in another part of this partial class; this
            // public method only forwards to it and adds nothing.
            return ExtensionsFactory.InternalGetExtensions();
        }
    }
}
