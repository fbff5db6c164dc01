/*
 * Carries only Player and LevelFailed references set in the inspector; no methods.
 */
using UnityEngine;

[System.Serializable]
public class Needle : MonoBehaviour
{
	public GameObject Player;
	public GameObject LevelFailed;
}
