namespace PDFMover
{
    /// <summary>
    /// Text search in the open document.
    /// </summary>
    internal static class SearchText
    {
    }
}
