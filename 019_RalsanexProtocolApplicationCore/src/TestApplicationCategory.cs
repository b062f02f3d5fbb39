/*
 * String constants for the three test application categories, so code refers to them by name
 * instead of repeating literals.
 */
using System;





namespace Ralsanex.Protocol.Application.Core

{

    public static class TestApplicationCategory

    {

        public const String TelecomApplication = "TransportTestApplication";

		public const String DatacomApplication = "EthernetTestApplication";

        public const String Tools = "EthernetTools";

    }

}
