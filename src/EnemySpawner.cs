/*
 * Spawns soldiers one at a time at this object's position and hands each its spawn point and
 * action point. The budget is 3 to 6 soldiers: one spawns at Start, and each death reported by
 * EnemyScript triggers a delayed replacement while any budget remains.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour 
{
	public bool soldierDied;
	public GameObject soldier;
	public GameObject soldierActionPoint;
	public int soldiersSpawned;

	// Use this for initialization
	void Start () 
	{
		soldiersSpawned = Random.Range(3,7);
		GameObject soldierClone = (GameObject)Instantiate(soldier, gameObject.transform.position, Quaternion.identity);
		soldiersSpawned--;
		soldierClone.GetComponent<EnemyScript>().mySpwanPoint = gameObject;
		soldierClone.GetComponent<EnemyScript>().myActionPoint = soldierActionPoint;
	}
	
	// Update is called once per frame
	void Update () 
	{ 
		if(soldierDied && (soldiersSpawned >= 1))
		{
			StartCoroutine("waitForSpawn");
		} 
	}

	IEnumerator waitForSpawn()
	{
		// Waits 5 to 9 whole seconds, and soldierDied is cleared only after the spawn.
		yield return new WaitForSeconds(Random.Range(5,10));
		GameObject soldierClone = (GameObject)Instantiate(soldier, gameObject.transform.position, Quaternion.identity);
		soldiersSpawned--;
		soldierClone.GetComponent<EnemyScript>().mySpwanPoint = gameObject;
		soldierClone.GetComponent<EnemyScript>().myActionPoint = soldierActionPoint;
		soldierDied = false;
		StopCoroutine("waitForSpawn");
	}
}
