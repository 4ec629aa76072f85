/*
 * Scrolls two child objects, "Left" and "Right", leftward by MovePosX every FixedUpdate, and puts
 * each back at (CreatePosX, CreatePosY) once its x reaches DestroyPosX.
 */
using UnityEngine;

public class CloundMove : MonoBehaviour
{
	public float DestroyPosX = -1368f;

	public float CreatePosX = 1368f;

	public float MovePosX = 0.5f;

	public float CreatePosY = 3.1f;

	private GameObject left;

	private GameObject right;

	private Vector3 CreatePos;

	private Vector3 MovePos;

	private void Awake()
	{
		this.left = base.transform.Find("Left").gameObject;
		this.right = base.transform.Find("Right").gameObject;
		this.CreatePos = new Vector3(this.CreatePosX, this.CreatePosY, 0f);
		this.MovePos = new Vector3(this.MovePosX, 0f, 0f);
	}

	private void FixedUpdate()
	{
		// The check runs before the move, so a reset child is placed at CreatePos and then shifted
		// by one step in the same tick. A reset also sets y to CreatePosY.
		if (this.left.transform.localPosition.x <= this.DestroyPosX)
		{
			this.left.transform.localPosition = this.CreatePos;
		}
		if (this.right.transform.localPosition.x <= this.DestroyPosX)
		{
			this.right.transform.localPosition = this.CreatePos;
		}
		this.left.transform.localPosition -= this.MovePos;
		this.right.transform.localPosition -= this.MovePos;
	}
}
