/*
 * Abstract base for zone models. It holds the zone name, the defect and scratch size criteria,
 * optional area criteria, three activity flags and optional permanent defects. Its copy
 * constructor gives each copy its own size-criterion arrays, built through the overridable
 * CreateSizeCriterion. For System.Text.Json, the Name property is bound to
 * ZoneIdentificationConverter, so it reads from numbers or name strings and is written as the
 * member name.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Com.Dorlerex.Models.Fip.Converters;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text.Json.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    [ DataContract( Name = "Zone" ) ]
    [ Serializable ]
    [ DebuggerDisplay( "{Name}" ) ]
    public abstract class ZoneBase
    {
        public ZoneBase()
        { }

        /// <summary>
        /// Size-criterion arrays are rebuilt element by element, and a null array stays null. Area
        /// criteria are assigned directly rather than through a copy constructor. PermanentDefects
        /// is copied only when present and otherwise stays null.
        /// </summary>
        public ZoneBase( ZoneBase other )
        {
            Name                   = other.Name;
            IsScratchesActive      = other.IsScratchesActive;
            IsDefectsActive        = other.IsDefectsActive;
            IsAreaActive           = other.IsAreaActive;
            DefectsAreaCriterion   = other?.DefectsAreaCriterion;
            ScratchesAreaCriterion = other?.ScratchesAreaCriterion;
            DefectsCriteria        = other.DefectsCriteria?.Select( sc => CreateSizeCriterion( sc ) ).ToArray();
            ScratchesCriteria      = other.ScratchesCriteria?.Select( sc => CreateSizeCriterion( sc ) ).ToArray();

            if ( other.PermanentDefects != null )
            {
                PermanentDefects = new PermanentDefects( other.PermanentDefects );
            }
        }

        [ DataMember( IsRequired = true ) ]
        [JsonConverter( typeof( ZoneIdentificationConverter ) )]
        public ZoneIdentification Name { get; set; }

        [ DataMember( IsRequired = true ) ]
        public virtual SizeCriterion[] DefectsCriteria { get; set; }

        [ DataMember( IsRequired = true ) ]
        public virtual SizeCriterion[] ScratchesCriteria { get; set; }

        [ DataMember( IsRequired = false ) ]
        public AreaCriterion DefectsAreaCriterion { get; set; }

        [ DataMember( IsRequired = false ) ]
        public AreaCriterion ScratchesAreaCriterion { get; set; }

        [ DataMember( IsRequired = false ) ]
        public bool IsDefectsActive { get; set; }

        [ DataMember( IsRequired = false ) ]
        public bool IsScratchesActive { get; set; }

        [ DataMember( IsRequired = false ) ]
        public bool IsAreaActive { get; set; }

        [ DataMember( IsRequired = false ) ]
        public PermanentDefects PermanentDefects { get; set; }

        /// <summary>
        /// Called from the base copy constructor. An override in a derived class therefore runs
        /// before that class's own constructor body, and must not rely on fields that body sets.
        /// </summary>
        protected virtual SizeCriterion CreateSizeCriterion( SizeCriterion other )
        {
            return new SizeCriterion( other );
        }
    }
}
