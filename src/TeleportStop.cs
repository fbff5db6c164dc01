/*
 * Disables the Teleport Animator when a Player-tagged collider enters, turning off the animation
 * TeleportGo enabled.
 */
using UnityEngine;

[System.Serializable]
public class TeleportStop : MonoBehaviour
{
	public GameObject Teleport;
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.collider2D.tag == "Player")
		{
			((Animator)(Teleport.GetComponent(typeof(Animator)))).enabled = false;
		}
	}
}
