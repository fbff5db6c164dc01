/*
 * Moves this object left at Speed units per second, scaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class MoveBack : MonoBehaviour
{
	public float Speed;
	
	public virtual void Update()
	{
		transform.Translate(-Speed*Time.deltaTime,0,0);
	}
}
