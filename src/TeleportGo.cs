/*
 * When a Player-tagged collider enters, enables the Teleport Animator and sets the Character's
 * speedCam on Player to 2. That speed lasts until Character next zeroes it.
 */
using UnityEngine;

[System.Serializable]
public class TeleportGo : MonoBehaviour
{
	public GameObject Teleport;
	public GameObject Player;
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.collider2D.tag == "Player")
		{
			((Animator)(Teleport.GetComponent(typeof(Animator)))).enabled = true;
			((Character)(Player.GetComponent(typeof(Character)))).speedCam = 2;
		}
	}
}
