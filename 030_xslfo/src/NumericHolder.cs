/// <summary>
/// A plain holder of a double and raw bit fields. HasRawBits is true whenever RawBits is nonzero.
/// </summary>
class NumericHolder {
    public double Value;
    public long RawBits;
    public short LeadingBits;	
    public short TrailingBits;	
    public bool HasRawBits() { return RawBits != 0 ; }
}
