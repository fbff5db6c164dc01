/*
 * Handles two sprite buttons on Android by testing the first touch against 2D colliders each
 * frame. On PlayButton, touch start plays Sound and swaps Button1 for Button2, and release swaps
 * them back and loads scene level. MoreButton does the same with Button3 and Button4 but opens a
 * web page on release.
 */
using UnityEngine;

[System.Serializable]
public class TouchButton : MonoBehaviour
{
	[System.NonSerialized]
	public RuntimePlatform platform;
	public int level;
	public int level1;
	public GameObject Button1;
	public GameObject Button2;
	public GameObject Button3;
	public GameObject Button4;
	public AudioSource Sound;
	
	public TouchButton()
	{
		// Read once when the component is constructed and never serialized, so it always reflects
		// the running platform and not an inspector value.
		platform = Application.platform;
	}
	
	public virtual void Update()
	{
		// Only touch index 0 is examined, and only on Android; on other platforms Update handles
		// no buttons.
		if(platform == RuntimePlatform.Android && Input.touchCount >= 1)
		{
			CheckTouch(Input.GetTouch(0).position);
		}
	}
	
	public virtual void CheckTouch(Vector3 pos)
	{
		// Camera.main converts the screen point to world space so OverlapPoint can test it against
		// 2D colliders; only one collider found at that point is checked.
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x,wp.y);
		Collider2D hit = Physics2D.OverlapPoint(touchPos);
		if(hit == null)
		{
			return;
		}
		if(hit.transform.gameObject.tag == "PlayButton")
		{
			if((Input.GetTouch(0).phase) == TouchPhase.Began)
			{
				Sound.audio.Play();
				Button1.renderer.enabled = false;
				Button2.renderer.enabled = true;
			}
			// Began and Ended come in separate frames, so a press runs the block above and the
			// release runs this one, which restores the sprites before loading.
			if((Input.GetTouch(0).phase) == TouchPhase.Ended)
			{
				Button1.renderer.enabled = true;
				Button2.renderer.enabled = false;
				Application.LoadLevel(level);
			}
		}
		if((hit.transform.gameObject.tag) == ("MoreButton"))
		{
			if((Input.GetTouch(0).phase) == TouchPhase.Began)
			{
				Sound.audio.Play();
				Button3.renderer.enabled = false;
				Button4.renderer.enabled = true;
			}
			if((Input.GetTouch(0).phase) == TouchPhase.Ended)
			{
				Button3.renderer.enabled = true;
				Button4.renderer.enabled = false;
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Dorrotix+Evtera");
			}
		}
	}
}
