/*
 * Spawns moving bubble objects from an object pool under its own GameObject, at random intervals
 * and random heights. Update adds up elapsed time and calls InstantiateBubble when the current
 * random wait runs out. Each bubble gets one of three textures, never the same one twice in a row,
 * plus a BubbleMove component that moves it and later recycles it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BubbleControl : MonoBehaviour
{
	public int UpoffsetY = -3000;

	public int DownoffsetY = 3000;

	public List<int> Size = new List<int>
	{
		64,
		128,
		256
	};

	private GameObject bubbleObj;

	public bool isStartTimeZero;

	public bool isSprite;

	private float nextTimer;

	private float timerCount;

	private int lastIndex;

	private System.Random random;

	private void Start()
	{
		this.random = new System.Random(GameUtils.GetRandomSeed());
		if (this.isStartTimeZero)
		{
			this.nextTimer = 0f;
		}
		else
		{
			// System.Random.Next excludes the upper bound, so waits are whole seconds from 10 to
			// 24.
			this.nextTimer = (float)this.random.Next(10, 25);
		}
	}

	private void Update()
	{
		this.timerCount += Time.deltaTime;
		if (this.timerCount >= this.nextTimer)
		{
			this.InstantiateBubble();
			this.timerCount = 0f;
			this.nextTimer = (float)this.random.Next(10, 25);
		}
	}

	private void InstantiateBubble()
	{
		GameObject gameObject = null;
		if (this.isSprite)
		{
			gameObject = ObjectPool.GetInstance().GetObj("MainPanel/BubbleObj", "BubbleObj", base.gameObject);
		}
		else
		{
			gameObject = ObjectPool.GetInstance().GetObj("BGPrefab/BubbleGo", "BubbleGo", base.gameObject);
		}
		if (!this.isSprite)
		{
			Renderer component = gameObject.GetComponent<Renderer>();
			component.sortingOrder = -4;
		}
		// Next(-3000, 3000) * 0.1 puts y between -300 and 299.9, with x at 0; for example, a draw
		// of 1250 gives y 125.
		gameObject.transform.localPosition = new Vector3(0f, (float)this.random.Next(this.UpoffsetY, this.DownoffsetY) * 0.1f);
		int num;
		// Redraws until the index differs from the previous one. lastIndex starts at 0, so the
		// first bubble uses index 1 or 2.
		do
		{
			num = this.random.Next(0, 3);
		}
		while (num == this.lastIndex);
		this.lastIndex = num;
		UITexture component2 = gameObject.GetComponent<UITexture>();
		if (component2 != null)
		{
			component2.mainTexture = ResourcesLoader.Load<Texture>(Singleton<StringBuilderManager>.Instance.Append("Texture/MainTexture/Bubble", num + 1));
			component2.MakePixelPerfect();
		}
		else if (gameObject.GetComponent<SpriteRenderer>())
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = ResourcesLoader.Load<Sprite>(Singleton<StringBuilderManager>.Instance.Require().Append("Texture/MainTexture/Bubble").Append(num + 1).ToString());
			// Scale is Size[num] / 10; for example, index 1 gives 128 * 0.1 = 12.8 on every axis.
			gameObject.transform.localScale = (float)this.GetSize(num) * Vector3.one * 0.1f;
		}
		BubbleMove bubbleMove = gameObject.GetComponent<BubbleMove>();
		// An object taken from the pool may already carry BubbleMove, so the component is added
		// only when it is absent.
		if (bubbleMove == null)
		{
			gameObject.AddComponent<BubbleMove>();
		}
	}

	private int GetSize(int index)
	{
		int result = 0;
		result = this.Size[index];
		return result;
	}
}
