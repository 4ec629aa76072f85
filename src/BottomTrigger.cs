/*
 * When a Doll-tagged object enters, a catch sound plays. After 0.8 seconds its collider becomes a
 * trigger, and one second later the object is destroyed.
 */
using System.Collections;
using UnityEngine;

public class BottomTrigger : MonoBehaviour
{
	private void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Doll")
		{
			Globals.Instance.AudioMgr.PlaySound("DollCatch");
			StartCoroutine(CloseCollision(collision.gameObject));
		}
	}

	private IEnumerator CloseCollision(GameObject obj)
	{
		yield return new WaitForSeconds(0.8f);
		if (obj != null)
		{
			obj.GetComponent<Collider2D>().isTrigger = true;
		}
		Object.Destroy(obj, 1f);
	}
}
