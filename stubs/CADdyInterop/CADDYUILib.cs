// Stand-in declarations of the CAD host's type library CADDYUILib (the host is outside code).
namespace CADDYUILib
{
    public interface ICADdyUIManager
    {
        /// <summary>Shows an error text to the user.</summary>
        void Error(string sText);

        /// <summary>The window handle of the host's main window.</summary>
        long MainWindowHandle { get; }
    }
}
