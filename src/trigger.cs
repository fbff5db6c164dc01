/*
 * Disables the Character component on OtherScript when a Player-tagged collider enters, which
 * stops its movement, camera following and jump input.
 */
using UnityEngine;

[System.Serializable]
public class trigger : MonoBehaviour
{
	public GameObject OtherScript;
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.collider2D.tag == "Player")
		{
			((Character)(OtherScript.GetComponent(typeof(Character)))).enabled = false;
		}
	}
}
