// Stand-in for RibbonWindow of the Fluent.Ribbon package, which the registry here does not serve:
// a plain Window, which is all this program uses of it.
namespace Fluent
{
    public class RibbonWindow : System.Windows.Window
    {
    }
}
