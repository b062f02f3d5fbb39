/*
 * Computes fixed pixel positions for a results screen with a length line, a CD section and a PMD
 * section, each with title rows, value columns and state icons, adjusted for the current UI
 * language. A constructor sets base points and offsets and shifts some of them for Russian,
 * French, Spanish or German. It then derives the title points, then the value points, then the
 * icon points, in that order, since each step reads Y values set by the step before. All fields
 * are static, so every construction overwrites the layout seen through every instance. Read-only
 * properties expose the results.
 */
using System.Drawing;
using System.Globalization;


namespace Ralsanex.Otdr.MiniSeda
{
    /// <summary>
    /// Every getter returns a static field, so any instance reports whatever the most recently run
    /// constructor computed, not values of its own.
    /// </summary>
    public class ResultsDisplayInformation
    {
        /// <summary>
        /// Base anchor points: the length line is placed from unknownStartPoint, CD rows from
        /// cdStartPoint and PMD rows from pmdStartPoint, and every other point is derived from
        /// these and the offsets below.
        /// </summary>
        private static Point unknownStartPoint;
        private static Point cdStartPoint;
        private static Point pmdStartPoint;
        /// <summary>
        /// These are X or Y distances measured from a start point: resultsHorizontalOffset indents
        /// title rows, horizontalResultOffset places the value column, and stateIconsOffset and
        /// globalIconOffset place icons.
        /// </summary>
        private static int resultsHorizontalOffset;
        private static int titleVerticalOffset;
        private static int resultsVerticalOffset;
        private static int horizontalResultOffset;
        private static int stateIconsOffset;
        private static int globalIconOffset;
        private static Point pmdZoneLocation;
        private static Size pmdZoneSize;
        private static Point cdZoneLocation;
        private static Size cdZoneSize;
        private static Point resultsZoneLocation;
        private static Size resultsZoneSize;
        private static Point lengthLocation;
        private static Point lengthLocationResult;
        private static Point cdMeasurementLocation;
        private static Point dispersionLocation;
        private static Point dispersionLocationResult;
        private static Point slopeLocation;
        private static Point slopeLocationResult;
        private static Point cdCoefficientLocation;
        private static Point cdCoefficientLocationResult;
        private static Point maxDispersionLocation;
        private static Point maxDispersionLocationResult;
        private static Point pmdMeasurementLocation;
        private static Point pmdLocation;
        private static Point pmdLocationResult;
        private static Point pmd2ndorderLocation;
        private static Point pmd2ndorderLocationResult;
        private static Point pmdCoefficientLocation;
        private static Point pmdCoefficientLocationResult;
        private static Point pmdMeasurementStateIconLocation;
        private static Point pmdStateIconLocation;
        private static Point pmd2ndOrderStateIconLocation;
        private static Point pmdCoefficientStateIconLocation;
        private static Point cdMeasurementStateIconLocation;
        private static Point dispersionStateIconLocation;
        private static Point slopeStateIconLocation;
        private static Point cdCoefficientStateIconLocation;
        private static Point maxDispersionStateIconLocation;
        private static Size highlightZone;
        private static Point highlightZoneTextLocationCd;
        private static Point highlightZoneTextLocationPmd;
        private static SizeF resultValuesLayout;
        private static Point timeRemainingLocation;
        private static Size timeRemainingSize;
        private static Rectangle timeLeftInvalidateZone;
        /// <summary>
        /// X distance for the icon of the first sub-row in each section (dispersion and PMD);
        /// unlike stateIconsOffset, it is not changed by any language branch.
        /// </summary>
        private static int xSubOffset;

