/*
 * Plain data holder of fourteen boolean flags and three bytes, each exposed as a get/set property
 * with no checks, so any combination of values can be stored. PrmContainerBinaryFormatter reads
 * and writes the flags in declaration order, G1 through R, then NmNl, FirstByte and SecondByte.
 * Being [Serializable], all seventeen fields also take part in runtime serialization.
 */
using System;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [Serializable]
    public class PrmContainer : IPrmContainer
    {
        /// <summary>
        /// The fourteen flags default to false and are independent; setting one never changes
        /// another.
        /// </summary>
        private bool m_g1;
        private bool m_g2;
        private bool m_g3;
        private bool m_g4;
        private bool m_g5;
        private bool m_g6;
        private bool m_se;
        private bool m_fe;
        private bool m_lv;
        private bool m_sl;
        private bool m_lb;
        private bool m_u1;
        private bool m_u2;
        private bool m_r;
        /// <summary>
        /// The three byte fields default to 0 and accept the full range from 0 to 255.
        /// </summary>
        private byte m_nmNl;
        private byte m_firstByte;
        private byte m_secondByte;
      
        /// <summary>
        /// Leaves every field at its default, false or 0, which is the state that the binary
        /// formatter's CreateObject passes to Deserialize.
        /// </summary>
        public PrmContainer()
        {
        }

        public bool G1
        {
            get { return m_g1; }
            set { m_g1 = value; }
        }

        public bool G2
        {
            get { return m_g2; }
            set { m_g2 = value; }
        }

        public bool G3
        {
            get { return m_g3; }
            set { m_g3 = value; }
        }

        public bool G4
        {
            get { return m_g4; }
            set { m_g4 = value; }
        }

        public bool G5
        {
            get { return m_g5; }
            set { m_g5 = value; }
        }

        public bool G6
        {
            get { return m_g6; }
            set { m_g6 = value; }
        }

        public bool Se
        {
            get { return m_se; }
            set { m_se = value; }
        }

        public bool Fe
        {
            get { return m_fe; }
            set { m_fe = value; }
        }

        public bool Lv
        {
            get { return m_lv; }
            set { m_lv = value; }
        }

        public bool Sl
        {
            get { return m_sl; }
            set { m_sl = value; }
        }

        public bool Lb
        {
            get { return m_lb; }
            set { m_lb = value; }
        }

        public bool U1
        {
            get { return m_u1; }
            set { m_u1 = value; }
        }

        public bool U2
        {
            get { return m_u2; }
            set { m_u2 = value; }
        }

        public bool R
        {
            get { return m_r; }
            set { m_r = value; }
        }

        public byte NmNl
        {
            get { return m_nmNl; }
            set { m_nmNl = value; }
        }

        public byte FirstByte
        {
            get { return m_firstByte; }
            set { m_firstByte = value; }
        }

        public byte SecondByte
        {
            get { return m_secondByte; }
            set { m_secondByte = value; }
        }
    }
}
