/*
 * Extends the name/value pair of CustomID with settings for automatic incrementing: whether it is
 * on, plus start, step and stop values. It inherits Clone, whose MemberwiseClone keeps the runtime
 * type, so cloning yields a CustomIDConfiguration with all four settings copied.
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Umm;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CustomIDConfiguration : CustomID
    {
        private bool autoIncrement;
        private int incrementStart;
        private int incrementStep;
        private int incrementStop;

        [DataMember(IsRequired = false)]
        public bool AutoIncrement
        {
            get { return autoIncrement; }
            set { autoIncrement = value; }
        }

        [DataMember(IsRequired = false)]
        public int IncrementStart
        {
            get { return incrementStart; }
            set { incrementStart = value; }
        }

        [DataMember(IsRequired = false)]
        public int IncrementStep
        {
            get { return incrementStep; }
            set { incrementStep = value; }
        }

        [DataMember(IsRequired = false)]
        public int IncrementStop
        {
            get { return incrementStop; }
            set { incrementStop = value; }
        }

        public CustomIDConfiguration()
        {
        }

        protected override void CloneReferenceMembers()
        {
            // Adds nothing; the four settings are value types and are already copied by
            // MemberwiseClone.
            base.CloneReferenceMembers();
        }
    }
}
