// GuidPkDataTable.cs has `using GAPIWrapperLib;` and uses nothing from it: the namespace is declared
// here, empty, so that the file compiles as it is.
namespace GAPIWrapperLib
{
}
