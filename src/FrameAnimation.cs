using System;
using UnityEngine;

[Serializable]
public class FrameAnimation : MonoBehaviour
{
	public float native_width=1280;

	public float native_height=800;

	public bool fix_height_width;

	public float height;

	public float width;

	public Texture2D[] frames;

	public float framesPerSecond=10f;

	public float x;

	public float y;

	private bool stopp;

	public void OnGUI()
	{
		float num=Screen.width/native_width;
		float num2=Screen.height/native_height;
		// Scales GUI coordinates from the 1280x800 design space to the actual screen size.
		GUI.matrix=Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(num, num2, 1f));
		// Frame index comes from elapsed time, e.g. 0.7 s at 10 fps gives frame 7, wrapped by the
		// frame count.
		int num3=(int)(Time.time*framesPerSecond);
		num3%=frames.Length;
		// Once frame 5 is reached the animation latches on frame 5 for good, so frames needs at
		// least six entries.
		if(num3>=5)
		{
			stopp=true;
		}
		if(!stopp)
		{
			if(fix_height_width)
			{
				GUI.DrawTexture(new Rect(x, y, width, height), frames[num3]);
			}
			else
			{
				GUI.DrawTexture(new Rect(x, y, 1280f, 800f), frames[num3]);
			}
		}
		else
		{
			GUI.DrawTexture(fix_height_width ? new Rect(x, y, width, height) : new Rect(x, y, 1280f, 800f), frames[5]);
		}
	}
}