        /// <summary>
        /// Variant taking a flag: here the PMD start equals the CD start, (3, 58), and Russian
        /// shares the French and Spanish offsets.
        /// </summary>
        public ResultsDisplayInformation(bool hasNoCD)
        {
            unknownStartPoint = new Point(3, 19);
            cdStartPoint = new Point(3, 58);
            pmdStartPoint = new Point(3, 58);

            resultsHorizontalOffset = 11;
            titleVerticalOffset = 18;
            resultsVerticalOffset = 22;
            horizontalResultOffset = 171;
            stateIconsOffset = 330;
            globalIconOffset = 84;
            xSubOffset = 365;

            // Wider value column and icon offsets for these languages; for example, the CD
            // measurement icon moves from X 3+330+84=417 to 3+345+55=403.
            if (IsRussianLanguage() || IsFrenchLanguage() || IsSpanishLanguage())
            {
                stateIconsOffset = 345;
                globalIconOffset = 55;
                horizontalResultOffset = 191;
            }
            // German keeps the default value column and slope/coefficient icon column and only
            // narrows the gap before the measurement-level icons.
            if (IsGermanLanguage())
            {
                globalIconOffset = 55;
            }


            // Each zone takes its section's start point as its location, so moving a start point
            // also moves its zone.
            pmdZoneLocation = pmdStartPoint;
            pmdZoneSize = new Size(400, 75);

            cdZoneLocation = cdStartPoint;
            cdZoneSize = new Size(400, 200);

            resultsZoneLocation = unknownStartPoint;
            resultsZoneSize = new Size(300, 100);

            // Default time-remaining position; a culture has one language code, so at most one of
            // the checks below matches, and each one moves the text left.
            timeRemainingLocation = new Point(330,10);

            if (IsRussianLanguage())
            {
                timeRemainingLocation = new Point(320, 10);
            }
            if (IsFrenchLanguage())
            {
                timeRemainingLocation = new Point(306, 10);
            }
            if (IsSpanishLanguage())
            {
                timeRemainingLocation = new Point(308, 10);
            }
            if (IsGermanLanguage())
            {
                timeRemainingLocation = new Point(310, 10);
            }

            timeRemainingSize = new Size(300,20);

            highlightZone = new Size(487, 16);

            // Order matters: value points copy title Y values and icon points copy title and
            // heading Y values, so running these out of order would read points left by an earlier
            // construction, or zero on the first one.
            InitializeTitlesLocations();
            InitializeResultsLocations();
            InitializeStateIconsLocations();

            resultValuesLayout = new SizeF(150, 16);

            // This repaint rectangle spans X 250 to 746 and Y 50 to 150.
            timeLeftInvalidateZone = new Rectangle(250, 50, 496, 100);
        }

        /// <summary>
        /// Default variant: the PMD section starts at (3, 160), below the last CD title row at Y
        /// 142.
        /// </summary>
        public ResultsDisplayInformation()
        {
            unknownStartPoint = new Point(3, 19);
            cdStartPoint = new Point(3, 58);
            pmdStartPoint = new Point(3, 160);

            resultsHorizontalOffset = 11;
            titleVerticalOffset = 18;
            resultsVerticalOffset = 22;
            horizontalResultOffset = 171;
            stateIconsOffset = 330;
            globalIconOffset = 84;
            xSubOffset = 365;

            // Unlike the flag constructor, Russian gets its own, wider offsets here: value column
            // X 3+211=214 instead of 174, and icon column X 3+350=353 instead of 333.
            if (IsFrenchLanguage() || IsSpanishLanguage())
            {
                stateIconsOffset = 345;
                globalIconOffset = 55;
                horizontalResultOffset = 191;
            }
            else if(IsRussianLanguage())
            {
                stateIconsOffset = 350;
                globalIconOffset = 55;
                horizontalResultOffset = 211;
            }
            else if (IsGermanLanguage())
            {
                globalIconOffset = 55;
            }

            pmdZoneLocation = pmdStartPoint;
            pmdZoneSize = new Size(400, 75);

            cdZoneLocation = cdStartPoint;
            cdZoneSize = new Size(400, 200);

            resultsZoneLocation = unknownStartPoint;
            resultsZoneSize = new Size(300, 100);

            timeRemainingLocation = new Point(330,10);

            if (IsRussianLanguage())
            {
                timeRemainingLocation = new Point(320, 10);
            }
            if (IsFrenchLanguage())
            {
                timeRemainingLocation = new Point(306, 10);
            }
            if (IsSpanishLanguage())
            {
                timeRemainingLocation = new Point(308, 10);
            }
            if (IsGermanLanguage())
            {
                timeRemainingLocation = new Point(310, 10);
            }

            timeRemainingSize = new Size(300,20);

            highlightZone = new Size(487, 16);

            InitializeTitlesLocations();
            InitializeResultsLocations();
            InitializeStateIconsLocations();

            resultValuesLayout = new SizeF(150, 16);

            // This repaint rectangle spans X 250 to 496 and Y 5 to 30, around the time-remaining
            // line at Y 10.
            timeLeftInvalidateZone = new Rectangle(250, 5, 246, 25);
        }


