/*
 * Each frame writes score, preceded by a space, into ScoreText; Golden adds to score.
 */
using UnityEngine;

[System.Serializable]
public class Score : MonoBehaviour
{
	public GUIText ScoreText;
	
	public int score;
	
	public virtual void Update()
	{
		ScoreText.text = " " + score;
	}
}
