/*
 * Start and Update have empty bodies, so this component has no effect.
 */
using UnityEngine;

[System.Serializable]
public class StopCharacter : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
}
