/// <summary>
/// Plain row and column pair; Column starts at -1 and Row at 0.
/// </summary>
internal class CellPosition {
                        public int Row;
                        public int Column = -1;}
