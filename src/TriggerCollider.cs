/*
 * When a Player-tagged object collides with this one, disables the Animator component found on
 * Player.
 */
using UnityEngine;

[System.Serializable]
public class TriggerCollider : MonoBehaviour
{
	public GameObject Player;
	
	public virtual void OnCollisionEnter2D(Collision2D other)
	{
		if((other.gameObject.tag) == ("Player"))
		{
			((Animator)(Player.GetComponent(typeof(Animator)))).enabled = false;
		}
	}
}
