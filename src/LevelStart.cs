/*
 * Holds only serialized references and a scene number Level; it defines no methods and runs no
 * code.
 */
using UnityEngine;

[System.Serializable]
public class LevelStart : MonoBehaviour
{
	public GameObject[] EnabledLight;
	public GameObject TapContinue;
	public int n;
	public GameObject Player;
	public GameObject Golden;
	public GameObject LevelCompleteScript;
	
	public int Level;
}
