  /// <summary>
  /// font-height stacking: every line takes the block's line height, whatever it holds.
  /// </summary>
  internal abstract partial class AbstractLinePositioner {
    public override void stackImpl(BlockBox block, VisitableList lines) {
      foreach(BlockArea2 line in lines) {
        line.blockSize = this.lineHeight;
      }
    }
  }
