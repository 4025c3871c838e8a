/*
 * Controls a soldier that runs to its assigned action point, then stands facing the player and
 * fires. Damage and muzzle flashes are scheduled against Time.time rather than counted down. A hit
 * set by other code plays the death clip, tells the owning EnemySpawner to replace the soldier,
 * and counts the kill on the GameController.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour 
{
	public GameObject mySpwanPoint;
	public GameObject myActionPoint;
	public bool actionPointReached;
	public int speed;
	private RaycastHit hit;
	public float waitTime;
	public bool isHit;
	private bool animToSelect;
	private int animToPlay;
	private PlayerScript player;
	private GameController controller;
	public GameObject muzzle;
	public GameObject muzzleFlash;
	public float waitTimeForFlash = 3.1f;
	public bool isRun = true;

	// Use this for initialization
	void Start () 
	{
		// With the integer overload, the first shot lands at game time 10 to 19 seconds.
		waitTime = Random.Range(10,20);
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
		controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(0, 0, speed * Time.deltaTime);

		if(actionPointReached)
		{
			speed = 0;
			isRun = false;
			transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
			// Only these four points allow the lying pose; Range(1,3) picks 1 or 2 once, and
			// animToSelect keeps that choice.
			if(myActionPoint.name == "ActionPointL4" || myActionPoint.name == "ActionPointL3" || myActionPoint.name == "ActionPointL6" || myActionPoint.name == "ActionPointL9")
			{
				if(!animToSelect)
				{
					animToPlay = Random.Range(1,3);
					animToSelect = true;
				}
				if(animToPlay == 1)
				{
					animation.CrossFade("Fire_standing");
				}
				else if(animToPlay == 2)
				{
					// Started once: the lying clip is queued behind the lay-down clip, which a
					// crossfade every frame would cut off.
					animation.CrossFade("From_standing_to_layDown");
					animation.CrossFadeQueued("Fire_lying", 1f);
					animToPlay = 0;
				}
			}
			else
			{
				animation.CrossFade("Fire_standing");
			}
			if (waitTime <= Time.time)
			{
				player.health -= 2;
				// After the first shot, each later one comes 30 to 49 seconds on and costs 2
				// health.
				waitTime = Time.time + Random.Range(30,50);
			}
			if (waitTimeForFlash <= Time.time)
			{
				Instantiate(muzzleFlash, muzzle.transform.position, muzzle.transform.rotation);
				// Flashes begin at 3.1 seconds of game time and repeat every 0.7 seconds while
				// firing.
				waitTimeForFlash = Time.time + 0.7f;
			}
		}

		if(isRun)
		{
			transform.LookAt(myActionPoint.transform);
			animation.CrossFade("Run");
		}

		if(isHit)
		{
			actionPointReached = false;
			isRun = false;
			animation["Die_knocked_backward"].speed = 0.3f;
			animation["Die_knocked_backward"].wrapMode = WrapMode.Once;
			animation.Play("Die_knocked_backward");
			// isHit is cleared below, so these steps run in one frame only.
			mySpwanPoint.GetComponent<EnemySpawner>().soldierDied = true;
			controller.enemyKilled++;
			isHit = false;
			Destroy(gameObject, 2f);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject == myActionPoint)
			actionPointReached = true;
	}
}
