/// <summary>
/// Expands shorthand style values into longhand properties and models page-master selection and the
/// resolution of vertical space between blocks. The shorthand handlers override
/// createRealProperties: each one parses the raw string and writes fixed longhand ids on the target
/// FormattingObject through SetLonghand or SetLonghands, and logs a warning for input it does not
/// accept. The page-master classes form a tree. A PageSequenceMaster owns child subsequences, which
/// reach its name through a back-reference. RepeatableMasterAlternatives picks a conditional
/// reference for each page, using a PageStateSummary that each call advances. SpaceBlockCursor
/// reads a block's space properties into a SpaceRange. SpaceResolver carries state from block to
/// block and from parent to nested child, and settles how much space lies between them.
/// SpanAreaBase groups blocks by column span and can split them at page breaks and columns.
/// </summary>
internal abstract class CompoundBoxProperty : OperatorHandler {
    /// <summary>
    /// The eight ids form four pairs, each an absolute side matched with its relative counterpart,
    /// in the order top/before, right/end, bottom/after, left/start; createRealProperties always
    /// writes a pair together.
    /// </summary>
    private short topId;
    private short rightId;
    private short bottomId;
    private short leftId;
    private short beforeId;
    private short endId;
    private short afterId;
    private short startId;
    /// <summary>
    /// This width is passed unchanged to every SetLonghands call this handler makes.
    /// </summary>
    private short precisionLevel;
    public CompoundBoxProperty(short nameTop, short nameRight, short nameBottom, short nameLeft, short nameBefore, short nameEnd, short nameAfter, short nameStart, short precisionLevel) {
        this.topId=nameTop;
        this.leftId=nameLeft;
        this.bottomId=nameBottom;
        this.rightId=nameRight;
        this.beforeId=nameBefore;
        this.startId=nameStart;
        this.afterId=nameAfter;
        this.endId=nameEnd;
        this.precisionLevel=precisionLevel;
    }
    /// <summary>
    /// Follows the usual CSS box shorthand: one value sets every side, two set top/bottom then
    /// right/left, three set top, right/left, then bottom, and four go clockwise from top. For
    /// example, "1pt 2pt 3pt" gives top 1pt, right and left 2pt, and bottom 3pt. Any other count of
    /// parts only logs a warning, and no side is set.
    /// </summary>
    public override void createRealProperties(PdfWriter rc,FormattingObject container,string s) {
        string[] parts=RegexMatcher.Split(s," ");
        // With a single part the whole original string is used, rather than parts[0].
        if(parts.Length==1) {
            this.SetLonghands(rc,container,this.topId,this.beforeId,s,this.precisionLevel);
            this.SetLonghands(rc,container,this.rightId,this.endId,s,this.precisionLevel);
            this.SetLonghands(rc,container,this.bottomId,this.afterId,s,this.precisionLevel);
            this.SetLonghands(rc,container,this.leftId,this.startId,s,this.precisionLevel);
        } else if(parts.Length==2) {
            this.SetLonghands(rc,container,this.topId,this.beforeId,parts[0],this.precisionLevel);
            this.SetLonghands(rc,container,this.bottomId,this.afterId,parts[0],this.precisionLevel);
            this.SetLonghands(rc,container,this.rightId,this.endId,parts[1],this.precisionLevel);
            this.SetLonghands(rc,container,this.leftId,this.startId,parts[1],this.precisionLevel);
        } else if(parts.Length==3) {
            this.SetLonghands(rc,container,this.topId,this.beforeId,parts[0],this.precisionLevel);
            this.SetLonghands(rc,container,this.rightId,this.endId,parts[1],this.precisionLevel);
            this.SetLonghands(rc,container,this.leftId,this.startId,parts[1],this.precisionLevel);
            this.SetLonghands(rc,container,this.bottomId,this.afterId,parts[2],this.precisionLevel);
        } else if(parts.Length==4) {
            this.SetLonghands(rc,container,this.topId,this.beforeId,parts[0],this.precisionLevel);
            this.SetLonghands(rc,container,this.rightId,this.endId,parts[1],this.precisionLevel);
            this.SetLonghands(rc,container,this.bottomId,this.afterId,parts[2],this.precisionLevel);
            this.SetLonghands(rc,container,this.leftId,this.startId,parts[3],this.precisionLevel);
        } else {
            torbera.logging.Logger.getLogger().warning("Could not set compound property from value '"+s+"'");
        }
    }
}
internal class BorderColorProperty : CompoundBoxProperty {
    public override string getName() {
        return BorderColorPropertyName();
    }
    public static string BorderColorPropertyName() {
        return "border-color";
    }
    /// <summary>
    /// The eight ids follow the constructor's pair order of top, right, bottom, left, then before,
    /// end, after, start.
    /// </summary>
    public BorderColorProperty():base(44,53,47,50,32,41,35,38,PropertyValueWidths.ValueWidth11) {
    }
}
internal class BorderLeftProperty : SingleSideProperty {
    /// <summary>
    /// The three ids and the width go to SingleSideProperty, whose handling is defined outside this
    /// code.
    /// </summary>
    public BorderLeftProperty():base(52,51,50,PropertyValueWidths.ValueWidth7) {
    }
    public override string getName() {
        return BorderLeftPropertyName();
    }
    public static string BorderLeftPropertyName() {
        return "border-left";
    }
}
internal class BorderRightProperty : SingleSideProperty {
    public BorderRightProperty():base(55,54,53,PropertyValueWidths.ValueWidth8) {
    }
    public override string getName() {
        return BorderRightPropertyName();
    }
    public static string BorderRightPropertyName() {
        return "border-right";
    }
}
internal class BorderStyleProperty : CompoundBoxProperty {
    public BorderStyleProperty():base(45,54,48,51,33,42,36,39,PropertyValueWidths.ValueWidth9) {
    }
    public override string getName() {
        return BorderStylePropertyName();
    }
    public static string BorderStylePropertyName() {
        return "border-style";
    }
}
internal class BorderTopProperty : SingleSideProperty {
    public BorderTopProperty():base(46,45,44,PropertyValueWidths.ValueWidth6) {
    }
    public override string getName() {
        return BorderTopPropertyName();
    }
    public static string BorderTopPropertyName() {
        return "border-top";
    }
}
internal class BorderWidthProperty : CompoundBoxProperty {
    public BorderWidthProperty():base(46,55,49,52,34,43,37,40,PropertyValueWidths.ValueWidth10) {
    }
    public override string getName() {
        return BorderWidthPropertyName();
    }
    public static string BorderWidthPropertyName() {
        return "border-width";
    }
}
internal class MarginProperty : CompoundBoxProperty {
    /// <summary>
    /// Only the four absolute ids are non-zero here; each relative slot gets 0 and is still passed
    /// to SetLonghands with its side.
    /// </summary>
    public MarginProperty():base(80,83,81,82,0,0,0,0,PropertyValueWidths.ValueWidth16) {
    }
    public override string getName() {
        return MarginPropertyName();
    }
    public static string MarginPropertyName() {
        return "margin";
    }
}
internal class PaddingProperty : CompoundBoxProperty {
    public PaddingProperty():base(60,63,61,62,56,59,57,58,PropertyValueWidths.ValueWidth17) {
    }
    public override string getName() {
        return PaddingPropertyName();
    }
    public static string PaddingPropertyName() {
        return "padding";
    }
}
/// <summary>
/// Maps a page-break keyword onto two longhands: the break id gets auto, page, even-page or
/// odd-page, and the keep id gets auto or always. Each subclass supplies its own pair of ids.
/// </summary>
internal abstract class PageBreakProperty : OperatorHandler {
    private short breakId;
    private short keepId;
    private short precisionLevel;
    public PageBreakProperty(short breakId,short keepId,short precisionLevel) {
        this.breakId=breakId;
        this.keepId=keepId;
        this.precisionLevel=precisionLevel;
    }
    public override void createRealProperties(PdfWriter rc,FormattingObject container,string s) {
        // The comparisons are ordinal and case-sensitive, so "Always" is not matched and falls to
        // the warning branch, leaving both longhands untouched.
        if("auto".Equals(s)) {
            this.SetLonghand(rc,container,this.breakId,"auto",this.precisionLevel);
            this.SetLonghand(rc,container,this.keepId,"auto",this.precisionLevel);
        } else if("always".Equals(s)) {
            this.SetLonghand(rc,container,this.breakId,"page",this.precisionLevel);
            this.SetLonghand(rc,container,this.keepId,"auto",this.precisionLevel);
        } else if("avoid".Equals(s)) {
            this.SetLonghand(rc,container,this.breakId,"auto",this.precisionLevel);
            // "avoid" is the only keyword that changes the keep id; every other accepted keyword
            // resets it to auto.
            this.SetLonghand(rc,container,this.keepId,"always",this.precisionLevel);
        } else if("left".Equals(s)) {
            // "left" is mapped to even-page and "right" to odd-page.
            this.SetLonghand(rc,container,this.breakId,"even-page",this.precisionLevel);
            this.SetLonghand(rc,container,this.keepId,"auto",this.precisionLevel);
        } else if("right".Equals(s)) {
            this.SetLonghand(rc,container,this.breakId,"odd-page",this.precisionLevel);
            this.SetLonghand(rc,container,this.keepId,"auto",this.precisionLevel);
        } else {
            torbera.logging.Logger.getLogger().warning(" attribute set to '"+s+"' which is not valid ");
        }
    }
}
internal class PageBreakAfterProperty : PageBreakProperty {
    public PageBreakAfterProperty():base(137,140,PropertyValueWidths.ValueWidth18) {
    }
    public override string getName() {
        return PageBreakAfterPropertyName();
    }
    public static string PageBreakAfterPropertyName() {
        return "page-break-after";
    }
}
internal class PageBreakBeforeProperty : PageBreakProperty {
    /// <summary>
    /// Shares keep id 140 with PageBreakAfterProperty and differs only in its break id and width.
    /// </summary>
    public PageBreakBeforeProperty():base(138,140,PropertyValueWidths.ValueWidth19) {
    }
    public override string getName() {
        return PageBreakBeforePropertyName();
    }
    public static string PageBreakBeforePropertyName() {
        return "page-break-before";
    }
}
internal class PageBreakInsideProperty : PageBreakProperty {
    public PageBreakInsideProperty():base(0,0,PropertyValueWidths.ValueWidth20) {
    }
    public override string getName() {
        return PageBreakInsidePropertyName();
    }
    public static string PageBreakInsidePropertyName() {
        return "page-break-inside";
    }
    /// <summary>
    /// Accepts only auto and avoid, and writes just id 140, the keep id the before and after
    /// handlers also write; no break id is set by this override.
    /// </summary>
    public override void createRealProperties(PdfWriter rc,FormattingObject container,string s) {
        if("auto".Equals(s)) {
            this.SetLonghand(rc,container,(short)140,"auto",PropertyValueWidths.ValueWidth20);
        } else if("avoid".Equals(s)) {
            this.SetLonghand(rc,container,(short)140,"always",PropertyValueWidths.ValueWidth20);
        } else {
            torbera.logging.Logger.getLogger().warning(" attribute set to '"+s+"' which is not valid ");
        }
    }
}
internal class PositionProperty : OperatorHandler {
    public static string PositionPropertyName() {
        return "position";
    }
    public override string getName() {
        return PositionPropertyName();
    }
    /// <summary>
    /// Splits one position keyword across two longhands. For static and relative the keyword goes
    /// to id 90 and auto goes to id 3. For absolute and fixed, id 90 gets static and the keyword
    /// goes to id 3. Any other value logs a warning and sets neither.
    /// </summary>
    public override void createRealProperties(PdfWriter rc,FormattingObject container,string s) {
        if("static".Equals(s)) {
            this.SetLonghand(rc,container,(short)90,"static",PropertyValueWidths.ValueWidth21);
            this.SetLonghand(rc,container,(short)3,"auto",PropertyValueWidths.ValueWidth21);
        } else if("relative".Equals(s)) {
            this.SetLonghand(rc,container,(short)90,"relative",PropertyValueWidths.ValueWidth21);
            this.SetLonghand(rc,container,(short)3,"auto",PropertyValueWidths.ValueWidth21);
        } else if("absolute".Equals(s)) {
            this.SetLonghand(rc,container,(short)90,"static",PropertyValueWidths.ValueWidth21);
            this.SetLonghand(rc,container,(short)3,"absolute",PropertyValueWidths.ValueWidth21);
        } else if("fixed".Equals(s)) {
            this.SetLonghand(rc,container,(short)90,"static",PropertyValueWidths.ValueWidth21);
            this.SetLonghand(rc,container,(short)3,"fixed",PropertyValueWidths.ValueWidth21);
        } else {
            torbera.logging.Logger.getLogger().warning("Property 'absolute' is set to unrecognised value '"+s+"'");
        }
    }
}
internal class SizeProperty : SimpleProperty {
    public override string getName() {
        return SizePropertyName();
    }
    public static string SizePropertyName() {
        return "size";
    }
}
internal class VerticalAlignProperty : OperatorHandler {
    public override string getName() {
        return VerticalAlignPropertyName();
    }
    public static string VerticalAlignPropertyName() {
        return "vertical-align";
    }
    /// <summary>
    /// Each recognised keyword writes the same four ids, 92, 91, 93 and 95, so one value replaces
    /// all four longhands. Only 92 and 93 vary between keywords; 91 and 95 stay auto. For example,
    /// "sub" gives 92 baseline and 93 sub, while "top" gives 92 before-edge and 93 baseline.
    /// </summary>
    public override void createRealProperties(PdfWriter rc,FormattingObject container,string s) {
        if("baseline".Equals(s)) {
            this.SetLonghand(rc,container,(short)92,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)91,"auto",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)93,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)95,"auto",PropertyValueWidths.ValueWidth23);
        } else if("top".Equals(s)) {
            this.SetLonghand(rc,container,(short)92,"before-edge",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)91,"auto",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)93,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)95,"auto",PropertyValueWidths.ValueWidth23);
        } else if("text-top".Equals(s)) {
            this.SetLonghand(rc,container,(short)92,"text-before-edge",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)91,"auto",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)93,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)95,"auto",PropertyValueWidths.ValueWidth23);
        } else if("middle".Equals(s)) {
            this.SetLonghand(rc,container,(short)92,"middle",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)91,"auto",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)93,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)95,"auto",PropertyValueWidths.ValueWidth23);
        } else if("bottom".Equals(s)) {
            this.SetLonghand(rc,container,(short)92,"after-edge",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)91,"auto",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)93,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)95,"auto",PropertyValueWidths.ValueWidth23);
        } else if("text-bottom".Equals(s)) {
            this.SetLonghand(rc,container,(short)92,"text-after-edge",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)91,"auto",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)93,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)95,"auto",PropertyValueWidths.ValueWidth23);
        } else if("sub".Equals(s)) {
            this.SetLonghand(rc,container,(short)92,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)91,"auto",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)93,"sub",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)95,"auto",PropertyValueWidths.ValueWidth23);
        } else if("super".Equals(s)) {
            this.SetLonghand(rc,container,(short)92,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)91,"auto",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)93,"super",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)95,"auto",PropertyValueWidths.ValueWidth23);
        } else {
            this.SetLonghand(rc,container,(short)92,"baseline",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)91,s,PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)93,"super",PropertyValueWidths.ValueWidth23);
            this.SetLonghand(rc,container,(short)95,"auto",PropertyValueWidths.ValueWidth23);
        }
    }
}
internal class WhiteSpaceProperty : SimpleProperty {
    public override string getName() {
        return WhiteSpacePropertyName();
    }
    public static string WhiteSpacePropertyName() {
        return "white-space";
    }
}
internal class BorderSpacingProperty : OperatorHandler {
    /// <summary>
    /// Writes into the components of one compound property, id 199, rather than setting longhands
    /// by id. That property is reused when the container already specifies it, and otherwise
    /// created through the writer's factory and attached first, so repeated calls update the same
    /// object.
    /// </summary>
    public override void createRealProperties(PdfWriter rc,FormattingObject container,string s) {
        // An empty or null value sets nothing, and no property 199 is created in that case.
        if(s==null||s.Length==0) {
            return ;
        }
        if("inherit".Equals(s)) {
            torbera.logging.Logger.getLogger().info("border-spacing using 'inherit' is not supported");
            return ;
        }
        string[] parts=RegexMatcher.Split(s," ");
        xslfo.properties.Property spacing=null;
        if(container.isPropertySpecified((short)199)) {
            spacing=container.getProperty(199);
        } else {
            spacing=rc.GetFontValueFactory().CreateWriterProperty((short)199);
            container.setProperty((short)199,spacing);
        }
        // Components 259 and 260 are looked up on the compound property and then given their
        // values with setSpecified.
        xslfo.properties.Property horizontal=spacing.get(259);
        xslfo.properties.Property vertical=spacing.get(260);
        // One value sets both components. Two values give parts[0] to horizontal and parts[1] to
        // vertical in both writing-mode branches. Three or more only log a message.
        if(parts.Length==1) {
            horizontal.setSpecified(rc,s);
            vertical.setSpecified(rc,s);
        } else if(parts.Length==2) {
            if(ReferenceOrientationHelper.IsHorizontal(container.writingMode)) {
                horizontal.setSpecified(rc,parts[0]);
                vertical.setSpecified(rc,parts[1]);
            } else {
                vertical.setSpecified(rc,parts[1]);
                horizontal.setSpecified(rc,parts[0]);
            }
        } else {
            torbera.logging.Logger.getLogger().info("border-spacing using '"+s+"' is not supported, should be one or two values");
        }
    }
    public override string getName() {
        return BorderSpacingPropertyName();
    }
    public static string BorderSpacingPropertyName() {
        return "border-spacing";
    }
}
internal class TextDecorationProperty : OperatorHandler {
    public override string getName() {
        return TextDecorationPropertyName();
    }
    public static string TextDecorationPropertyName() {
        return "text-decoration";
    }
    /// <summary>
    /// Uses substring tests, so keywords can appear in any order in one string. For example,
    /// "underline no-overline" sets id 125 to no-overline and id 124 to underline, and leaves id
    /// 126 untouched.
    /// </summary>
    public override void createRealProperties(PdfWriter rc,FormattingObject container,string s) {
        if(StringUtil.IsNullOrEmpty(s)) {
            return ;
        }
        // The "no-" form is tested first because "no-overline" also contains "overline"; reversing
        // the two tests would turn a negation into the positive keyword.
        if(s.IndexOf("no-overline")!=-1) {
            this.SetLonghand(rc,container,(short)125,"no-overline",PropertyValueWidths.ValueWidth1);
        } else if(s.IndexOf("overline")!=-1) {
            this.SetLonghand(rc,container,(short)125,"overline",PropertyValueWidths.ValueWidth1);
        }
        if(s.IndexOf("no-underline")!=-1) {
            this.SetLonghand(rc,container,(short)124,"no-underline",PropertyValueWidths.ValueWidth1);
        } else if(s.IndexOf("underline")!=-1) {
            this.SetLonghand(rc,container,(short)124,"underline",PropertyValueWidths.ValueWidth1);
        }
        if(s.IndexOf("no-line-through")!=-1) {
            this.SetLonghand(rc,container,(short)126,"no-line-through",PropertyValueWidths.ValueWidth1);
        } else if(s.IndexOf("line-through")!=-1) {
            this.SetLonghand(rc,container,(short)126,"line-through",PropertyValueWidths.ValueWidth1);
        }
    }
}
internal class BleedWidthProperty : CompoundBoxProperty {
    /// <summary>
    /// The same id fills both the absolute and the relative slot of each side pair, so each
    /// SetLonghands call receives one id twice.
    /// </summary>
    public BleedWidthProperty():base(292,295,294,293,292,295,294,293,PropertyValueWidths.ValueWidth12) {
    }
    public override string getName() {
        return BleedWidthPropertyName();
    }
    public static string BleedWidthPropertyName() {
        return "ibex:bleed-width";
    }
}
internal class TrimWidthProperty : CompoundBoxProperty {
    public TrimWidthProperty():base(297,300,299,298,297,300,299,298,PropertyValueWidths.ValueWidth13) {
    }
    public override string getName() {
        return TrimWidthPropertyName();
    }
    public static string TrimWidthPropertyName() {
        return "ibex:trim-width";
    }
}
/// <summary>
/// Base for page masters that can be named in a page sequence. It holds the master name, and reset
/// is a no-op unless a subclass overrides it.
/// </summary>
internal abstract class PageMasterReferenceBase : FormattingObject {
    private string masterName;
    /// <summary>
    /// Implementations return the name of the simple page master to use for the given page number.
    /// </summary>
    public abstract string getCurrentSimplePageMasterName(int logicalPageNumber);
    public PageMasterReferenceBase(PdfWriter rc,string name):base(rc) {
        masterName=name;
    }
    public string GetMasterName() {
        return masterName;
    }
    public void SetMasterName(string name) {
        masterName=name;
    }
    public virtual void reset() {
    }
}
/// <summary>
/// Base for the children of a PageSequenceMaster. Each child gets its name from its owner, so
/// SetSequence must run before GetMasterName; PageSequenceMaster.AddSubsequence does this.
/// </summary>
internal abstract class PageMasterChildBase : FormattingObject {
    private PageSequenceMaster sequence;
    public abstract string getCurrentSimplePageMasterName(PageStateSummary stateSummary);
    public abstract bool completed();
    public abstract void reset();
    public PageMasterChildBase(PdfWriter rc):base(rc) {
    }
    internal void SetSequence(PageSequenceMaster owner) {
        sequence=owner;
    }
    public string GetMasterName() {
        // If no owner has been set, sequence is null and this call throws a
        // NullReferenceException.
        return sequence.GetMasterName();
    }
}
internal partial class SingleMasterReference : PageMasterChildBase {
    public SingleMasterReference(PdfWriter rc):base(rc) {
        // usageCount is declared in another part of this partial class; reset sets it back to the
        // same starting value.
        this.usageCount=0;
    }
    public override void reset() {
        this.usageCount=0;
    }
}
internal partial class RepeatableMasterReference : PageMasterChildBase {
    private int repeatCount;
    public RepeatableMasterReference(PdfWriter rc):base(rc) {
        pageIndex=0;
    }
    public override void reset() {
        pageIndex=0;
        this.repeatCount=0;
    }
    /// <summary>
    /// Reports true once repeatCount reaches the integer value of property 187. For example, with a
    /// value of 3 it is false at counts 0 to 2 and true from 3 on. Only reset changes repeatCount
    /// in the code shown here.
    /// </summary>
    public override bool completed() {
        xslfo.properties.Property maximumRepeats=getProperty(187);
        if(this.repeatCount>=maximumRepeats.getInteger()) {
            return true;
        }
        return false;
    }
}
/// <summary>
/// Holds the per-page facts that conditional master selection tests. firstPage, lastPage and
/// pageNumber start as false, false and 0 until their setters are called.
/// </summary>
internal class PageStateSummary {
    private bool firstPage;
    private bool lastPage;
    private int pageNumber;
    private bool blankPage;
    private int pagesAdvanced=0;
    public PageStateSummary() {
        blankPage=false;
    }
    /// <summary>
    /// Moving to the next page clears the first-page flag; pagesAdvanced counts these moves, and
    /// nothing shown here reads it.
    /// </summary>
    public void AdvancePage() {
        firstPage=false;
        pagesAdvanced++;
    }
    public bool IsOddPage() {
        // Any number not divisible by 2 counts as odd, so 3 and -1 give true while 0 and 4 give
        // false.
        return !(pageNumber%2==0);
    }
    public bool IsFirstPage() {
        return firstPage;
    }
    public bool IsLastPage() {
        return lastPage;
    }
    public bool IsBlankPage() {
        return blankPage;
    }
    public void SetFirstPage(bool value) {
        firstPage=value;
    }
    public void SetLastPage(bool value) {
        lastPage=value;
    }
    public void SetBlankPage(bool value) {
        blankPage=value;
    }
    public void SetPageNumber(int value) {
        pageNumber=value;
    }
}
/// <summary>
/// Chooses, page by page, among conditional page master references in the order they were added.
/// completed always returns false, so this child never reports itself finished.
/// </summary>
internal class RepeatableMasterAlternatives : PageMasterChildBase {
    private VisitableList conditionalReferences=new VisitableList();
    public RepeatableMasterAlternatives(PdfWriter rc):base(rc) {
    }
    public override void reset() {
    }
    public override bool completed() {
        return false;
    }
    /// <summary>
    /// Makes two passes over the references: first MatchesPage with false, then MatchesPage with
    /// true as a fallback; the first match wins in each pass. A warning is logged when the strict
    /// pass finds nothing on the first page. The result is null if neither pass matches. The page
    /// state is advanced on every call, so calling this more than once per page marks later pages
    /// as not first.
    /// </summary>
    public override string getCurrentSimplePageMasterName(PageStateSummary stateSummary) {
        string masterName=null;
        foreach(ConditionalPageMaster reference in conditionalReferences) {
            if(reference.MatchesPage(stateSummary,false)) {
                // Property 186 is read as the master name that this reference points to.
                masterName=reference.getProperty(186).getString((FormattingObject)reference);
                break;
            }
        }
        if(masterName==null) {
            if(stateSummary.IsFirstPage()) {
                torbera.logging.Logger.getLogger().warning("Error in fo:repeatable-page-master-alternatives, no fo:conditional-page-master-reference matches for first page");
            }
            foreach(ConditionalPageMaster fallback in conditionalReferences) {
                if(fallback.MatchesPage(stateSummary,true)) {
                    masterName=fallback.getProperty(186).getString((FormattingObject)fallback);
                    break;
                }
            }
        }
        stateSummary.AdvancePage();
        return masterName;
    }
    internal void AddConditionalReference(ConditionalPageMaster reference) {
        conditionalReferences.Add(reference);
    }
    /// <summary>
    /// Walks the references in order and returns the name of the first one whose position, property
    /// 191, is "last". It returns null if a "rest" or "any" reference comes first, or a "first" one
    /// when includeFirst is set. For example, with references [first, last], false gives the last
    /// one's name and true gives null.
    /// </summary>
    public string findLastMasterName(bool includeFirst) {
        if(conditionalReferences==null||conditionalReferences.Size()==0) {
            return null;
        }
        foreach(ConditionalPageMaster reference in conditionalReferences) {
            string pagePosition=reference.getProperty(191).getString((FormattingObject)reference);
            if("last".Equals(pagePosition)) {
                return reference.getProperty(186).getString((FormattingObject)reference);
            }
            if(includeFirst&&"first".Equals(pagePosition)) {
                return null;
            }
            if("rest".Equals(pagePosition)) {
                return null;
            }
            if("any".Equals(pagePosition)) {
                return null;
            }
        }
        return null;
    }
}
internal partial class PageSequenceMaster : PageMasterReferenceBase {
    /// <summary>
    /// subsequenceIndex, which reset clears, is declared in another part of this partial class.
    /// </summary>
    private PageMasterChildBase currentSubsequence;
    private PageMasterChildBase previousSubsequence;
    private string currentMasterName;
    private System.Collections.IEnumerator subsequenceEnumerator;
    /// <summary>
    /// One page-state object is shared across the whole sequence; reset restores its flags, and
    /// RepeatableMasterAlternatives advances it as pages are chosen.
    /// </summary>
    private PageStateSummary pageState=new PageStateSummary();
    private VisitableList subsequences=new VisitableList();
    public PageSequenceMaster(PdfWriter rc,string name):base(rc,name) {
        // Field initializers have already run, so subsequences exists but is empty; this call only
        // clears the index and sets up the page-state flags.
        reset();
    }
    /// <summary>
    /// Resets every child before the shared page state, so a new page sequence starts from the
    /// first subsequence with fresh counters and the first-page flag set.
    /// </summary>
    public override void reset() {
        subsequenceIndex=0;
        foreach(PageMasterChildBase child in subsequences) {
            child.reset();
        }
        pageState.SetFirstPage(true);
        pageState.SetLastPage(false);
        pageState.SetBlankPage(false);
    }
    /// <summary>
    /// A null child is ignored. Otherwise the child is appended and given this master as its owner,
    /// which its GetMasterName relies on.
    /// </summary>
    public void AddSubsequence(PageMasterChildBase child) {
        if(child!=null) {
            subsequences.Add(child);
            child.SetSequence(this);
        }
    }
    /// <summary>
    /// Only RepeatableMasterAlternatives children are consulted, in order, and the first non-null
    /// name they give is returned; single and repeatable references never contribute.
    /// </summary>
    public string findLastMasterName(bool includeFirst) {
        if(subsequences==null||subsequences.Size()==0) {
            return null;
        }
        foreach(PageMasterChildBase child in subsequences) {
            if(child is RepeatableMasterAlternatives) {
                RepeatableMasterAlternatives alternatives=(RepeatableMasterAlternatives)child;
                string masterName=alternatives.findLastMasterName(includeFirst);
                if(masterName!=null) {
                    return masterName;
                }
            }
        }
        return null;
    }
}
internal class UtilityHolder {
    /// <summary>
    /// The private constructor stops other code from creating instances, and the class has no other
    /// members.
    /// </summary>
    private UtilityHolder() {
    }
}
internal class SimplePageMaster : PageMasterReferenceBase {
    private xslfo.collections.GenericMap regionsByName=new xslfo.collections.GenericMap();
    /// <summary>
    /// Has one slot per region type, indexed by the regionIndex given to AddRegion, so indexes must
    /// be 0 to 4 or the array access throws.
    /// </summary>
    private RegionBlock[] regions=new RegionBlock[5];
    public SimplePageMaster(PdfWriter rc,string name):base(rc,name) {
    }
    /// <summary>
    /// Rejects a second region with the same name (property 194) and a second region in the same
    /// slot. Both checks run before anything is stored, so a rejected region leaves both
    /// collections unchanged.
    /// </summary>
    internal void AddRegion(int regionIndex,RegionBlock region) {
        xslfo.properties.Property nameProperty=region.getProperty(194);
        string regionName=nameProperty.getString((FormattingObject)region);
        if(regionsByName.Contains(regionName)) {
            throw new torbera.exceptions.TORBERAException(region.getSourceLocation()+" Attempted to add region with name '"+regionName+"' to simple page master '"+base.GetMasterName()+"' more than once ");
        }
        if(regions[regionIndex]!=null) {
            throw new torbera.exceptions.TORBERAException(region.getSourceLocation()+" Attempted to add two regions of the same type to simple page master '"+base.GetMasterName()+"'");
        }
        regionsByName[regionName]=region;
        regions[regionIndex]=region;
    }
    /// <summary>
    /// Returns the live region array itself, so changes made by the caller affect this master.
    /// Slots for regions that were never added are null.
    /// </summary>
    internal RegionBlock[] GetMasterName() {
        return regions;
    }
    /// <summary>
    /// A simple master uses the same layout on every page, so the page number is ignored and its
    /// own name is returned.
    /// </summary>
    public override string getCurrentSimplePageMasterName(int logicalPageNumberIgnored) {
        return base.GetMasterName();
    }
}
internal class SimplePageMasterElementHandler : FoElementHandler {
    /// <summary>
    /// Handles the start of a simple page master element. It is accepted only at top level and must
    /// have a master-name. The master is built and its attributes are applied before it is
    /// registered with the parser. It then becomes the current flow area, so nested region elements
    /// can find it.
    /// </summary>
    public override void start(XmlContext context,xslfo.collections.GenericMap attrs) {
        if(!context.SaxImpl.IsTopFlow()) {
            throw new torbera.exceptions.TORBERAException(context.GetLocationInfo()+" found fo:simple-page-master element not inside fo:layout-master-set element ");
        }
        string masterName=attrs.getString("master-name");
        if(masterName==null) {
            throw new System.Exception("fo:simple-page-masteris missing master-name");
        }
        SimplePageMaster master=new SimplePageMaster(context.Renderer,masterName);
        master.applyAttributes(context,attrs);
        master.pageBase=context.GetCurrentOffset();
        context.SaxImpl.AddPageMaster(master);
        context.SetFlowArea(master);
    }
}
internal class SinglePageMasterReferenceHandler : FoElementHandler {
    /// <summary>
    /// Requires a master-reference attribute and an enclosing PageSequenceMaster as the current
    /// flow area. It adds the new reference to that sequence, which also sets the reference's
    /// owner, and then makes the reference the current flow area.
    /// </summary>
    public override void start(XmlContext context,xslfo.collections.GenericMap attrs) {
        string masterReference=attrs.getString("master-reference");
        if(masterReference==null) {
            throw new System.Exception("fo:single-page-master-reference is missing master-reference");
        }
        object flowArea=context.GetFlowArea();
        if(!(flowArea is PageSequenceMaster)) {
            throw new torbera.exceptions.TORBERAException(context.GetLocationInfo()+" Found fo:single-page-master-reference not contained in a fo:page-sequence-master");
        }
        PageSequenceMaster sequenceMaster=(PageSequenceMaster)flowArea;
        SingleMasterReference reference=new SingleMasterReference(context.Renderer);
        reference.applyAttributes(context,attrs);
        sequenceMaster.AddSubsequence(reference);
        context.SetFlowArea(reference);
    }
}
internal class LayoutElement : LineBreakElement {
    public LayoutElement(PdfWriter rc):base(rc) {
    }
}
/// <summary>
/// Holds a minimum, optimum and maximum length. Normalize restores the order minimum ≤ optimum ≤
/// maximum by raising values, never by lowering them.
/// </summary>
internal class SpaceRange {
    private int minimum;
    private int maximum;
    private int optimum;
    public int GetMinimum() {
        return minimum;
    }
    public int GetMaximum() {
        return maximum;
    }
    public int GetOptimum() {
        return optimum;
    }
    public void SetValues(int min,int opt,int max) {
        minimum=min;
        optimum=opt;
        maximum=max;
    }
    public void SetUniform(int value) {
        minimum=value;
        optimum=value;
        maximum=value;
    }
    /// <summary>
    /// Reduces only the optimum and clamps it at zero; minimum and maximum are left as they are.
    /// For example, an optimum of 4 shrunk by 10 becomes 0.
    /// </summary>
    public void Shrink(int amount) {
        optimum-=amount;
        optimum=System.Math.Max(0,optimum);
    }
    /// <summary>
    /// Adds the other range's three values into this one and returns this same instance, so the
    /// receiver is changed in place.
    /// </summary>
    public SpaceRange Add(SpaceRange other) {
        optimum+=other.optimum;
        maximum+=other.maximum;
        minimum+=other.minimum;
        return this;
    }
    /// <summary>
    /// With minimum 5, optimum 3 and maximum 4, the first test raises the optimum to 5, the second
    /// raises the maximum to 5, and the third then finds nothing to change, which gives 5, 5, 5.
    /// </summary>
    public void Normalize() {
        if(minimum>optimum) {
            optimum=minimum;
        }
        if(minimum>maximum) {
            maximum=minimum;
        }
        if(optimum>maximum) {
            maximum=optimum;
        }
    }
}
/// <summary>
/// Reads one block's space values into a SpaceRange, together with its force and precedence
/// settings and whether the space counts as present.
/// </summary>
internal class SpaceBlockCursor : System.ICloneable {
    private FormattingObject sourceBlock;
    private int blockOffset;
    private string precedenceKeyword;
    private int precedence;
    private bool hasSpacing;
    private SpaceRange spacing=new SpaceRange();
    /// <summary>
    /// Adds the other cursor's range into this cursor's own range in place, and returns this
    /// cursor.
    /// </summary>
    public SpaceBlockCursor Combine(SpaceBlockCursor other) {
        spacing.Add(other.GetSpacing());
        return this;
    }
    public SpaceRange GetSpacing() {
        return spacing;
    }
    public int GetConditionality() {
        return precedence;
    }
    /// <summary>
    /// MemberwiseClone is shallow, so the clone shares the same SpaceRange object, and shrinking or
    /// combining one also changes the other.
    /// </summary>
    public object Clone() {
        return base.MemberwiseClone();
    }
    /// <summary>
    /// First reads the block's space through PopulateBefore. A non-zero length in property 81 then
    /// replaces that range with a uniform value and marks the space as present.
    /// </summary>
    public static SpaceBlockCursor CreateBefore(BlockBox block) {
        SpaceBlockCursor cursor=new SpaceBlockCursor();
        cursor.PopulateBefore(block);
        cursor.sourceBlock=block;
        int margin=block.getProperty(81).getMps((FormattingObject)block);
        if(margin!=0) {
            cursor.GetSpacing().SetValues(margin,margin,margin);
            cursor.hasSpacing=true;
        }
        return cursor;
    }
    /// <summary>
    /// Works like CreateBefore but uses property 80. If no space was found, it still counts space
    /// as present when the parent is a table cell with pending borders on its before edge.
    /// </summary>
    public static SpaceBlockCursor CreateAfter(BlockBox block) {
        SpaceBlockCursor cursor=new SpaceBlockCursor();
        cursor.sourceBlock=block;
        cursor.PopulateAfter(block);
        int margin=block.getProperty(80).getMps((FormattingObject)block);
        if(margin!=0) {
            cursor.spacing.SetUniform(margin);
            cursor.hasSpacing=true;
        }
        if(!cursor.hasSpacing) {
            FormattingObject parent=block.getParent();
            if(parent!=null&&parent is TableCell) {
                TableCell cell=(TableCell)parent;
                if(cell.layoutTraits.BeforeEdge.PendingBorders>0) {
                    cursor.hasSpacing=true;
                }
            }
        }
        return cursor;
    }
    protected void SetSpacing(SpaceRange range) {
        spacing=range;
    }
    /// <summary>
    /// A null block gives a zero range. A block whose border is suppressed and which does not
    /// retain this space leaves the cursor as it was; for a new cursor that means zeros with no
    /// space present.
    /// </summary>
    public void PopulateAfter(BlockBox block) {
        if(block==null) {
            spacing.SetValues(0,0,0);
            return ;
        }
        if(block.getBorderSuppressed()&&!block.retainsSpaceAfter()) {
            return ;
        }
        populateFromBlock(block,(short)84,(short)80);
    }
    public void PopulateBefore(BlockBox block) {
        if(block==null) {
            spacing.SetValues(0,0,0);
            return ;
        }
        if(block.getBorderSuppressed()&&!block.retainsSpaceBefore()) {
            return ;
        }
        populateFromBlock(block,(short)85,(short)81);
    }
    /// <summary>
    /// Uses absoluteId only when that property is specified and baseId is not; otherwise baseId
    /// wins. A conditional length supplies separate minimum, optimum and maximum values, along with
    /// force or precedence and a retain flag. A plain length fills all three values and always
    /// counts as present. The range is normalized at the end.
    /// </summary>
    public virtual void populateFromBlock(BlockBox block,short baseId,short absoluteId) {
        blockOffset=block.startOffset;
        short propertyId=baseId;
        if(block.isPropertySpecified(absoluteId)&&!block.isPropertySpecified(baseId)) {
            propertyId=absoluteId;
        }
        int minimum=0;
        int maximum=0;
        int optimum=0;
        xslfo.properties.Property space=block.getProperty(propertyId);
        if(space is ConditionalLengthProperty) {
            minimum=((xslfo.properties.Property)space).get(281).getMps((FormattingObject)block);
            optimum=((xslfo.properties.Property)space).get(283).getMps((FormattingObject)block);
            maximum=((xslfo.properties.Property)space).get(282).getMps((FormattingObject)block);
            // Component 193 either forces the space, recorded as the "force" keyword, or gives an
            // integer precedence. When it is auto, the precedence stays at its earlier value.
            SpacePrecedenceProperty precedenceProperty=(SpacePrecedenceProperty)(((xslfo.properties.Property)space).get(193));
            if(((ForceProperty)precedenceProperty).IsForced()) {
                precedenceKeyword="force";
            } else if(!precedenceProperty.isAuto()) {
                precedence=((xslfo.properties.Property)precedenceProperty).getInteger();
            }
            SpaceRetainProperty retainProperty=(SpaceRetainProperty)(((xslfo.properties.Property)space).get(284));
            // When component 284 is auto, hasSpacing is not changed, so on a new cursor a
            // conditional space with auto retain counts as absent.
            if(!retainProperty.isAuto()) {
                hasSpacing=((xslfo.properties.Property)retainProperty).getBool();
            }
        } else {
            int length=space.getMps((FormattingObject)block);
            optimum=length;
            maximum=length;
            minimum=length;
            hasSpacing=true;
        }
        spacing.SetValues(minimum,optimum,maximum);
        spacing.Normalize();
    }
    public virtual bool isForced() {
        return "force".Equals(precedenceKeyword);
    }
    public bool IsSpacingAbsent() {
        return !hasSpacing;
    }
    public void ReduceSpacing(int amount) {
        spacing.Shrink(amount);
    }
}
/// <summary>
/// Carries spacing state from one block to the next within a sequence, through repeated Resolve
/// calls. CreateNested passes state from a parent to its children, and Merge and the
/// ApplySpaceAfter methods combine state back again.
/// </summary>
internal class SpaceResolver : System.ICloneable {
    public bool hasPendingBreak;
    public int resolvedSpace;
    public int nestingLevel;
    public int spaceBefore;
    public int conditionality;
    public bool isForced;
    public bool hasSpacing;
    public int precedingSpace;
    public bool isSuppressed;
    public bool wasSuppressed;
    public bool collapsesSpace;
    public object Clone() {
        SpaceResolver copy=null;
        copy=(SpaceResolver)base.MemberwiseClone();
        return copy;
    }
    /// <summary>
    /// The order matters. The break check and ResolveSpacing use spaceBefore as stored by the
    /// previous call, and StoreSpaceBefore then overwrites it from the current block for the next
    /// call. Blocks must therefore be passed in sequence.
    /// </summary>
    public void Resolve(BlockBox previous,BlockBox current) {
        if(this.collapsesSpace) {
            hasPendingBreak=false;
            // A pending break is set only when space collapses. It is set at the start, with no
            // previous block, and when property 147 differs between the two blocks.
            if(previous==null) {
                hasPendingBreak=true;
            } else if(HasDifferentBreakValue(previous,current)) {
                hasPendingBreak=true;
            }
        }
        this.ResolveSpacing(previous,current);
        this.StoreSpaceBefore(current);
    }
    /// <summary>
    /// The current block's value is read through PopulateAfter. With no previous block, the
    /// resolved space is its optimum minus precedingSpace, but suppression can force it to zero
    /// first. With a previous block, it is combined with the stored spaceBefore by CombineWith.
    /// </summary>
    public void ResolveSpacing(BlockBox previous,BlockBox current) {
        SpaceBlockCursor cursor=new SpaceBlockCursor();
        cursor.PopulateAfter(current);
        if(previous==null) {
            if(hasPendingBreak&&current!=null) {
                FormattingObject parent=current.getParent();
                if(parent!=null) {
                    // One FlowNode level is skipped, so the positioning test applies to the
                    // container around the flow.
                    if(parent is FlowNode) {
                        parent=parent.getParent();
                    }
                    // Under a positioned container, a start with no space present resolves to zero
                    // and marks the resolver suppressed. Any space that is present clears both
                    // suppression flags.
                    if(parent is IPositioned) {
                        if(cursor.IsSpacingAbsent()) {
                            resolvedSpace=0;
                            isSuppressed=true;
                            return ;
                        }
                        isSuppressed=false;
                        wasSuppressed=false;
                    } else if(wasSuppressed) {
                        if(cursor.IsSpacingAbsent()) {
                            resolvedSpace=0;
                            return ;
                        }
                        isSuppressed=false;
                        wasSuppressed=false;
                    }
                }
            }
            // Space already provided by the parent is subtracted. For example, an optimum of 12000
            // with a precedingSpace of 5000 gives 7000, while a precedingSpace of 15000 clamps the
            // result to 0.
            resolvedSpace=cursor.GetSpacing().GetOptimum()-this.precedingSpace;
            if(resolvedSpace<0) {
                resolvedSpace=0;
            }
        } else {
            this.CombineWith(cursor);
        }
    }
    /// <summary>
    /// Records the current block's space for the next Resolve or Merge: its optimum, its
    /// precedence, whether it is forced, and whether space is present.
    /// </summary>
    private void StoreSpaceBefore(BlockBox current) {
        SpaceBlockCursor cursor=new SpaceBlockCursor();
        cursor.PopulateBefore(current);
        hasSpacing=!cursor.IsSpacingAbsent();
        this.spaceBefore=cursor.GetSpacing().GetOptimum();
        this.conditionality=cursor.GetConditionality();
        isForced=cursor.isForced();
    }
    /// <summary>
    /// Picks the resolved space by precedence. If both are forced, the two are added. If only one
    /// is forced, that one wins. Otherwise the higher conditionality wins, and on a tie the larger
    /// of the two applies. For example, a stored 6 against an optimum of 10 at equal precedence
    /// gives 10.
    /// </summary>
    private void CombineWith(SpaceBlockCursor cursor) {
        if(isForced&&cursor.isForced()) {
            resolvedSpace=this.spaceBefore+cursor.GetSpacing().GetOptimum();
        } else if(isForced) {
            resolvedSpace=this.spaceBefore;
        } else if(cursor.isForced()) {
            resolvedSpace=cursor.GetSpacing().GetOptimum();
        } else if(this.conditionality>cursor.GetConditionality()) {
            resolvedSpace=this.spaceBefore;
        } else if(this.conditionality<cursor.GetConditionality()) {
            resolvedSpace=cursor.GetSpacing().GetOptimum();
        } else {
            int optimum=cursor.GetSpacing().GetOptimum();
            // At a pending break in collapsing mode, a side with no space present counts as zero
            // before the maximum is taken.
            if(this.collapsesSpace&&hasPendingBreak) {
                if(cursor.IsSpacingAbsent()) {
                    optimum=0;
                }
                if(!hasSpacing) {
                    this.spaceBefore=0;
                }
            }
            resolvedSpace=System.Math.Max(this.spaceBefore,optimum);
        }
    }
    /// <summary>
    /// Builds the resolver for a block's children. It starts with a pending break one level deeper
    /// and keeps the collapse setting. Suppression is handed down only while this resolver has a
    /// pending break, and it is then cleared here. When the block has its own space-before or
    /// border, precedingSpace is 0, so the children's first space is not reduced.
    /// </summary>
    public SpaceResolver CreateNested(BlockBox block) {
        SpaceResolver nested=new SpaceResolver();
        nested.hasPendingBreak=true;
        nested.nestingLevel=nestingLevel+1;
        nested.collapsesSpace=this.collapsesSpace;
        if(hasPendingBreak) {
            nested.wasSuppressed=isSuppressed;
            nested.isSuppressed=isSuppressed;
        }
        isSuppressed=false;
        if(block!=null&&block.hasSpaceBeforeOrBorder()) {
            nested.precedingSpace=0;
        } else {
            nested.precedingSpace=resolvedSpace;
        }
        return nested;
    }
    /// <summary>
    /// Combines another resolver's stored spaceBefore into this one by the same precedence rules as
    /// CombineWith. Forced values are added together or take over. A higher conditionality keeps
    /// this value, and a lower one adopts both the value and the conditionality of the other. Equal
    /// conditionality keeps the larger value.
    /// </summary>
    public void Merge(SpaceResolver other) {
        if(isForced&&other.isForced) {
            this.spaceBefore+=other.spaceBefore;
        } else if(isForced) {
            return ;
        } else if(other.isForced) {
            this.spaceBefore=other.spaceBefore;
            isForced=true;
            return ;
        } else if(this.conditionality>other.conditionality) {
            return ;
        } else if(this.conditionality<other.conditionality) {
            this.spaceBefore=other.spaceBefore;
            this.conditionality=other.conditionality;
            return ;
        } else {
            this.spaceBefore=System.Math.Max(this.spaceBefore,other.spaceBefore);
        }
    }
    /// <summary>
    /// Handles a child's trailing space once the child is done. If the block has space-after or a
    /// border, the value is placed on the block's last child, unless the block is positioned and
    /// the child has no space present. The child's value is then zeroed so it cannot be merged
    /// again. Otherwise the value is merged into this resolver.
    /// </summary>
    public void ApplySpaceAfter(PdfWriter rc,SpaceResolver childSpacing,BlockBox block) {
        if(childSpacing.spaceBefore>0) {
            if(block!=null&&block.hasSpaceAfterOrBorder()) {
                bool applyToChild=true;
                if(block is IPositioned&&!childSpacing.hasSpacing) {
                    applyToChild=false;
                }
                if(applyToChild) {
                    block.setSpaceAfterOnLastChild(rc,childSpacing.spaceBefore);
                }
                childSpacing.spaceBefore=0;
            } else {
                this.Merge(childSpacing);
            }
        }
    }
    /// <summary>
    /// Only the larger of the two spaces is kept, and ties go to the second. For example, 4 and 4
    /// choose secondSpacing and secondBlock. That value is then placed on the target's last child
    /// or merged, as in ApplySpaceAfter.
    /// </summary>
    public void ApplyConditionalSpaceAfter(PdfWriter rc,SpaceResolver firstSpacing,SpaceResolver secondSpacing,BlockBox firstBlock,BlockBox secondBlock) {
        if(firstSpacing.spaceBefore<=0&&secondSpacing.spaceBefore<=0) {
            return ;
        }
        SpaceResolver largerSpacing=null;
        BlockBox targetBlock=null;
        if(firstSpacing.spaceBefore>secondSpacing.spaceBefore) {
            largerSpacing=firstSpacing;
            targetBlock=firstBlock;
        } else {
            largerSpacing=secondSpacing;
            targetBlock=secondBlock;
        }
        if(targetBlock!=null&&targetBlock.hasSpaceAfterOrBorder()) {
            targetBlock.setSpaceAfterOnLastChild(rc,largerSpacing.spaceBefore);
            largerSpacing.spaceBefore=0;
        } else {
            this.Merge(largerSpacing);
        }
    }
    /// <summary>
    /// Compares the two blocks' property 147 values as strings. It reports false whenever either
    /// block is null.
    /// </summary>
    private bool HasDifferentBreakValue(BlockBox previous,BlockBox current) {
        bool different=false;
        if(previous!=null&&current!=null) {
            string previousValue=previous.getProperty(147).getString((FormattingObject)previous);
            string currentValue=current.getProperty(147).getString((FormattingObject)current);
            if(!previousValue.Equals(currentValue)) {
                different=true;
            }
        }
        return different;
    }
    /// <summary>
    /// Reports a difference only when both areas exist and exactly one of them is fully enabled.
    /// </summary>
    private bool DifferInFullSpan(SpanAreaBase first,SpanAreaBase second) {
        bool different=false;
        if(first!=null&&second!=null) {
            different=!(first.IsFullyEnabled()==second.IsFullyEnabled());
        }
        return different;
    }
}
internal class SpanLayoutFactory {
    private SpanLayoutFactory() {
    }
    /// <summary>
    /// A block that spans all columns gets a single-column area; every other block gets a
    /// multi-column area.
    /// </summary>
    public static SpanAreaBase CreateSpanArea(PdfWriter rc,BlockBox block) {
        if(block.isSpanAll()) {
            return new SingleColumnSpanArea(rc);
        }
        return new MultiColumnSpanArea(rc);
    }
}
internal abstract partial class SpanAreaBase : BlockBox, IPositioned {
    protected int spanCount;
    protected bool fullyEnabled;
    public abstract BlockBox getLargestFirstBlockAfterFormatting();
    public abstract BlockBox getLargestLastBlockAfterFormatting();
    public abstract bool formatAndSplit(LayoutState pc,RegionArea region,int bpdLimit,bool discard,SpaceResolver childSpacing,VisitableList overflowBlocks,bool rearrangeForSmallerHeight);
    protected VisitableList blocks=new VisitableList();
    public SpanAreaBase(PdfWriter rc):base(rc) {
    }
    public virtual void reverseColumnsforRTL(PdfWriter rc,RegionArea region) {
    }
    /// <summary>
    /// Logs the span mode and the number of blocks, then the vertical position of the area and of
    /// each block it holds.
    /// </summary>
    public void DumpState() {
        string spanMode="all";
        if(!fullyEnabled) {
            spanMode="none";
        }
        torbera.logging.Logger.getLogger().info("DUMP: sra:"+spanMode+" count="+blocks.Size());
        foreach(BlockBox block in blocks) {
            torbera.logging.Logger.getLogger().info("sra.area_y "+yPosition+" block.area_y "+block.yPosition);
        }
    }
    public bool IsFullyEnabled() {
        return fullyEnabled;
    }
    public BlockBox GetFirstBlock() {
        if(blocks.Size()>0) {
            return (BlockBox)(blocks.PeekFirst());
        }
        return null;
    }
    public BlockBox getLastBlock() {
        if(blocks.Size()>0) {
            return (BlockBox)(blocks.PeekLast());
        }
        return null;
    }
    /// <summary>
    /// This only records the count in spanCount.
    /// </summary>
    public void setSpanCount(int count) {
        spanCount=count;
    }
    public virtual bool rearrange() {
        return false;
    }
    private void AppendBlock(BlockBox block) {
        if(block!=null) {
            blocks.AddItem(block);
        }
    }
    /// <summary>
    /// First, if the source has children with page breaks, it is laid out once with an unlimited
    /// page count. Layout continues on the returned remainder, or stops when the result is null,
    /// and in both cases the source itself is returned. Next, while the current block still
    /// contains columns, getArea splits off a next piece, which is appended along with the
    /// flag-eight marker. A null split appends the current block itself and ends the loop. Null is
    /// returned when the source had no page-break children.
    /// </summary>
    private BlockBox SplitAtPageBreaks(BlockBox source) {
        BlockBox current=source;
        BlockBox original=null;
        if(source.containsChildrenWithPageBreaks(true)) {
            PageLayoutState state=new PageLayoutState();
            state.PageCount=System.Int32.MaxValue;
            state.IsComplete=true;
            state.RenderContext=context;
            state.IsFixed=true;
            BlockBox remainder=source.getArea(state);
            if(remainder==null) {
                current=null;
                original=source;
            } else {
                current=remainder;
                original=source;
            }
        }
        if(current!=null) {
            for(;;) {
                ColumnDetector detector=new ColumnDetector();
                current.accept(detector);
                if(!detector.HasColumns()) {
                    this.AppendBlock(current);
                    break;
                }
                PageLayoutState splitState=new PageLayoutState();
                splitState.PageCount=System.Int32.MaxValue;
                splitState.IsComplete=true;
                splitState.RenderContext=context;
                splitState.IsFixed=true;
                bool hadStartFlag=current.GetFlagEight();
                BlockBox next=current.getArea(splitState);
                if(next==null) {
                    this.AppendBlock(current);
                    break;
                }
                // The flag-eight marker passes to each split-off piece when the block being split
                // had it, and the block is marked once a piece has been taken from it and it is
                // not empty.
                if(hadStartFlag) {
                    next.SetFlagEight(true);
                }
                this.AppendBlock(next);
                if(!current.isEmpty()) {
                    current.SetFlagEight(true);
                }
            }
        }
        return original;
    }
    public override void performPostLayoutExpansionAndAlignment(PdfWriter rc) {
    }
    protected override VisitableList getChildrenWhichWouldNeedToSplitForThisToSplit() {
        return null;
    }
    /// <summary>
    /// Makes the given object the parent of every block in this area, so that property lookups on
    /// those blocks resolve through it.
    /// </summary>
    public void inheritPropertiesFrom(FormattingObject parent) {
        foreach(FormattingObject block in blocks) {
            block.setParent(parent);
        }
    }
    public VisitableList GetBlocks() {
        return blocks;
    }
    /// <summary>
    /// Stores the requested space in the last block's innerStart field. It does nothing when the
    /// area holds no blocks.
    /// </summary>
    public override void setSpaceAfterOnLastChild(PdfWriter rc,int requestedSpaceAfter) {
        if(blocks!=null&&blocks.Size()>0) {
            BlockBox last=(BlockBox)(blocks.PeekLast());
            last.innerStart=requestedSpaceAfter;
        }
    }
}
