/*
 * When this object collides with an UpBridge-tagged object, it moves to y -3.986293 and z 0 and
 * keeps its x. Update stores that same target in newPosition every frame.
 */
using UnityEngine;

[System.Serializable]
public class UPBridge : MonoBehaviour
{
	public Vector3 newPosition;
	
	public virtual void Update()
	{
		newPosition = new Vector3(transform.position.x,-3.986293f,0);
	}
	
	public virtual void OnCollisionEnter2D(Collision2D col)
	{
		if((col.gameObject.tag) == ("UpBridge"))
		{
			transform.position = new Vector3(transform.position.x,-3.986293f,0);
		}
	}
}
