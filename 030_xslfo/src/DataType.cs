/// <summary>
/// Type of the value an expression token carries.
/// </summary>
internal enum DataType {
    None,
    Number,
    Length,
    String
}
