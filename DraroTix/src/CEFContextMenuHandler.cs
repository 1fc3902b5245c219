namespace DraroTix
{
    /// <summary>
    /// Context menu handler of the embedded browser.
    /// </summary>
    internal class CEFContextMenuHandler : CefSharp.IContextMenuHandler
    {
    }
}
