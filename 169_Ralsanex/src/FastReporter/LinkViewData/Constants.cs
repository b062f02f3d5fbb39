using System;
using System.Drawing;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
namespace Ralsanex.FastReporter.LinkViewData
{
    /// <summary>
    /// Shared layout sizes, display strings and control names for the link view.
    /// </summary>
    public class Constants
    {
        #region Constant Member variables

        /// <summary>
        /// The width of the line
        /// </summary>
        public const float LINE_WIDTH=3.0f;

        /// <summary>
        /// Size of the LinkElement in pixels. Width=ELEMENT_SIZE  Height=ELEMENT_SIZE
        /// </summary>
        public const int ELEMENT_SIZE = 25;

        /// <summary>
        /// Maximum sunElements in a LinkElement
        /// </summary>
        public const int MAX_SUBELEMENTS = 5;

        /// <summary>
        /// Strign value of unknown value
        /// </summary>
        public const string UNKNOWN_VALUE = "---";

        /// <summary>
        /// Used as a separator when building display text.
        /// </summary>
        public const string SPACE = " ";

        /// <summary>
        /// Excption message for priary measurement
        /// </summary>
        public const string PRIMARY_MEASURE_EXCP_MSG = "Primary measurement should be of type OLM";

        /// <summary>
        /// Excpetion message for measurement pair
        /// </summary>
        public const string MEASUREPAIR_EXCP_MSG = "MeasurePair shouldn't be null";

        /// <summary>
        /// Excpetion message for Target measurement
        /// </summary>
        public const string TARGET_MEASUREMENT_EXCP_MSG = "TargetMeasurements shouldn't be null";

        /// <summary>
        /// Same text as PRIMARY_MEASURE_EXCP_MSG; changing one does not change the other.
        /// </summary>
        public const string PRIMARY_MEASURE_TYPE_EXCP_MSG = "Primary measurement should be of type OLM";

        /// <summary>
        /// Counter value needed for mouse movement.
        /// </summary>
        public const int MOUSE_MOVEMENT_COUNTER = 3;

        /// <summary>
        /// Width of the sub element
        /// </summary>
        public const int SUBLINKELEMENT_WIDTH=82;

        /// <summary>
        /// Width of the plain linkelement
        /// </summary>
        public const int PLAIN_LINKELEMENT_WIDTH=68;

        /// <summary>
        /// Width of the sub element lite
        /// </summary>
        public const int SUBLINKELEMENT_WIDTH_LITE=59;

        /// <summary>
        /// Width of the plain linkelement lite
        /// </summary>
        public const int PLAIN_LINKELEMENT_WIDTH_LITE=45;

        /// <summary>
        /// Width of each section of of subLinkelement
        /// </summary>
        public const int SUBLINKELEMENT_SECTION_WIDTH=2;

        /// <summary>
        /// Width of each section of plain LinkElement
        /// </summary>
        public const int PLAIN_LINKELEMENT_SECTION_WIDTH=15;

        /// <summary>
        /// Width of each section of plain LinkElement when this is a fiber Element (other elements don't have fiber control element)
        /// </summary>
        public const int PLAIN_LINKELEMENT_SECTION_WIDTH_FIBER=50;

        /// <summary>
        /// Distance in pixel between to subElements
        /// </summary>
        public const double DISTANCE_BETWEEN_TWO_SUBELEMENTS=0.5;

        /// <summary>
        /// Db Unit
        /// </summary>
        public const string DBUNIT="dB";    

        /// <summary>
        /// Format of the ToolTop text to be displayed, like Position: 5 m, Loss: 0.142dB
        /// </summary>
        public const string ELEMENT_TOOLTIP_DISPLAYFORMAT="{0}: {1}";

        /// <summary>
        /// Left bracket
        /// </summary>
        public const string LEFTBRACKET="(";

        /// <summary>
        /// Right Bracket
        /// </summary>
        public const string RIGHTBRACKET=")";

        /// <summary>
        /// Colon
        /// </summary>
        public const string COLON=":";

        /// <summary>
        /// Tab
        /// </summary>
        public const string TAB = "\t";

        /// <summary>
        /// Semicolon
        /// </summary>
        public const string SEMICOLON=";";

        /// <summary>
        /// ELEMENT_POSITION_NAME
        /// </summary>
        public const string ELEMENT_POSITION_NAME="lblPosition";

        /// <summary>
        /// ELEMENT_BOX_NAME
        /// </summary>
        public const string ELEMENT_BOX_NAME="picBoxBase";

        /// <summary>
        /// ELEMENT_GROUPBOX_NAME
        /// </summary>
        public const string ELEMENT_GROUPBOX_NAME="picGroupStatus";

        /// <summary>
        /// ELEMENT_NUMBER_NAME
        /// </summary>
        public const string ELEMENT_NUMBER_NAME="lblElementNUmber";

        /// <summary>
        /// Name of the control that marks an element as expandable, alongside the other
        /// ELEMENT_*_NAME control names.
        /// </summary>
        public const string ELEMENT_EXPANDABLE = "picBoxExpandable";

        // width of right panel in Diagnostic Form
        public const int RIGHT_PANEL_WIDTH=100;

        /// <summary>
        /// Separator used when joining values into one text.
        /// </summary>
        public const string COMMA = ",";

        /// <summary>
        /// Horizontal offset of the anomaly marker on a non-fiber element; ANOMALY_X_OFFSET_FIBER
        /// is used for fiber elements.
        /// </summary>
        public const int ANOMALY_X_OFFSET = 18;

        /// <summary>
        /// Vertical position of the anomaly marker on a non-fiber element; fiber elements use
        /// ANOMALY_Y_FIBER, which is 0.
        /// </summary>
        public const int ANOMALY_Y = 6;

        public const int ANOMALY_X_OFFSET_FIBER = 14;

        public const int ANOMALY_Y_FIBER = 0;

        #endregion

        /// <summary>
        /// Unlike the constants above, this is a mutable static field, so any code can reassign it
        /// at run time.
        /// </summary>
        public static String OltOnt = "OLT -> ONT";

       
    }
}
