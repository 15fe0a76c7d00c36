// Stand-in declarations of the CAD host's type library CADDYLib (the host is outside code): what
// the add-ins call and the folder CADDYLib/ does not declare.
namespace CADDYLib
{
    /// <summary>The host object handed to ICADdyAddIn.Init.</summary>
    public interface CoCADdy : ICADdy { }
}
