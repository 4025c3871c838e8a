// The host's part: builds the level selection and GamePlay scenes in code, as their scene files
// would hold them, runs the frames and passes on touches read from standard input.
using System;
using UnityEngine;

/// <summary>
/// Runs the game as a console program: the scene builders stand in for scene files, and each input
/// line either plays time or touches a named object.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Start();
		Console.WriteLine(Status());
		string line;
		// Reads until input ends; a line that parses as a number plays that many seconds of frames
		// ("2.5" gives 75 frames at 30 a second), any other line is taken as the name of an object
		// to touch.
		while ((line = Console.ReadLine()) != null)
		{
			float seconds;
			if (float.TryParse(line, out seconds))
				Host.Play(seconds);
			else
				Touch(line.Trim());
			Console.WriteLine(Status());
		}
	}

	public static void Start()
	{
		// Both builders are registered before any load, because a level change by name, from here
		// or from Application.LoadLevel, looks its builder up.
		Host.Register("LevelSelection", LevelSelection);
		Host.Register("GamePlay", GamePlay);
		Host.Load("LevelSelection");
		Host.Frame();
	}

	// A touch on a button that is not showing does nothing.
	public static void Touch(string name)
	{
		// Find skips inactive objects, so a level button that is still hidden is reported as not
		// showing.
		GameObject button = GameObject.Find(name);
		if (button == null)
			Console.WriteLine(name + " is not showing");
		else
			Host.Frame(delegate { button.SendMessage("OnClick"); });
	}

	public static string Status()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player == null)
		{
			// Each active button adds its number, so with levels 1 and 3 showing the line reads
			// "unlocked 1 3".
			string unlocked = "";
			for (int i = 1; i <= 10; i++)
				if (GameObject.Find("unlockedLevel" + i) != null)
					unlocked += " " + i;
			return "Level selection: unlocked" + unlocked + "; loading panel " + (GameObject.Find("LoadingPAnel") != null ? "showing" : "hidden");
		}
		GameController controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
		Transform fpsCamera = player.transform.FindChild("FPSCamera");
		CameraShake shake = fpsCamera.GetComponent<CameraShake>();
		// Shaking counts only when the CameraShake is enabled and its shake is above zero;
		// GamePlay starts it at 1 but disabled, so it reads False until a script enables it.
		string status = string.Format("GamePlay {0:F1}s: health {1}, killed {2}, attacked {3}, paused {4}, field of view {5}, shaking {6}",
			Time.time, player.GetComponent<PlayerScript>().health, controller.enemyKilled, controller.playerAttacked,
			controller.isPaused, fpsCamera.GetComponent<Camera>().fieldOfView, shake.enabled && shake.shake > 0);
		foreach (GameObject soldier in GameObject.FindGameObjectsWithTag("Enemy"))
			status += Describe(soldier);
		foreach (GameObject dinosaur in GameObject.FindGameObjectsWithTag("Dinosaur"))
		{
			DinosaurScript allosaurus = dinosaur.GetComponent<DinosaurScript>();
			// A Dinosaur without DinosaurScript is taken to carry Dinosaur2Script, as GamePlay
			// builds the two kinds.
			status += Describe(dinosaur) + ", HP " + (allosaurus != null ? allosaurus.HP : dinosaur.GetComponent<Dinosaur2Script>().HP);
		}
		return status;
	}

	// Name, distance from the player and current clip; the Allosaurus plays its clips on its model.
	static string Describe(GameObject go)
	{
		Transform model = go.transform.FindChild("Allosaurus_01") ?? go.transform;
		// The player stands at the origin, so the position's length is the distance: a soldier at
		// z 40 shows "40 away".
		return string.Format(" | {0} {1:F0} away: {2}", go.name, go.transform.position.magnitude, model.GetComponent<Animation>().current);
	}

	static void LevelSelection()
	{
		ArcadeLevelSelection menu = new GameObject("LevelSelection").AddComponent<ArcadeLevelSelection>();
		menu.LoadingPAnel = new GameObject("LoadingPAnel");
		menu.LoadingPAnel.SetActive(false);
		for (int i = 1; i <= 10; i++)
		{
			// The menu has one public field per level, so each is filled by name through
			// reflection: field lockedLevel3 gets an object named lockedLevel3.
			typeof(ArcadeLevelSelection).GetField("lockedLevel" + i).SetValue(menu, new GameObject("lockedLevel" + i));
			ButtonMessage button = new GameObject("unlockedLevel" + i).AddComponent<ButtonMessage>();
			button.target = menu.gameObject;
			// Each button names the menu method it calls; level 1's is spelt Level1buttonFnc, the
			// others Level2ButtonFnc and so on.
			button.functionName = i == 1 ? "Level1buttonFnc" : "Level" + i + "ButtonFnc";
			button.gameObject.SetActive(false);
			typeof(ArcadeLevelSelection).GetField("unlockedLevel" + i).SetValue(menu, button.gameObject);
		}
		new GameObject("GooglePlayCenter", typeof(GooglePlayCenterWrapper));
	}

	// Player at the origin facing +z; the soldier runs in to its action point at z 40; the dinosaurs
	// come from z 110 through the decision point and the points at z 60 to the player.
	static void GamePlay()
	{
		GameObject player = Place("Player", new Vector3(0, 0, 0), 1, typeof(PlayerScript), typeof(GunHanddle));
		player.tag = "Player";
		GameObject fpsCamera = new GameObject("FPSCamera", typeof(Camera), typeof(CameraShake));
		fpsCamera.transform.parent = player.transform;
		fpsCamera.GetComponent<CameraShake>().shake = 1;
		fpsCamera.GetComponent<CameraShake>().enabled = false;
		new GameObject("GeneralScripts", typeof(GameController), typeof(FireButtton));
		new GameObject("Fire Button", typeof(EasyButton));
		new GameObject("Zoom Button", typeof(EasyButton));
		new GameObject("Pause button", typeof(EasyButton));

		// Prefab takes the object out of the scene, so it serves only as a template; copies made
		// from it keep its tag.
		GameObject muzzleFlash = Host.Prefab(new GameObject("MuzzleFlash"));
		muzzleFlash.tag = "MuzzleFlash";
		GameObject bloodSplatters = Host.Prefab(new GameObject("BloodSplatters"));
		bloodSplatters.tag = "BloodSplatters";
		GameObject soldier = Place("Soldier", new Vector3(0, 0, 0), 1, typeof(EnemyScript), typeof(Animation));
		soldier.tag = "Enemy";
		EnemyScript enemy = soldier.GetComponent<EnemyScript>();
		enemy.speed = 5;
		enemy.muzzleFlash = muzzleFlash;
		enemy.muzzle = new GameObject("Muzzle");
		// The muzzle is parented before the soldier becomes a prefab, so Prefab removes it too,
		// and in a spawned copy the muzzle field points at that copy's own muzzle.
		enemy.muzzle.transform.parent = soldier.transform;
		enemy.muzzle.transform.localPosition = new Vector3(0, 1.5f, 0.5f);
		Host.Prefab(soldier);

		EnemySpawner spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
		spawner.transform.position = new Vector3(0, 0, 70);
		spawner.soldier = soldier;
		spawner.soldierActionPoint = Place("ActionPointL3", new Vector3(0, 0, 40), -0.5f);

		// A trigger of radius 8 at z 90: a dinosaur of radius 3 coming from z 110 at x ±2 first
		// overlaps it once the centres are less than 11 apart, near z 101.
		GameObject decisionPoint = Place("DecisionPoint", new Vector3(0, 0, 90), -8);
		for (int i = 0; i < 5; i++)
			Place("Point" + (i + 1), new Vector3(2 * i - 4, 0, 60), -0.5f).tag = "Point";

		GameObject allosaurus = Place("Allosaurus", new Vector3(-2, 0, 110), 3, typeof(DinosaurScript));
		new GameObject("Allosaurus_01", typeof(Animation)).transform.parent = allosaurus.transform;
		allosaurus.GetComponent<DinosaurScript>().speed = 2;
		allosaurus.GetComponent<DinosaurScript>().bloodSplatters = bloodSplatters;
		GameObject dinosaur = Place("Dinosaur", new Vector3(2, 0, 110), 3, typeof(Dinosaur2Script), typeof(Animation));
		dinosaur.GetComponent<Dinosaur2Script>().speed = 2;
		dinosaur.GetComponent<Dinosaur2Script>().bloodSplatters = bloodSplatters;
		foreach (GameObject go in new GameObject[] { allosaurus, dinosaur })
		{
			go.tag = "Dinosaur";
			// Each dinosaur turns to face the decision point; from (-2, 0, 110) that is along (2,
			// 0, -20), mostly toward -z.
			go.transform.LookAt(decisionPoint.transform);
		}
	}

	// An object with a sphere collider of that radius; a negative radius makes it a trigger.
	static GameObject Place(string name, Vector3 position, float radius, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.position = position;
		SphereCollider collider = go.AddComponent<SphereCollider>();
		// Radius -0.5 gives a trigger of radius 0.5; radius 3 gives a solid sphere of radius 3.
		collider.radius = Math.Abs(radius);
		collider.isTrigger = radius < 0;
		return go;
	}
}

// The scene's wiring of a level button: a touch calls the named function on the target.
public class ButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		target.SendMessage(functionName);
	}
}
