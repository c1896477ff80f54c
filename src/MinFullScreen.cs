/*
 * Escape toggles full screen. When leaving full screen, the cursor is unlocked and shown again.
 */
using UnityEngine;

public class MinFullScreen : MonoBehaviour {


	private void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Screen.fullScreen = !Screen.fullScreen;
			if(!Screen.fullScreen)
			{
				Screen.lockCursor = false;
				Screen.showCursor = true;
			}
		}
	}
}
