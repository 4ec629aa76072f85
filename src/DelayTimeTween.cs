/*
 * Plays the attached UITweener forward on Start, then plays it in reverse after Delaytime seconds.
 */
using System.Collections;
using UnityEngine;

public class DelayTimeTween : MonoBehaviour
{
	private UITweener iTweener;

	public float Delaytime;

	public void Start()
	{
		this.iTweener = base.GetComponent<UITweener>();
		this.iTweener.PlayForward();
		base.StartCoroutine(this.Delay(this.Delaytime));
	}

	private IEnumerator Delay(float _DelayTime)
	{
		yield return new WaitForSeconds(_DelayTime);
		this.iTweener.PlayReverse();
		yield break;
	}
}
