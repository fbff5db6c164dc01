/*
 * Enables the LevelComplete component on LevelComplet when a Player-tagged collider enters this
 * trigger, which starts its touch-to-load check.
 */
using UnityEngine;

[System.Serializable]
public class LevelEnd : MonoBehaviour
{
	public GameObject LevelComplet;
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.collider2D.tag == "Player")
		{
			((LevelComplete)(LevelComplet.GetComponent(typeof(LevelComplete)))).enabled = true;
		}
	}
}
