/*
 * Plain data holder for one loop code value: three strings and two unsigned 16-bit numbers. Both
 * formatters handle its fields in the order BinaryString, CodeMin, CodeMax, Value, Size. Being
 * [Serializable], all five fields also take part in runtime serialization.
 */
using System;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [Serializable]
    public class LoopCodeValue : ILoopCodeValue
    {
        private string m_binaryString;
        private string m_codeMin;
        private string m_codeMax;
        private ushort m_value;
        private ushort m_size;

        /// <summary>
        /// Strings start empty, not null, so a freshly created value gives the string formatters a
        /// real string. Value and Size start at 0.
        /// </summary>
        public LoopCodeValue()
        {
            m_binaryString = string.Empty;
            m_codeMin = string.Empty;
            m_codeMax = string.Empty;
        }

        public string BinaryString
        {
            get { return m_binaryString; }
            set { m_binaryString = value; }
        }

        public string CodeMin
        {
            get { return m_codeMin; }
            set { m_codeMin = value; }
        }

        public string CodeMax
        {
            get { return m_codeMax; }
            set { m_codeMax = value; }
        }

        public ushort Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public ushort Size
        {
            get { return m_size; }
            set { m_size = value; }
        }
    }
}
