/// <summary>
/// The writer's page setup object, created with the writer and handed out by
/// PdfWriter.GetPageSetup. Nothing in this code base stores settings in it.
/// </summary>
internal class PageSetup
{
}
