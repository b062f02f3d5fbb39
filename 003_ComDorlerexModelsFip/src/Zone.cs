/*
 * A zone that adds an external and an internal diameter to the members ZoneBase provides.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Com.Dorlerex.Models.Fip
{
    [ DataContract( Name = "Zone" ) ]
    [ Serializable ]
    [ DebuggerDisplay( "{Name}" ) ]
    public class Zone : ZoneBase
    {
        public Zone()
        { }

        /// <summary>
        /// The base copy runs first, copying the name, flags and criteria; then the two diameters
        /// are copied.
        /// </summary>
        public Zone( Zone other ) : base( other as ZoneBase )
        {
            ExternalDiameter = other.ExternalDiameter;
            InternalDiameter = other.InternalDiameter;
        }

        [ DataMember( IsRequired = true ) ]
        public virtual double ExternalDiameter { get; set; }

        [ DataMember( IsRequired = true ) ]
        public virtual double InternalDiameter { get; set; }
    }
}
