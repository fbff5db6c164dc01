/*
 * Moves this object right at speed and puts Character back at x -0.67 whenever its x goes beyond
 * 1.3.
 */
using UnityEngine;

[System.Serializable]
public class CharacterGoMenu : MonoBehaviour
{
	public float speed;
	public GameObject Character;
	
	public virtual void Update()
	{
		gameObject.transform.Translate(speed*Time.deltaTime,0,0);
		if(!(Character.transform.position.x <= 1.3f))
		{
			Vector3 pos = Character.transform.position;
			pos.x = -0.67f;
			Character.transform.position = pos;
		}
	}
}
