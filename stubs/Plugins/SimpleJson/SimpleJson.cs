// Stand-in for the SimpleJson plug-in (namespace SimpleJson). The game's files name the namespace
// in a using line and call nothing in it, so it holds one empty type and nothing more.
namespace SimpleJson
{
    public static class SimpleJson
    {
    }
}
