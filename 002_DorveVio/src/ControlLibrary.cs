// JYfrmMain.cs and Base/SystemSettingModel.cs import ControlLibrary; none of its controls is
// used by them, so the namespace is declared here with nothing in it.
namespace ControlLibrary
{
}
