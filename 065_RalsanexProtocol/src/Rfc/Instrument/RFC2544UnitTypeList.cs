/*
 * Copies an interop integer list into a managed one, then releases the source.
 */
using System;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
    public class RFC2544UnitTypeList : IntList, ComRFC2544UnitTypeList, IRFC2544UnitTypeList
    {
        public RFC2544UnitTypeList( IRFC2544UnitTypeList listToCopy )
            : base( listToCopy.Count )
        {
            for( int loop = 1; loop <= listToCopy.Count; ++loop )
            {
                // Source indexes run from 1 and slots here from 0, so source item 1 fills slot 0.
                SetValue( loop - 1, listToCopy[ loop ] );
            }

            // The empty body repeats the Release call until it returns zero.
            do
            {
                // Release them until they are all released.
            }
            while( Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release( listToCopy ) != 0 );
        }
    }
}
