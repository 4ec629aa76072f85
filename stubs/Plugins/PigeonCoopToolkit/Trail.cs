// Stand-in for PigeonCoopToolkit's trail effects (namespace PigeonCoopToolkit.Effects.Trails). The
// game's files name the namespace in a using line and call nothing in it, so it holds one empty
// component that draws nothing.
using UnityEngine;

namespace PigeonCoopToolkit.Effects.Trails
{
    public class Trail : MonoBehaviour
    {
    }
}
