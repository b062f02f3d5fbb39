internal partial class RegionArea {
    private RegionType regionType;
}
