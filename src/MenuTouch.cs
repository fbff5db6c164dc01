/*
 * Loads scene number Level when a touch begins inside this object's GUITexture. A touch that
 * starts elsewhere and slides onto it does not count.
 */
using UnityEngine;

[System.Serializable]
public class MenuTouch : MonoBehaviour
{
	
	public int Level;
	
	public virtual void Update()
	{
		if(Input.touches.Length <= 0)
		{
			return;
		}
		for (int i = 0;i<Input.touchCount;++i) {
			if(guiTexture.HitTest(Input.GetTouch(i).position)) {
				if(Input.GetTouch(i).phase == TouchPhase.Began) {
					Application.LoadLevel(Level);
				}
			}
		}
	}
}
