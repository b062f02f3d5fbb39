/*
 * Exposes GFP channel overhead fields of a COM object as int properties that read and write
 * straight through to it, with no local state beyond the COM reference.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public class GfpChannelOhInjection : BaseObject, IGfpChannelOhInjection
    {
        readonly IGfpChannelOhInjection comObject;

        internal GfpChannelOhInjection(IGfpChannelOhInjection comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        protected override void OnNotifyUpdate(string updatedObjectXml)
        {
            var eventArgs = new GfpChannelOhInjectionEventArgs(
            );

            OnBaseNotifyUpdate(eventArgs);
        }


        /// <summary>
        /// Values are forwarded as int, without masking to any field width on this side.
        /// </summary>
        public int Pfi
        {
            get { return comObject.Pfi; }
            set { comObject.Pfi = value; }
        }

        /// <summary>
        /// Delegates to the COM object. After the call, property reads return whatever the COM
        /// object then reports, since nothing is cached here.
        /// </summary>
        public void RestoreToConfiguredOh()
        {
            comObject.RestoreToConfiguredOh();
        }

        public int Spare
        {
            get { return comObject.Spare; }
            set { comObject.Spare = value; }
        }

        public int Exi
        {
            get { return comObject.Exi; }
            set { comObject.Exi = value; }
        }

        public int Upi
        {
            get { return comObject.Upi; }
            set { comObject.Upi = value; }
        }

        public int Cid
        {
            get { return comObject.Cid; }
            set { comObject.Cid = value; }
        }

        public int Pti
        {
            get { return comObject.Pti; }
            set { comObject.Pti = value; }
        }


    }
}
