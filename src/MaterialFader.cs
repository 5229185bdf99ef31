/*
 * While the game-over flag is set, this hides the first child and raises the material's alpha by
 * 0.01 each frame; otherwise it holds alpha at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class MaterialFader : MonoBehaviour
{
	public Material mat;

	public void Start()
	{
	}

	public void Update()
	{
		if(game_controller.isgo)
		{
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			Color color=mat.color;
			color.a+=0.01f;

			mat.color=color;
		}
		else
		{
			Color color=mat.color;
			color.a=0f;

			mat.color=color;
		}
	}
}
