/*
 * Quits the application when a touch begins inside this object's GUITexture; in the Unity editor,
 * Application.Quit has no effect.
 */
using UnityEngine;

[System.Serializable]
public class OuitApplication : MonoBehaviour
{
	
	public virtual void Update()
	{
		if(Input.touches.Length <= 0)
		{
			return;
		}
		for (int i = 0;i<Input.touchCount;++i) {
			if(guiTexture.HitTest(Input.GetTouch(i).position)) {
				if(Input.GetTouch(i).phase == TouchPhase.Began) {
					Application.Quit();
				}
			}
		}
	}
}
