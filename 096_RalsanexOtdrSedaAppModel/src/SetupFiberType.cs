/*
 * Pairs a SetupFibers value with a selected index and supports cloning and serialization. The
 * protected constructor and GetObjectData must use the same keys, setupFibers and selecedIndex,
 * for a round trip.
 */
using System;
using Ralsanex.Kernos;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class SetupFiberType : ICloneable, ISerializableInfo
    {
        private SetupFibers setupFibers;
        private int selecedIndex;

        public SetupFiberType() { }

        protected SetupFiberType(ISerializationInfo info, StreamingContext context)
        {
            setupFibers = (SetupFibers)info.GetValue("setupFibers", typeof(SetupFibers));
            selecedIndex = info.GetInt32("selecedIndex");
        }
        
        public SetupFibers SetupFibers
        {
            get
            {
                // Created on first read, so callers never get null; the serialized field can still
                // be null if this getter was never used.
                if (setupFibers == null)
                {
                    setupFibers = new SetupFibers();
                }   

                return setupFibers;

            }
            set 
            {
                setupFibers = value;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return selecedIndex;
            }
            set
            {
                selecedIndex = value;
            }
        }

        public object Clone()
        {
            SetupFiberType cloneObject = (SetupFiberType) this.MemberwiseClone();
            // Goes through the getter, so the clone always gets its own SetupFibers copy, even
            // when the original had none yet.
            cloneObject.setupFibers = (SetupFibers)this.SetupFibers.Clone();

            return cloneObject;
        }

        #region ISerializableInfo Members

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("setupFibers", setupFibers);
            info.AddValue("selecedIndex", selecedIndex);
        }

        #endregion
    }
}
