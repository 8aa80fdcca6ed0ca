namespace SeldeTra.Model
{
    /// <summary>
    /// One address of the URL file, and whether a refresh reads it.
    /// </summary>
    public class Feed
    {
        public string Url { get; set; }

        public bool IsIncluded { get; set; }
    }
}