        /// <summary>
        /// Puts each icon on the Y of its title row. Heading icons sit further right by
        /// globalIconOffset, and the highlight text starts 18 pixels past them. The first sub-row
        /// icon uses xSubOffset and the later rows use stateIconsOffset. Default example for CD:
        /// heading icon (3+330+84, 58) = (417, 58), highlight text (435, 58), dispersion icon (368,
        /// 76), slope icon (333, 98).
        /// </summary>
        private void InitializeStateIconsLocations()
        {
            int stateIconsPmdCdOffset = stateIconsOffset;
            // This local hides the static cdZoneLocation field, so the method never writes the
            // zone. It reads the same value as cdStartPoint.
            Point cdZoneLocation = CdStartPoint;
            cdMeasurementStateIconLocation = new Point(cdZoneLocation.X + stateIconsPmdCdOffset + globalIconOffset, cdMeasurementLocation.Y);
            highlightZoneTextLocationCd = new Point(cdStartPoint.X + stateIconsPmdCdOffset + globalIconOffset + 18, cdMeasurementLocation.Y);
            dispersionStateIconLocation = new Point(cdStartPoint.X + xSubOffset, dispersionLocation.Y);
            slopeStateIconLocation = new Point(cdStartPoint.X + stateIconsPmdCdOffset, slopeLocation.Y);
            cdCoefficientStateIconLocation = new Point(cdStartPoint.X + stateIconsPmdCdOffset, cdCoefficientLocation.Y);
            maxDispersionStateIconLocation = new Point(cdStartPoint.X + stateIconsPmdCdOffset, maxDispersionLocation.Y);

            // PMD icons follow the CD pattern from pmdStartPoint; with the default start (3, 160)
            // the heading icon lands at (417, 160) and the PMD icon at (368, 178).
            pmdMeasurementStateIconLocation = new Point(pmdStartPoint.X + stateIconsPmdCdOffset + globalIconOffset, PmdMeasurementLocation.Y);
            highlightZoneTextLocationPmd = new Point(pmdStartPoint.X + stateIconsPmdCdOffset + globalIconOffset + 18, PmdMeasurementLocation.Y);
            pmdStateIconLocation = new Point(pmdStartPoint.X + xSubOffset, pmdLocation.Y);
            pmd2ndOrderStateIconLocation = new Point(pmdStartPoint.X + stateIconsPmdCdOffset, pmd2ndorderLocation.Y);
            pmdCoefficientStateIconLocation = new Point(pmdStartPoint.X + stateIconsPmdCdOffset, pmdCoefficientLocation.Y);
        }

        /// <summary>
        /// Builds title points by stepping down from each start point. The first sub-row sits
        /// titleVerticalOffset below the section heading, and each later row sits a further
        /// resultsVerticalOffset down. With the CD start (3, 58): heading (3, 58), dispersion (14,
        /// 76), slope (14, 98), coefficient (14, 120), max dispersion (14, 142).
        /// </summary>
        private void InitializeTitlesLocations()
        {
            int horizontalOffset = resultsHorizontalOffset;
            int verticalOffset = titleVerticalOffset;

            // Length title at (3+11, 19+18) = (14, 37).
            lengthLocation = new Point(unknownStartPoint.X + horizontalOffset,unknownStartPoint.Y + verticalOffset);

            verticalOffset += titleVerticalOffset;
            cdMeasurementLocation = new Point(cdStartPoint.X, cdStartPoint.Y);

            // Reset before each section so its rows are measured from that section's own start
            // point rather than running on from the rows above.
            verticalOffset = titleVerticalOffset;
            dispersionLocation = new Point(cdStartPoint.X + horizontalOffset, cdStartPoint.Y + verticalOffset);
            verticalOffset += resultsVerticalOffset;
            slopeLocation = new Point(cdStartPoint.X + horizontalOffset, cdStartPoint.Y + verticalOffset);
            verticalOffset += resultsVerticalOffset;
            cdCoefficientLocation = new Point(cdStartPoint.X + horizontalOffset, cdStartPoint.Y + verticalOffset);
            verticalOffset += resultsVerticalOffset;
            maxDispersionLocation = new Point(cdStartPoint.X + horizontalOffset, cdStartPoint.Y + verticalOffset);


            verticalOffset += titleVerticalOffset;

            pmdMeasurementLocation = new Point(pmdStartPoint.X, pmdStartPoint.Y);

            // The default PMD start (3, 160) gives rows at Y 178, 200 and 222; with the flag
            // constructor's (3, 58), they fall on the CD rows' Y values 76, 98 and 120.
            verticalOffset = titleVerticalOffset;
            pmdLocation = new Point(pmdStartPoint.X + horizontalOffset, pmdStartPoint.Y + verticalOffset);
            verticalOffset += resultsVerticalOffset;
            pmd2ndorderLocation = new Point(pmdStartPoint.X + horizontalOffset, pmdStartPoint.Y + verticalOffset);
            verticalOffset += resultsVerticalOffset;
            pmdCoefficientLocation = new Point(pmdStartPoint.X + horizontalOffset, pmdStartPoint.Y + verticalOffset);
            verticalOffset += resultsVerticalOffset;
        }

