/*
 * Holds the player's health, starting at 100, which the status line prints.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour 
{
	public int health = 100;
}
