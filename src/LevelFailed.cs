/*
 * Enables the LevelFaileds component on LevelFailedScript when a Player-tagged collider enters
 * this trigger, which starts its touch-release scene load.
 */
using UnityEngine;

[System.Serializable]
public class LevelFailed : MonoBehaviour
{
	public GameObject LevelFailedScript;
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.collider2D.tag == "Player")
		{
			((LevelFaileds)(LevelFailedScript.GetComponent(typeof(LevelFaileds)))).enabled = true;
		}
	}
}
