/*
 * When a Player-tagged collider enters this trigger, destroys a, adds NumberScore to the Score on
 * Player, and plays Sound.
 */
using UnityEngine;

[System.Serializable]
public class Golden : MonoBehaviour
{
	public int NumberScore;
	public GameObject a;
	public AudioSource Sound;
	public GameObject Player;
	
	public virtual void OnTriggerEnter2D(Collider2D col)
	{
		if(col.collider2D.tag == "Player")
		{
			GameObject.Destroy(a);
			((Score)(Player.GetComponent(typeof(Score)))).score += NumberScore;
			Sound.audio.Play();
		}
	}
}
