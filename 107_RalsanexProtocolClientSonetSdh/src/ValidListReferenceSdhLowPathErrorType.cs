namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    using Ralsanex.Protocol.Client.SonetSdh.Properties;

    /// <summary>
    /// <para>Clase para accesar los diferentes valores de SdhLowPathErrorType.</para>
    /// </summary>
    internal class ValidListReferenceSdhLowPathErrorType : ValidListReference<SdhLowPathErrorType>
    {
        /// <summary>
        /// <para>Constructor de la clase <see cref="ValidListReferenceSdhLowPathErrorType"/> para la asignación de SdhLowPathErrorType.</para>
        /// </summary>
        /// <param name="mode">Modo para asignar los valores de la lista.</param>
        public ValidListReferenceSdhLowPathErrorType(SonetSdhMode mode)
        {
            // Only Bip2 and Rei are offered as low-path errors; the mode changes the captions, not
            // which SdhLowPathErrorType values are valid.
            if (mode == SonetSdhMode.Sonet)
            {
                this.Add(SdhLowPathErrorType.Bip2, LanguageResources.SonetLopErrorBip2);
                this.Add(SdhLowPathErrorType.Rei, LanguageResources.SonetLopErrorRei);
            }
            else
            {
                // Must mirror the Sonet branch entry for entry, so both standards expose the same
                // two values in the same order.
                this.Add(SdhLowPathErrorType.Bip2, LanguageResources.SdhLopErrorBip2);
                this.Add(SdhLowPathErrorType.Rei, LanguageResources.SdhLopErrorRei);
            }
        }
    }
}
