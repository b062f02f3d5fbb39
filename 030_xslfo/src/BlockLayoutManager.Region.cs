internal partial class BlockLayoutManager {
    private AreaRegion blz;
}
