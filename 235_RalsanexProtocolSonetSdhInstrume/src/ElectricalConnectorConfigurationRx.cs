using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Represents the electrical connector receive config.
    /// </summary>
    public class ElectricalConnectorConfigurationRx : BaseConfiguration, IElectricalConnectorConfigurationRx
    {
        #region Private Variables

        /// <summary>
        /// Typed reference so termination and line coding can be reached without a cast.
        /// </summary>
        private readonly IElectricalConnectorConfigurationRx comObject;

        #endregion

        #region Constructors

        /// <summary>
        /// An internal constructor to allow internal type construction.
        /// </summary>
        /// <param name="comObject">The com object to wrap.</param>
        internal ElectricalConnectorConfigurationRx(IElectricalConnectorConfigurationRx comObject) :
            base(comObject)
        {
            this.comObject = comObject;
        }

        #endregion Constructors

        #region Private/Protected Methods

        /// <summary>
        /// Called when an object on the server has been changed and notification has been sent to the client.
        /// </summary>
        /// <param name="updatedObjectXml">The updated object as an XML string.</param>
        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            // These args are defined outside this file; nothing from the XML is passed on, so a
            // handler must reread state through the wrapper.
            ElectricalConnectorConfigurationRxEventArgs e = new ElectricalConnectorConfigurationRxEventArgs();
            OnBaseNotifyUpdate(e);
        }

        #endregion

        #region IElectricalConnectorConfigurationRx Members

        /// <summary>
        /// Returns a list of com termination mode objects which represent the available terminations.
        /// </summary>
        /// <returns>A com termination mode list.</returns>
        public ComTerminationModeList GetAvailableTerminationModes()
        {
            // Unlike the list methods in the other wrappers, this one is not marked
            // Recordable(false).
            return new TerminationModeList(comObject.GetAvailableTerminationModes());
        }

        /// <summary>
        /// Passes straight through to the instrument; nothing is cached.
        /// </summary>
        public ETerminationMode TerminationMode
        {
            get { return comObject.TerminationMode; }
            set { comObject.TerminationMode = value; }
        }

        public ELineCoding LineCoding
        {
            get { return comObject.LineCoding; }
            set { comObject.LineCoding = value; }
        }

        /// <summary>
        /// Returns a list of com line coding objects which represent the available line codings.
        /// </summary>
        /// <returns>A com line coding list.</returns>
        public ComLineCodingList GetAvailableLineCodings()
        {
            // A new wrapper list is built on each call.
            return new LineCodingList(comObject.GetAvailableLineCodings());
        }

        #endregion

        #region IBaseCommand Members

        #endregion
    }
}
