/// <summary>
/// How far the document has been rendered.
/// </summary>
internal enum RenderStage {
    Initial,
    Complete
}
