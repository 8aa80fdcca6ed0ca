namespace SeldeTra.VmHelpers
{
    /// <summary>
    /// Created, the default, is a new row; Unchanged a row read from the URL file.
    /// </summary>
    public enum CrudState
    {
        Created,
        Unchanged,
        Updated
    }
}
