// The engine's part for the game's scripts in src/, on the stand-in in stubs/: builds the arena in
// code, runs its frames, and turns typed commands into fire buttons and dart contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Arena
{
	public const float Frame = 0.02f;

	public static GameObject[] players = new GameObject[4];
	public static GameObject ground;
	public static CameraController cameras;
	static readonly HashSet<GameObject> started = new HashSet<GameObject> ();

	/// <summary>
	/// Loads a fresh arena for that many players, as the menu would, and runs its first frame.
	/// </summary>
	public static void Load (int numPlayers)
	{
		SceneManager.objects.Clear ();
		started.Clear ();
		CameraController.NumPlyrs = numPlayers;

		GameObject world = new GameObject ("WorldController");
		cameras = world.AddComponent<CameraController> ();
		world.AddComponent<DartCounter> ();
		ground = new GameObject ("Ground") { tag = "Ground" };
		ground.AddComponent<Collider> ();

		// The prefab is kept out of play; Instantiate makes the darts that fly.
		GameObject dart = new GameObject ("Dart");
		dart.AddComponent<Dart> ();
		dart.AddComponent<Rigidbody> ();
		dart.AddComponent<Collider> ();
		dart.SetActive (false);

		string[] tags = { "Player", "Player2", "Player3", "Player4" };
		for (int i = 0; i < players.Length; i++) {
			GameObject player = players [i] = new GameObject ("Player" + (i + 1)) { tag = tags [i] };
			player.transform.position = new Vector3 (i * 10, 0, 0);
			player.AddComponent<Health> ();
			Shoot shoot = player.AddComponent<Shoot> ();
			player.AddComponent<AudioSource> ();
			player.AddComponent<Collider> ();
			shoot.dart = dart;
			shoot.shootEnd = Child (player, "ShootEnd", new Vector3 (0, 1.5f, 1));
			shoot.shootSound = new AudioClip ();

			GameObject view = Child (player, "FirstPersonCharacter", new Vector3 (0, 1.6f, 0));
			view.AddComponent<Camera> ();
			GameObject healthText = Child (view, "HealthText", new Vector3 ());
			healthText.AddComponent<Text> ();
			view.AddComponent<CameraGUI> ().healthText = healthText;
		}
		cameras.Plyr1Cam = players [0];
		cameras.Plyr2Cam = players [1];
		cameras.Plyr3Cam = players [2];
		cameras.Plyr4Cam = players [3];

		foreach (GameObject o in Active ())
			o.SendMessage ("Awake");
		Step (Frame);
	}

	static GameObject Child (GameObject parent, string name, Vector3 offset)
	{
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent.transform);
		child.transform.position = parent.transform.position + offset;
		return child;
	}

	static List<GameObject> Active () => SceneManager.objects.Where (o => o.activeInHierarchy).ToList ();

	/// <summary>
	/// One frame: Start for objects new to play, then Update, for every active object.
	/// </summary>
	public static void Step (float seconds)
	{
		Time.deltaTime = seconds;
		List<GameObject> active = Active ();
		foreach (GameObject o in active)
			if (started.Add (o))
				o.SendMessage ("Start");
		foreach (GameObject o in active)
			o.SendMessage ("Update");
	}

	public static void Wait (float seconds)
	{
		for (int frames = (int)MathF.Round (seconds / Frame); frames > 0; frames--)
			Step (Frame);
	}

	/// <summary>
	/// Player n holds button "Fire" + n, the one Shoot.Start picks for that player, for one frame.
	/// </summary>
	public static void Fire (int player)
	{
		CrossPlatformInputManager.SetButtonDown ("Fire" + player);
		Step (Frame);
		CrossPlatformInputManager.SetButtonUp ("Fire" + player);
	}

	/// <summary>
	/// Dart d of DartCounter.allDarts touches the other object's collider, then the frame runs.
	/// </summary>
	public static void Touch (int dart, GameObject other)
	{
		if (dart < 1 || dart > DartCounter.numDartsNow || !other.activeInHierarchy) {
			Console.WriteLine ("No such dart in play, or that player is out.");
			return;
		}
		DartCounter.allDarts [dart - 1].SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
		Step (Frame);
	}

	static void Show ()
	{
		foreach (GameObject player in players) {
			Camera camera = player.GetComponentInChildren<Camera> (true);
			Rect r = camera.rect;
			string text = player.GetComponentInChildren<CameraGUI> (true).healthText.GetComponent<Text> ().text;
			Console.WriteLine ($"{player.name}: camera {(camera.enabled ? "on" : "off")}, rect ({r.x}, {r.y}, {r.width}, {r.height}), {text.Replace ("\n", ", ")}");
		}
		Console.WriteLine ("Darts in play: " + DartCounter.numDartsNow);
	}

	public static void Main (string[] args)
	{
		Load (args.Length > 0 ? int.Parse (args [0]) : 4);
		Show ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch (word [0]) {
				case "wait":
					Wait (float.Parse (word [1]));
					break;
				case "fire":
					Fire (int.Parse (word [1]));
					break;
				case "hit":
					Touch (int.Parse (word [1]), players [int.Parse (word [2]) - 1]);
					break;
				case "ground":
					Touch (int.Parse (word [1]), ground);
					break;
				case "players":
					cameras.ChangePlayers (int.Parse (word [1]));
					break;
				default:
					throw new FormatException ();
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine ("Commands: wait S, fire P, hit D P, ground D, players N");
				continue;
			}
			Show ();
		}
	}
}
