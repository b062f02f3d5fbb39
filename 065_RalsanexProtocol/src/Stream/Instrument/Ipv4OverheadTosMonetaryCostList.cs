/*
 * Copies an interop integer list into a managed list sized to its count, then releases the source.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class Ipv4OverheadTosMonetaryCostList : IntList, ComIpv4OverheadTosMonetaryCostList, IIpv4OverheadTosMonetaryCostList
    {
        public Ipv4OverheadTosMonetaryCostList( IIpv4OverheadTosMonetaryCostList listToCopy )
            : base( listToCopy.Count )
        {
            for( int loop = 1; loop <= listToCopy.Count; ++loop )
            {
                // Shifts each 1-based source index down by one, so with a count of 3, items 1 to 3
                // fill slots 0 to 2.
                SetValue( loop - 1, listToCopy[ loop ] );
            }

            do
            {
                // Release them until they are all released.
            }
            while( Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release( listToCopy ) != 0 );
        }
    }
}
