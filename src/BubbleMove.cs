/*
 * Moves a bubble left while bouncing it up and down within ±offset of the y it had when Awake ran,
 * then returns it to the object pool once x reaches DestroyX. Each FixedUpdate subtracts
 * DownOffest (x -2, y -1) or UpOffset (x -2, y +1).
 */
using UnityEngine;

public class BubbleMove : MonoBehaviour
{
	public float offset = 30f;

	public Vector3 DownOffest = new Vector3(2f, 1f, 0f);

	public Vector3 UpOffset = new Vector3(2f, -1f, 0f);

	public float DestroyX = -2736f;

	private bool isDown;

	private float yVector;

	private void Awake()
	{
		this.yVector = base.transform.localPosition.y;
	}

	private void FixedUpdate()
	{
		if (base.transform.localPosition.y <= this.yVector - this.offset)
		{
			this.isDown = false;
		}
		if (base.transform.localPosition.y >= this.yVector + this.offset)
		{
			this.isDown = true;
		}
		if (this.isDown)
		{
			base.transform.localPosition -= this.DownOffest;
		}
		else
		{
			base.transform.localPosition -= this.UpOffset;
		}
		if (base.transform.localPosition.x <= this.DestroyX)
		{
			ObjectPool.GetInstance().RecycleObj(base.gameObject);
		}
	}
}
