using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Convert = System.Convert;
using Ralsanex.Olm.Properties;

namespace Ralsanex.Olm.LinkReports
{
    /// <summary>
    /// LastMilePonFaultLinkReport handles the LastMilePonFault
    /// with indications for either good or bad connection to the splitter.
    /// </summary>
    [Serializable]
    public class LastMilePonFaultLinkReport : LinkReport
    {
        #region EnumConnectionStatus

        /// <summary>
        /// Defines the connection status possibilities with the Last Mile PON
        /// </summary>
        public enum ConnectionStatus
        {
            /// <summary>
            /// No connection information available
            /// </summary>
            Unknown = 0,

            /// <summary>
            /// A light reflectance indicates a bad or loose connection to the splitter
            /// </summary>
            LowReflectivity = 1,

            /// <summary>
            /// Could be bends in our system or a bad connection on our end
            /// </summary>
            HighReflectivity = 2,
            // Names the OLM analysis (208) reads and sets.
            Preconnector = 100, ProbableFibrePhysicalFault = 101,
        }

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Stored as a short so it serializes as Int16. It is meant to hold a ConnectionStatus
        /// value, but the short constructor, the Data setter and deserialization accept any number
        /// without checking.
        /// </summary>
        private short connectionStatus;

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LastMilePonFaultLinkReport"/> class.
        /// </summary>
        public LastMilePonFaultLinkReport()
        {
            // 0 is ConnectionStatus.Unknown, which selects the generic description.
            connectionStatus = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LastMilePonFaultLinkReport"/> class.
        /// </summary>
        public LastMilePonFaultLinkReport(ConnectionStatus status)
        {
            // The cast keeps the enum's numeric value: Low becomes 1 and High becomes 2.
            connectionStatus = (short) status;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LastMilePonFaultLinkReport"/> class.
        /// </summary>
        public LastMilePonFaultLinkReport(short status)
        {
            // No range check. A value outside 0..2 falls through to the generic description.
            connectionStatus = status;
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor. The base fields are restored first.
        /// </summary>
        [CLSCompliant(false)]
        protected LastMilePonFaultLinkReport(ISerializationInfo info, StreamingContext context) : base(info, context)
        {
            // If "connectionStatus" is absent, SerializationException is swallowed and the status
            // stays 0 (Unknown).
            try { connectionStatus = info.GetInt16("connectionStatus"); }
            catch (SerializationException) { }
        }

        /// <summary>
        /// The key must match the one read in the deserialization constructor and in Data. Int16 is
        /// written because the field is a short.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Base state is written before this class's field.
            base.GetObjectData(info, context);
            info.AddValue("connectionStatus", connectionStatus);
        }
        #endregion

        #region LinkReport Members

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public override string Title
        {
            get { return String.Format(CultureInfo.CurrentCulture, Resources.LastMilePonFaultLinkReportTitle); }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                // HighReflectivity picks the possible-fiber-break text and LowReflectivity picks
                // the splitter-not-connected text. Unknown and any unrecognized number get the
                // generic description.
                return (ConnectionStatus.HighReflectivity == (ConnectionStatus) connectionStatus)
                           ? String.Format(CultureInfo.CurrentCulture, Resources.LastMilePonFaultLinkReportDescriptionPossibleFiberBreak)
                           : (ConnectionStatus.LowReflectivity == (ConnectionStatus) connectionStatus)
                                 ? String.Format(CultureInfo.CurrentCulture,
                                                 Resources.LastMilePonFaultLinkReportDescriptionSplitterNotConnected)
                                 : String.Format(CultureInfo.CurrentCulture, Resources.LastMilePonFaultLinkReportDescription);
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public override LinkReportType Type
        {
            // Error severity for every status value.
            get { return LinkReportType.Error; }
        }

        /// <summary>
        /// Parameterized constructor data for this report.
        /// </summary>
        /// <remarks>
        /// This data can be used to create an instance of this report type using the Kernos.ObjectCreate.CreateObjectInstance method.
        /// </remarks>
        [XmlIgnore]
        public override LinkReportData Data
        {
            get
            {
                // Stores the raw short under "connectionStatus".
                LinkReportData data = new LinkReportData { {"connectionStatus", connectionStatus} };
                return data;
            }
            set
            {
                object o;
                // A null value or a missing key leaves the status unchanged.
                if (null != value)
                {
                    // Convert.ToInt16 throws OverflowException for a number outside the short
                    // range, and FormatException for an unparsable string.
                    if (value.TryGetValue("connectionStatus", out o))
                        connectionStatus = Convert.ToInt16(o, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Returns all the possible instance variations of this object.
        /// Intended to be overridden by LinkReportVariation types, that
        /// need to return various variation instance objects.
        /// </summary>
        /// <returns></returns>
        public override List<LinkReport> GetAllPossibleInstanceVariations()
        {
            // The base list comes first. The two status-specific instances are then appended so
            // every description text can be produced.
            List<LinkReport> newList = base.GetAllPossibleInstanceVariations();

            // Low and High are added here; Unknown is not added by this method.
            newList.Add(new LastMilePonFaultLinkReport(ConnectionStatus.LowReflectivity));
            newList.Add(new LastMilePonFaultLinkReport(ConnectionStatus.HighReflectivity));

            return newList;
        }
        #endregion        
    }
}
