/*
 * Holds the two member-name strings for the traffic stream profile controller, ProfileType and
 * BitError, each with its name equal to its value.
 */
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.TrafficStreamProfileController.Instrument;

namespace Ralsanex.Protocol.TrafficStreamProfileController.Instrument
{
	public class MemberIdsTrafficStreamProfileController
	{
		 
		public const string  ProfileType = "ProfileType";
		
		public const string  BitError = "BitError";	}
}
