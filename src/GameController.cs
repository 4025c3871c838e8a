/*
 * Shared game state read by the status line: kills, whether the player was attacked, and pause.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
	public bool playerAttacked;
	public bool isPaused;
	public int enemyKilled;
}
