/*
 * Disables the Stop component on Cube when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class Trig : MonoBehaviour
{
	public GameObject Cube;
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if(other.collider2D.tag == "Player")
		{
			((Stop)(Cube.GetComponent(typeof(Stop)))).enabled = false;
		}
	}
}
