/*
 * Holds Player and LevelFailed references only; Trig disables this component on contact.
 */
using UnityEngine;

[System.Serializable]
public class Stop : MonoBehaviour
{
	public GameObject Player;
	public GameObject LevelFailed;
}
