/*
 * Moves an enemy creature forward each frame toward a target and bites the player when it gets
 * close. Trigger contacts raise the decision and finalDecision flags, and Update consumes each
 * flag once: the first picks a random Point object as target, the second switches the target to
 * the player. Hits lower HP and make it charge, and the shared GameController's playerAttacked
 * flag limits the bite effects to one.
 */
using UnityEngine;
using System.Collections;

public class Dinosaur2Script : MonoBehaviour 
{
	public int HP;
	public float speed;
	public bool decision;
	public bool finalDecision;
	public GameObject target;
	public GameObject[] points;
	private GameObject player;
	public bool isHit;
	public bool noSearch;
	private GameController controller;
	public GameObject bloodSplatters;

	private bool isDead;

	// Use this for initialization
	void Start () 
	{
		HP = 100;
		points = new GameObject[5];
		player = GameObject.FindGameObjectWithTag("Player");
		controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));

		if(HP <= 0)
		{
			if (!isDead)
			{
				isDead = true;
			}

			speed = 0;
			target = null;
			animation["Death"].speed = 0.25f;
			animation["Death"].wrapMode = WrapMode.Once;
			animation.CrossFade("Death");
			Destroy(gameObject, 2.5f);
		}

		if(isHit)
		{
			noSearch = true;
			animation.CrossFade("Hit");
			// From 100 HP, two hits kill: 100 to 45 to -10.
			HP -= 55;
			speed = 10;
			isHit = false;
			StartCoroutine(waitForAnim());
		}

		if(target != null)
		{
			transform.LookAt(target.transform);
		}

		if(decision)
		{
			points = GameObject.FindGameObjectsWithTag("Point");
			target = points[Random.Range(0,5)];
			decision = false;
		}

		if(finalDecision)
		{
			// The integer overload excludes 10, so 1 to 7 walks and 8 or 9 runs at speed 10.
			int randomDecider = Random.Range(1,10);
			if(randomDecider <= 7)
			{
				animation.CrossFade("Walk");
				target = player;
			}
			else if (randomDecider >= 8)
			{
				animation.CrossFade("Run");
				speed = 10;
				target = player;
			}
			finalDecision = false;
		}

		if(target == player)
		{
			// This check repeats every frame while in range, so waitToEnd can be started many
			// times; the playerAttacked test inside it keeps the effect to one.
			if (Vector3.Distance(gameObject.transform.position, player.transform.position) < 8)
			{
				speed = 0;
				animation.CrossFade("Landed_eat");
				StartCoroutine(waitToEnd());
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(!noSearch)
		{
			if(col.gameObject.name == "DecisionPoint" && !decision)
			{
				decision = true;
			}
			
			if(col.gameObject.tag == "Point")
			{
				finalDecision = true;
			}
		}
	}

	IEnumerator waitForAnim()
	{
		yield return new WaitForSeconds(0.5f);
		target = player;
		animation.CrossFade("Run");
	}

	IEnumerator waitToEnd()
	{
		yield return new WaitForSeconds(1f);
		if(!controller.playerAttacked)
		{
			Instantiate (bloodSplatters);
			player.transform.FindChild ("FPSCamera").GetComponent<CameraShake> ().enabled = true;
			controller.playerAttacked = true;
		}
	}
}