        /// <summary>
        /// Puts each value on the Y of its title, at the start point's X plus
        /// horizontalResultOffset. With the default offset of 171 the value column is at X 174.
        /// French and Spanish use 191, giving X 194, as does Russian in the flag constructor.
        /// Russian in the default constructor uses 211, giving X 214. The method must run after
        /// InitializeTitlesLocations.
        /// </summary>
        private void InitializeResultsLocations()
        {
            int horizontalOffset = horizontalResultOffset;

            // Length value at (3+171, 37) = (174, 37) by default.
            lengthLocationResult = new Point(unknownStartPoint.X +  horizontalOffset, lengthLocation.Y);

            dispersionLocationResult = new Point(cdStartPoint.X + horizontalOffset, dispersionLocation.Y);
            slopeLocationResult = new Point(cdStartPoint.X + horizontalOffset, slopeLocation.Y);
            cdCoefficientLocationResult = new Point(cdStartPoint.X + horizontalOffset, cdCoefficientLocation.Y);
            maxDispersionLocationResult = new Point(cdStartPoint.X + horizontalOffset, maxDispersionLocation.Y);

            // PMD values use the PMD rows' Y, so in the flag variant they overlap the CD values at
            // the same X.
            pmdLocationResult = new Point(pmdStartPoint.X + horizontalOffset, pmdLocation.Y);
            pmd2ndorderLocationResult = new Point(pmdStartPoint.X + horizontalOffset, pmd2ndorderLocation.Y);
            pmdCoefficientLocationResult = new Point(pmdStartPoint.X + horizontalOffset, pmdCoefficientLocation.Y);

        }

        /// <summary>
        /// The properties below only return static fields and compute nothing; their values change
        /// whenever any instance is constructed.
        /// </summary>
        public Rectangle TimeLeftInvalidateZone
        {
            get{return timeLeftInvalidateZone;}
        }

        public Size TimeRemainingSize
        {
            get{return timeRemainingSize;}
        }

        public Point TimeRemainingLocation
        {
            get { return timeRemainingLocation; }
        }

        public Point HighlightZoneTextLocationPmd
        {
            get { return highlightZoneTextLocationPmd; }
        }

        public Point HighlightZoneTextLocationCd
        {
            get { return highlightZoneTextLocationCd; }
        }

        public SizeF ResultValuesLayout
        {
            get { return resultValuesLayout; }
        }

        /// <summary>
        /// Exposed so callers can apply the same gap that separates heading icons from sub-row
        /// icons.
        /// </summary>
        public int GlobalIconOffset
        {
            get { return globalIconOffset; }
        }

        public Size HighlightZone
        {
            get { return highlightZone; }
        }

        public Point MaxDispersionStateIconLocation
        {
            get { return maxDispersionStateIconLocation; }
        }

        public Point CdCoefficientStateIconLocation
        {
            get { return cdCoefficientStateIconLocation; }
        }

