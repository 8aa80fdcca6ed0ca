namespace SeldeTra.Interfaces
{
    public interface IViewModel
    {
        /// <summary>
        /// Called by the main window as it closes.
        /// </summary>
        void OnClosing();
    }
}
