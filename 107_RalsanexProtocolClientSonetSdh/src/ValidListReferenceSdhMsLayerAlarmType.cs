namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    using Ralsanex.Protocol.Client.SonetSdh.Properties;

    /// <summary>
    /// <para>Clase para accesar los diferentes valores de SdhMsLayerAlarmType.</para>
    /// </summary>
    internal class ValidListReferenceSdhMsLayerAlarmType : ValidListReference<SdhMsLayerAlarmType>
    {
        /// <summary>
        /// <para>Constructor de la clase <see cref="ValidListReferenceSdhMsLayerAlarmType"/> para la asignación de SdhMsLayerAlarmType.</para>
        /// </summary>
        /// <param name="mode">Modo para asignar los valores de la lista.</param>
        public ValidListReferenceSdhMsLayerAlarmType(SonetSdhMode mode)
        {
            // The SdhMs type serves Sonet too: in Sonet mode the same Ais and Rdi values are shown
            // with line-alarm wording.
            if (mode == SonetSdhMode.Sonet)
            {
                this.Add(SdhMsLayerAlarmType.Ais, LanguageResources.SonetLineAlarmAis);
                this.Add(SdhMsLayerAlarmType.Rdi, LanguageResources.SonetLineAlarmRdi);
            }
            else
            {
                // Non-Sonet modes get the multiplex-section wording; the two values and their
                // order match the Sonet branch.
                this.Add(SdhMsLayerAlarmType.Ais, LanguageResources.SdhMsAlarmAis);
                this.Add(SdhMsLayerAlarmType.Rdi, LanguageResources.SdhMsAlarmRdi);
            }
        }
    }
}
