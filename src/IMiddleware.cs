namespace AsmIDE
{
    /// <summary>
    /// Lets a file list open a file in the main window.
    /// </summary>
    public interface IMiddleware
    {
        void insertFile(string filename);
    }
}
