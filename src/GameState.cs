/*
 * Holds score, lives and a fatal-enemy object, marked to survive scene loads.
 */
using UnityEngine;

public class GameState : ScriptableObject
{

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public int Score;
	public int Lives;
	public GameObject FatalEnemy;
}
