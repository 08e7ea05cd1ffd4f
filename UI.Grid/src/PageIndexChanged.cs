namespace UI.Grid
{
    /// <summary>
    /// Raised by a navigator when its page changes; the index is zero-based.
    /// </summary>
    public delegate void PageIndexChanged(object sender, int pageIndex);
}
