/// <summary>
/// Looks up handler objects for shorthand and compound properties by integer index. The constructor
/// fills 23 of the 305 slots: 231 to 247, 249 to 252, 296 and 301. Slot 248 and every other index
/// stay null. GetOperator returns null both for an index outside 0 to 304 and for an unfilled slot,
/// so callers must treat null as meaning there is no handler. Each handler is created once per
/// table.
/// </summary>
internal class OperatorTable {
    private OperatorHandler[] operators = new OperatorHandler[305];

    public OperatorTable() {
        operators[231] = new BackgroundProperty();
        operators[232] = new BackgroundPositionShorthandHandler();
        operators[233] = new BorderShorthandHandler();
        operators[234] = new BorderBottomShorthandHandler();
        operators[236] = new BorderLeftProperty();
        operators[237] = new BorderRightProperty();
        operators[238] = new BorderStyleProperty();
        operators[235] = new BorderColorProperty();
        operators[239] = new BorderSpacingProperty();
        operators[240] = new BorderTopProperty();
        operators[241] = new BorderWidthProperty();
        operators[243] = new FontShorthandHandler();
        operators[244] = new MarginProperty();
        operators[245] = new PaddingProperty();
        operators[246] = new PageBreakAfterProperty();
        operators[247] = new PageBreakBeforeProperty();
        operators[249] = new PositionProperty();
        operators[250] = new SizeProperty();
        operators[251] = new VerticalAlignProperty();
        operators[252] = new WhiteSpaceProperty();
        operators[242] = new TextDecorationProperty();
        operators[296] = new BleedWidthProperty();
        operators[301] = new TrimWidthProperty();
    }

    public OperatorHandler GetOperator(int index) {
        if (index < 0 || index >= operators.Length) {
            return null;
        }

        return operators[index];
    }
}
