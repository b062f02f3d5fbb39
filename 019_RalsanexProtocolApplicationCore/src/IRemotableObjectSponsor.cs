/*
 * .NET Remoting lifetime sponsor. As an ISponsor it answers lease renewal requests, and it starts
 * or stops sponsoring individual MarshalByRefObject instances.
 */
using System;


using System.Runtime.Remoting.Lifetime;

using System.Runtime.Remoting;






namespace Ralsanex.Protocol.Application.Core

{
    public interface IRemotableObjectSponsor

        : ISponsor

    {

        void StartSponsoring(MarshalByRefObject marshalByRefObject);



        void StopSponsoring(MarshalByRefObject marshalByRefObject);

    }

}
