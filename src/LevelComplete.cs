/*
 * Loads scene number Level on any frame that has exactly one touch on screen. LevelEnd enables
 * this component when the player reaches its trigger.
 */
using UnityEngine;

[System.Serializable]
public class LevelComplete : MonoBehaviour
{
	public GameObject[] EnabledLight;
	public GameObject b;
	public GameObject TapContinue;
	public AudioSource Sound;
	public int n;
	public GameObject Player;
	public GameObject Golden;
	public GameObject LevelCompleteScript;
	
	public int Level;
	
	public virtual void Update()
	{
		if(Input.touchCount == 1)
		{
			Application.LoadLevel(Level);
		}
	}
}
