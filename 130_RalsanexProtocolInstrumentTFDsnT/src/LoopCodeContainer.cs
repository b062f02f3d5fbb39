/*
 * Holds one loop code definition: an id, a user-defined name, a type, and an up and a down
 * LoopCodeValue. Id, name and type are plain settable fields. The two code values are created once
 * in the constructor and exposed only through getters, so callers edit them in place, and the
 * ILoopCodeContainer versions return those same objects typed as ILoopCodeValue.
 */
using System;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    [System.SerializableAttribute()]
    public class LoopCodeContainer : ILoopCodeContainer
    {
        private LoopcodeId m_loopCodeId;
        private String m_userDefinedLoopcodeName;
        private LoopcodeType m_loopcodeType;
        private LoopCodeValue m_loopUpCodeValue;
        private LoopCodeValue m_loopDownCodeValue;


        /// <summary>
        /// The name starts as String.Empty rather than null, but its setter accepts null, so that
        /// default holds only until something assigns the name.
        /// </summary>
        public LoopCodeContainer()
        {
            m_userDefinedLoopcodeName = String.Empty;
            m_loopUpCodeValue = new LoopCodeValue();
            m_loopDownCodeValue = new LoopCodeValue();
        }

        public LoopcodeId LoopCodeId
        {
            get { return m_loopCodeId; }
            set { m_loopCodeId = value; }
        }

        public String UserDefinedLoopcodeName
        {
            get { return m_userDefinedLoopcodeName; }
            set { m_userDefinedLoopcodeName = value; }
        }

        public LoopcodeType LoopcodeType
        {
            get { return m_loopcodeType; }
            set { m_loopcodeType = value; }
        }

        /// <summary>
        /// With no setter, the up and down values stay the objects made in the constructor for the
        /// life of the container.
        /// </summary>
        public LoopCodeValue LoopUpCodeValue
        {
            get { return m_loopUpCodeValue; }
        }

        public LoopCodeValue LoopDownCodeValue
        {
            get { return m_loopDownCodeValue; }
        }

        #region ILoopCodeContainer Members

        ILoopCodeValue ILoopCodeContainer.LoopUpCodeValue
        {
            get { return m_loopUpCodeValue; }
        }

        ILoopCodeValue ILoopCodeContainer.LoopDownCodeValue
        {
            get { return m_loopDownCodeValue; }
        }

        #endregion
    }
}
