/*
 * Loads scene number Level when any current touch reaches its Ended phase, so the load happens
 * when a finger lifts rather than when it first lands. LevelFailed enables it.
 */
using UnityEngine;

[System.Serializable]
public class LevelFaileds : MonoBehaviour
{
	public GameObject[] EnabledLight;
	public GameObject LevelFailed;
	public GameObject TapAnywhere;
	public AudioSource Sound;
	public int n;
	public GameObject Player;
	public GameObject LevelFailedScript;
	public GameObject Golden;
	
	public int Level;
	
	public virtual void Update()
	{
		for (int i = 0;i<Input.touchCount;++i) if (Input.GetTouch(i).phase == TouchPhase.Ended) {
			Application.LoadLevel(Level);
		}
	}
}
