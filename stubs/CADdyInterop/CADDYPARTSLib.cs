// Stand-in declarations of the CAD host's type libraries CADDYPARTSLib and CADDYDIMENSIONLib (the
// host is outside code): the add-ins only hold these managers.
namespace CADDYPARTSLib
{
    public interface ICADdyPartManager { }
}

namespace CADDYDIMENSIONLib
{
    public interface ICADdyDimensionManager { }
}
