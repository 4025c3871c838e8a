/*
 * Gives an enemy the same chase-and-attack behaviour, but its clips live on a child named
 * Allosaurus_01, so every animation call goes through that child. Update moves it forward, turns
 * it toward its target, and consumes the trigger-raised decision flags once each: a decision point
 * picks a random Point, and a Point hands the target over to the player. At zero HP it plays its
 * death clip once and is destroyed after 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class DinosaurScript : MonoBehaviour 
{
	public int HP;
	public float speed;
	public bool decision;
	public bool finalDecision;
	public GameObject target;
	public GameObject[] points;
	private Transform anim;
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
		// Resolved once here, and each animation call below goes through this child.
		anim = transform.FindChild("Allosaurus_01");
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
			anim.animation["Allosaurus_Die"].wrapMode = WrapMode.Once;
			anim.animation.CrossFade("Allosaurus_Die");
			Destroy(gameObject, 2.5f);
		}

		if(isHit)
		{
			noSearch = true;
			anim.animation.CrossFade("Allosaurus_Hit01");
			// Each hit removes 35, so three hits kill: 100, 65, 30, -5.
			HP -= 35;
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
			// Range(1,10) yields 1 to 9, so seven values walk and two run at speed 8.
			int randomDecider = Random.Range(1,10);
			if(randomDecider <= 7)
			{
				anim.animation.CrossFade("Allosaurus_Walk");
				target = player;
			}
			else if (randomDecider >= 8)
			{
				anim.animation.CrossFade("Allosaurus_Run");
				speed = 8;
				target = player;
			}
			finalDecision = false;
		}

		if(target == player)
		{
			// The attack distance is 10 units; waitToEnd then waits one second before the blood
			// prefab and camera shake, which happen once because of playerAttacked.
			if (Vector3.Distance(gameObject.transform.position, player.transform.position) < 10)
			{
				speed = 0;
				anim.animation.CrossFade("Allosaurus_Attack02");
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
		anim.animation.CrossFade("Allosaurus_Run");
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
