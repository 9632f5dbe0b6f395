namespace PDFMover
{
    /// <summary>
    /// Sends a file as an e-mail attachment through Simple MAPI.
    /// </summary>
    internal static class SendMailMapi
    {
    }
}
