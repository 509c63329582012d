namespace AsmIDE
{
    /// <summary>
    /// Lets a tab ask the main window to close it by its number.
    /// </summary>
    public interface IDeleteTabExecuted
    {
        void DeleteTabExecuted(int nr);
    }
}
