// Stand-in for the MasterAudio plug-in (namespace DarkTonic.MasterAudio). The game's files name the
// namespace in a using line and call nothing in it, so it holds one empty component.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
    }
}
