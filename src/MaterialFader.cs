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
		// While the game is over, alpha grows by 0.01 each frame; otherwise it is reset to fully
		// transparent.
		if(game_controller.isgo)
		{
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			float num=mat.color.a+0.01f;
			Color color=mat.color;
			color.a=num;

			mat.color=color;
		}
		else
		{
			int num3=0;
			Color color2=mat.color;
			color2.a=num3;

			mat.color=color2;
		}
	}
}
