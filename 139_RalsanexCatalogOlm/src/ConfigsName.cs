/*
 * Defines the names of the test configurations as string constants and groups them into two fixed
 * lists showing which configurations belong to each set.
 */
using System.Collections.Generic;

namespace Ralsanex.Catalog.Olm
{
    public static class ConfigsName
    {
        /// <summary>
        /// Some values differ from their field names, using spaces or hyphens in place of
        /// underscores.
        /// </summary>
        public const string DefaultSetup = "DefaultSetup";
        public const string AWS_Dark_Fiber = "AWS_Dark_Fiber";
        public const string AWS_Single_Fiber = "AWS_Single_Fiber";
        public const string AWS_Double_Fiber = "AWS_Double_Fiber";
        public const string Point_To_Point = "Point to Point";
        public const string PON_1_Splitters_1x32 = "PON 1 Splitters 1x32";
        public const string PON_2_Splitters_1x4_1x8 = "PON 2 Splitters 1x4 1x8";
        public const string PON_2_Splitters_Unknown_Ratio = "PON 2 Splitters Unknown Ratio";
        public const string Short_Link_Close_Events = "Short Link Close Events";
        
        public const string CWDM_DWDM = "CWDM-DWDM";
        public const string FTTA_through_CPRI_tap = "FTTA through CPRI tap";
        public const string Unbalanced_Splitter = "Unbalanced Splitter";

        /// <summary>
        /// Nine names: every constant except the three AWS ones.
        /// </summary>
        public static readonly List<string> Standard_Configurations_List = new List<string> 
        { DefaultSetup, Point_To_Point, PON_1_Splitters_1x32, PON_2_Splitters_1x4_1x8, PON_2_Splitters_Unknown_Ratio, Short_Link_Close_Events, CWDM_DWDM, FTTA_through_CPRI_tap, Unbalanced_Splitter };
        
        /// <summary>
        /// Seven names: the three AWS configurations plus Point to Point and the three PON ones.
        /// DefaultSetup, Short Link Close Events, CWDM-DWDM, FTTA and Unbalanced Splitter are
        /// absent.
        /// </summary>
        public static readonly List<string> NS_1858_Configurations_List = new List<string> { AWS_Dark_Fiber, AWS_Single_Fiber, AWS_Double_Fiber, Point_To_Point, PON_1_Splitters_1x32, PON_2_Splitters_1x4_1x8, PON_2_Splitters_Unknown_Ratio };            
    }
}
