/// <summary>
/// Base bidirectional embedding level of a paragraph.
/// </summary>
internal enum EmbeddingLevel {
}
