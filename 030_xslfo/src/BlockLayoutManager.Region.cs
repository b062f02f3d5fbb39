internal partial class BlockLayoutManager {
    private AreaRegion areaRegion;
}
