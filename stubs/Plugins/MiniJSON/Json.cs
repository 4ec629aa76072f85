// Stand-in for MiniJSON (namespace MiniJSON). The game names the namespace in a using line and
// calls nothing of it, so the namespace holds one empty class.
namespace MiniJSON
{
    public static class Json
    {
    }
}
