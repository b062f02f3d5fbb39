/*
 * Serializable holder for a baseline's version number, SPON and GUID, with constructors that take
 * none, the first one, the first two or all three of these values.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;

namespace UpdateManager.Definitions
{
    [Serializable]
    public class BaseLineInformation : IBaseLineInformation
    {
        /// <summary>
        /// The m_toolBox fields back the BaseLine properties one to one.
        /// </summary>
        private Int32 m_toolBoxVersion;
        private String m_toolBoxSPON;
        private String m_toolBoxGUID;

        /// <summary>
        /// Only this constructor sets both strings to empty; the others leave any string they are
        /// not given null, and every constructor leaves the version at 0 unless it is passed.
        /// </summary>
        public BaseLineInformation()
        {
            this.m_toolBoxSPON = String.Empty;
            this.m_toolBoxGUID = String.Empty;
        }

        public BaseLineInformation(Int32 baselineVersion)
        {
            this.BaseLineVersion = baselineVersion;
        }

        public BaseLineInformation(Int32 baselineVersion, String baselineSPON)
        {
            this.BaseLineVersion = baselineVersion;
            this.BaseLineSPON = baselineSPON;
        }

        public BaseLineInformation(Int32 baselineVersion, String baselineSPON, String baselineGUID)
        {
            this.BaseLineVersion = baselineVersion;
            this.BaseLineSPON = baselineSPON;
            this.BaseLineGUID = baselineGUID;
        }

        public Int32 BaseLineVersion
        {
            get { return m_toolBoxVersion; }
            set { m_toolBoxVersion = value; }
        }

        public String BaseLineSPON
        {
            get { return m_toolBoxSPON; }
            set { m_toolBoxSPON = value; }
        }

        public String BaseLineGUID
        {
            get { return m_toolBoxGUID; }
            set { m_toolBoxGUID = value; }
        }
    }
}
