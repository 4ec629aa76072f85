using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Camera effects of the combat skills (a shake or a flash that a skill's action names): each
/// effect is put on the main camera and removed once it has played.
/// </summary>
public class CameraManager : MonoBehaviour
{
    /// <summary>
    /// How long an effect stays on the camera, in seconds.
    /// </summary>
    private const float EffectTime = 1f;

    public void PlayCameraEffect(List<GameObject> effects)
    {
        if (effects == null)
        {
            return;
        }
        Camera camera = Camera.main;
        for (int i = 0; i < effects.Count; i++)
        {
            if (effects[i] == null)
            {
                continue;
            }
            GameObject effect = Instantiate(effects[i]);
            if (camera != null)
            {
                effect.transform.parent = camera.transform;
            }
            effect.transform.localPosition = Vector3.zero;
            effect.SetActive(true);
            Destroy(effect, EffectTime);
        }
    }
}
