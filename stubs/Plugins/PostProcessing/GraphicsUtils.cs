// Stand-in for the PostProcessing stack's GraphicsUtils (namespace UnityEngine.PostProcessing):
// Destroy removes an object the way the engine's Object.Destroy does (the game runs in play mode).
namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        public static void Destroy(Object obj)
        {
            if (obj != null) Object.Destroy(obj);
        }
    }
}
