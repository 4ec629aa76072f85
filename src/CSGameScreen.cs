/*
 * Sets the screen resolution at startup and sizes the NGUI UIRoot to match. Awake stores the
 * instance for the static accessor and then runs InitScreen, which compares the screen's aspect
 * with 16:9. Wider screens keep a 768 height and widen; narrower ones keep a 1366 width and grow
 * taller. With adaptation off, a tablet flag chooses between that width rule and a fixed 1366x768.
 * A "UI Root" object with a UIRoot component must exist.
 */
using UnityEngine;

public class CSGameScreen : MonoBehaviour
{
	static CSGameScreen _ins;
	public bool bIsTablet = false;
	public bool isOpenAdapt = true;

	/// <summary>
	/// Null until an instance's Awake runs; with several instances the last to wake wins.
	/// </summary>
	public static CSGameScreen _Instance
	{
		get
		{
			return _ins;
		}
	}

	void Awake()
	{
		_ins = this;
		InitScreen ();
	}

    public void InitScreen()
    {
        if (isOpenAdapt)
        {
            var ratio = Screen.width * 1.0f / (Screen.height * 1.0);
			Debug.Log ("比例: " + ratio +  "  宽度: " + Screen.width + "  高度: " + Screen.height);
            //16:9
            var den = 1.778f;
            // Example: 2560x1080 gives ratio 2.370, so h stays 768 and w = ceil(768 * 2.370) =
            // 1821, full screen.
            if (ratio > den)
            {
                var currentRatio = Screen.width * 1.0f / Screen.height; 
                var h = 768;
                var w = Mathf.CeilToInt(h * currentRatio);
                Screen.SetResolution(w, h, true);
                var root = GameObject.Find("UI Root").gameObject.GetComponent<UIRoot>();
                root.manualWidth = w;
                root.manualHeight = h;
                Debug.Log("Screen.width = " + Screen.width + " Screen.height=" + Screen.height + " root w h = " + root.manualWidth + " " + root.manualHeight);

            }
            else if (ratio < den)
            {
                // Example: 1024x768 gives ratio 1.333, so w = 1366 and h = ceil(1366 / 1.333) =
                // 1025, windowed.
                var currentRatio = Screen.width * 1.0f / Screen.height; 
                var w = 1366;
                var h = Mathf.CeilToInt(w / currentRatio);
                Screen.SetResolution(w, h, false);
                var root = GameObject.Find("UI Root").gameObject.GetComponent<UIRoot>();
                root.manualWidth = w;
                root.manualHeight = h;
                UnityEngine.Debug.Log("0 Screen.width = " + Screen.width + " Screen.height=" + Screen.height + " root w h = " + root.manualWidth + " " + root.manualHeight);
            }
			else
			{
				// Reached only when the ratio equals 1.778 exactly; the resolution becomes
				// 1366x768 and the UIRoot manual size is left as it is.
				Screen.SetResolution (1366, 768, false);
				var root = GameObject.Find ("UI Root").gameObject.GetComponent<UIRoot> ();
				UnityEngine.Debug.Log ("2 Screen.width = " + Screen.width + " Screen.height=" + Screen.height + " root w h = " + root.manualWidth + " " + root.manualHeight);
			}

        }
        else
        {
            // Tablets use the same width-1366 rule as the narrow branch above; other devices
            // always get 1366x768 windowed.
            if (bIsTablet == true)
            {
                var currentRatio = Screen.width * 1.0f / Screen.height;
                var w = 1366;
                var h = Mathf.CeilToInt(w / currentRatio);
                Screen.SetResolution(w, h, false);
                 var root = GameObject.Find("UI Root").gameObject.GetComponent<UIRoot>();
                root.manualWidth = w;
                root.manualHeight = h;
                UnityEngine.Debug.Log("0 Screen.width = " + Screen.width + " Screen.height=" + Screen.height + " root w h = " + root.manualWidth + " " + root.manualHeight);
            }
            else
            {
                Screen.SetResolution(1366, 768, false);
                var root = GameObject.Find("UI Root").gameObject.GetComponent<UIRoot>();
                UnityEngine.Debug.Log("2 Screen.width = " + Screen.width + " Screen.height="+Screen.height +" root w h = "+root.manualWidth + " "+ root.manualHeight);
            }
        }
    }
}
