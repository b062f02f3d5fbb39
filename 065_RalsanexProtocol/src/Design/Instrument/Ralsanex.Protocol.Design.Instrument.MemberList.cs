namespace Ralsanex.Protocol.Design.Instrument
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Encapsulates a collection of member id
    /// </summary>
    public class MemberList : Ralsanex.Protocol.Design.Instrument.StringList, Ralsanex.Protocol.Instrument.Interop.ComMemberList
    {

        /// <summary>
        /// This constructor copys a list to the tmi so it can be safely released
        /// </summary>
        /// <param name="listToCopy"></param>
        public MemberList(Ralsanex.Protocol.Instrument.Interop.IMemberList listToCopy) : base(listToCopy.Count)
        {
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                this.SetValue(i - 1, listToCopy[i]);
            }
            do
            {
            }
            while (0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy));
        }
    }
}