        public Point SlopeStateIconLocation
        {
            get { return slopeStateIconLocation; }
        }

        public Point DispersionStateIconLocation
        {
            get { return dispersionStateIconLocation; }
        }

        public Point CdMeasurementStateIconLocation
        {
            get { return cdMeasurementStateIconLocation; }
        }

        public Point PmdCoefficientStateIconLocation
        {
            get { return pmdCoefficientStateIconLocation; }
        }

        public Point Pmd2ndOrderStateIconLocation
        {
            get { return pmd2ndOrderStateIconLocation; }
        }

        public Point PmdStateIconLocation
        {
            get { return pmdStateIconLocation; }
        }

        public Point PmdMeasurementStateIconLocation
        {
            get { return pmdMeasurementStateIconLocation; }
        }

        public Point UnknownStartPoint
        {
            get{return unknownStartPoint;}
        }

        public Point CdStartPoint
        {
            get{return cdStartPoint;}
        }

        public Point PmdStartPoint
        {
            get{return pmdStartPoint;}
        }

        public int ResultsHorizontalOffset
        {
            get{return resultsHorizontalOffset;}
        }

        public int TitleVerticalOffset
        {
            get{return titleVerticalOffset;}
        }

        public int ResultsVerticalOffset
        {
            get{return resultsVerticalOffset;}
        }

        public Point PmdZoneLocation
        {
            get{return pmdZoneLocation;}
        }

        public Size PmdZoneSize
        {
            get{return pmdZoneSize;}
        }

        public Point CdZoneLocation
        {
            get{return cdZoneLocation;}
        }

        public Size CdZoneSize
        {
            get{return cdZoneSize;}
        }

        public Point ResultsZoneLocation
        {
            get{return resultsZoneLocation;}
        }

        public Size ResultsZoneSize
        {
            get{return resultsZoneSize;}
        }

        public Point LengthLocation
        {
            get{return lengthLocation;}
        }

        public Point LengthLocationResult
        {
            get{return lengthLocationResult;}
        }

        public Point CdMeasurementLocation
        {
            get{return cdMeasurementLocation;}
        }

        public Point DispersionLocation
        {
            get{return dispersionLocation;}
        }

        public Point SlopeLocation
        {
            get{return slopeLocation;}
        }

        public Point CdCoefficientLocation
        {
            get{return cdCoefficientLocation;}
        }

        public Point MaxDispersionLocation
        {
            get{return maxDispersionLocation;}
        }

        public Point DispersionLocationResult
        {
            get{return dispersionLocationResult;}
        }

        public Point SlopeLocationResult
        {
            get{return slopeLocationResult;}
        }

        public Point CdCoefficientLocationResult
        {
            get{return cdCoefficientLocationResult;}
        }

        public Point MaxDispersionLocationResult
        {
            get{return maxDispersionLocationResult;}
        }

        public Point PmdMeasurementLocation
        {
            get{return pmdMeasurementLocation;}
        }

        public Point PmdLocation
        {
            get{return pmdLocation;}
        }

        public Point Pmd2ndorderLocation
        {
            get{return pmd2ndorderLocation;}
        }

        public Point PmdCoefficientLocation
        {
            get{return pmdCoefficientLocation;}
        }

        public Point PmdLocationResult
        {
            get{return pmdLocationResult;}
        }

        public Point Pmd2ndorderLocationResult
        {
            get{return pmd2ndorderLocationResult;}
        }

        public Point PmdCoefficientLocationResult
        {
            get{return pmdCoefficientLocationResult;}
        }
        /// <summary>
        /// Each language test compares the two-letter ISO 639-1 code of the current UI culture, so
        /// any regional variant matches, such as fr-FR or fr-CA. The layout reads them only while
        /// constructing, so a culture change later leaves the stored points as they are until a new
        /// instance is built.
        /// </summary>
        public bool IsRussianLanguage()
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru")
            {
                return true;
            }
            return false;
        }
        public bool IsSpanishLanguage()
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es")
            {
                return true;
            }
            return false;
        }
        public bool IsFrenchLanguage()
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr")
            {
                return true;
            }
            return false;
        }
        public bool IsGermanLanguage()
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de")
            {
                return true;
            }
            return false;
        }
    }
}
