// The levels that the scripts load by name, in build order, each built in code with only the
// objects that the scripts look up or need. Sounds handed to them are blank placeholders.
using UnityEngine;

public static class Levels {

	public static void Register () {
		Engine.AddLevel ("Menu_main", () => Menu<MenuMain> ());
		Engine.AddLevel ("Menu_levels", () => Menu<MenuLevels> ());
		Engine.AddLevel ("Menu_tutorial", () => Menu<MenuTutorial> ());
		Engine.AddLevel ("Menu_options", () => Menu<MenuOptions> ());
		Engine.AddLevel ("Level01_Rebuild", () => Play (5, 3, false));
		Engine.AddLevel ("checkpoint_halves", () => Play (5, 3, true));
		Engine.AddLevel ("wb_03", () => Play (8, 4, false));
	}

	static void Menu<T> () where T : Component {
		new GameObject (typeof (T).Name).AddComponent<T> ();
	}

	// An object with a collider box of the given size around (x, y).
	public static GameObject Box (string name, float x, float y, float width, float height) {
		GameObject box = new GameObject (name);
		box.transform.position = new Vector3 (x, y, 0);
		box.transform.localScale = new Vector3 (width, height, 1);
		box.AddComponent<Collider> ();
		return box;
	}

	public static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	static GameObject Child (string name, GameObject parent, float x, float y) {
		GameObject child = new GameObject (name);
		child.transform.position = new Vector3 (x, y, 0);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Piece (string name, float width, float height) {
		GameObject piece = Box (name, 0, 0, width, height);
		piece.tag = "Blocks";
		piece.AddComponent<Rigidbody> ();
		piece.AddComponent<BlockCollision> ().collisionSound = Clip ("sfx_hit");
		Engine.Prefab (piece);
		return piece;
	}

	// Shows x -13.3..13.3 and y -10..10, 30 pixels a unit.
	public static void MainCamera () {
		GameObject camera = new GameObject ("Main Camera");
		camera.transform.position = new Vector3 (0, 0, -20);
		camera.AddComponent<Camera> ().orthographicSize = 10;
	}

	// The stacks stand in the inventory strip at the top-left, the ground's top is at y -7.
	static void Play (int blocks, int planks, bool checkpoints) {
		MainCamera ();

		// Inactive until its music is set, since MusicManager plays it in Awake.
		GameObject music = new GameObject ("Background_Music") { active = false };
		music.AddComponent<AudioSource> ();
		music.AddComponent<MusicSingleton> ();
		music.AddComponent<MusicManager> ().NewMusic = Clip ("music_" + Application.loadedLevelName);
		music.active = true;

		NewInventory inventory = new GameObject ("Inventory").AddComponent<NewInventory> ();
		inventory.typeOfItems = new [] { Piece ("Block", 1, 1), Piece ("Plank", 3, 0.5f) };
		inventory.numberOfItems = new [] { blocks, planks };
		inventory.spawnPositions = new [] { new Vector3 (-11, 8, 0), new Vector3 (-7, 8, 0) };
		inventory.myStyle = new GUIStyle ();

		GameObject world = new GameObject ("World");
		Drag drag = world.AddComponent<Drag> ();
		drag.newInv = inventory;
		drag.clickSound = Clip ("sfx_click");
		drag.releaseSound = Clip ("sfx_release");
		world.AddComponent<MyAnimationMrg> ();

		Box ("Ground", 0, -8, 26, 2).AddComponent<ShakeTheGround> ();

		// The zone starts just above a block resting on the ground, so a UFO on that block is in it.
		GameObject goal = Box ("Goal", 8, -2.4f, 6, 7);
		goal.collider.isTrigger = true;
		goal.AddComponent<Goal> ();
		goal.AddComponent<ReachPoints> ().sound = Clip ("sfx_goal");
		GameObject alien = Child ("Alien", goal, 8, 0);
		alien.AddComponent<Animation> ();
		Child ("Alien", alien, 8, 0).AddComponent<Renderer> ();

		GameObject ufo = Box ("UFO", -2, -6.5f, 2, 1);
		ufo.tag = "UFO";
		ufo.AddComponent<Rigidbody> ().isKinematic = true;
		ufo.AddComponent<Animation> ();
		ufo.AddComponent<UFOCollision> ();

		GameObject master = new GameObject ("GameMaster");
		master.AddComponent<AudioSource> ().clip = Clip ("sfx_button");
		master.AddComponent<GameMaster> ();
		new GameObject ("Tower").AddComponent<Tower> ();

		if (checkpoints) {
			GameObject list = new GameObject ("CheckPointList");
			list.AddComponent<CheckPointList> ();
			CheckPoint ("CheckPoint_left", list, -6);
			CheckPoint ("CheckPoint_right", list, 2);
		}
	}

	// A zone over the ground that a block resting there reaches.
	static void CheckPoint (string name, GameObject list, float x) {
		GameObject zone = Box (name, x, -5, 3, 3);
		zone.collider.isTrigger = true;
		zone.transform.parent = list.transform;
		ReachPoints reach = zone.AddComponent<ReachPoints> ();
		reach.reachType = ReachPoints.ReachType.CheckPoint;
		reach.sound = Clip ("sfx_checkpoint");
		zone.AddComponent<ParticleEmitter> ();
		zone.AddComponent<ParticleAnimator> ();
	}
}
