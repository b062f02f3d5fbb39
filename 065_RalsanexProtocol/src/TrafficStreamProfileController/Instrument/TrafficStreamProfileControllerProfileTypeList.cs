/*
 * Copies every entry of a traffic stream profile controller profile type list into a local integer
 * list. Once the copy is complete, it releases the source interface.
 */
using System;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TrafficStreamProfileController.Instrument
{
    public class TrafficStreamProfileControllerProfileTypeList : IntList, ITrafficStreamProfileControllerProfileTypeList, ComTrafficStreamProfileControllerProfileTypeList
    {


        public TrafficStreamProfileControllerProfileTypeList(ITrafficStreamProfileControllerProfileTypeList listToCopy)
            : base(listToCopy.Count)
		{
			// The source is read 1-based and the copy is written 0-based. With Count 4, items 1 to
			// 4 go to slots 0 to 3. With Count 0, nothing is copied.
			for(int i = 1; i <= listToCopy.Count; i++)
			{
				this.SetValue(i-1, listToCopy[i]);
			}

            // Calls Release until it returns zero. This also happens when the list was empty.
            do
            {
            } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
		}
    }
}
