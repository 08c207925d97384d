/*
 * Builds small scenes by hand, and in the last test changes an opened level, to run scripts the
 * example levels leave out. The helpers make a box registered as a prefab, a box with a Rigidbody
 * of a given mass, and a part with a Renderer under a parent. With the main camera these tests
 * add, screen (400, 300) is the world origin and 30 pixels make one unit, as the asserted
 * positions show: (520, 240) gives (4, 2) and (400, 495) gives y -6.5.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts that belong to other setups, each joined here as such a setup would join it.
public class Setups : Play {

	static GameObject Prefab (string name) {
		GameObject prefab = Levels.Box (name, 0, 0, 1, 1);
		Engine.Prefab (prefab);
		return prefab;
	}

	static GameObject Body (string name, float x, float y, float mass) {
		GameObject body = Levels.Box (name, x, y, 1, 1);
		body.AddComponent<Rigidbody> ().mass = mass;
		return body;
	}

	static GameObject Part (string name, GameObject parent) {
		GameObject part = new GameObject (name);
		part.AddComponent<Renderer> ();
		part.transform.parent = parent.transform;
		return part;
	}

	[Fact]
	public void TheMarkerSitsAtTheMassWeightedCentreAndHidesWithNoBlocks () {
		new GameObject ("Tower").AddComponent<Tower> ();
		new GameObject ("Marker").AddComponent<CenterOfMass> ();
		Run ("wait 1");
		// The marker makes its own object named Sphere, hidden while the tower has no blocks.
		GameObject sphere = Engine.scene.Single (g => g.name == "Sphere");
		Assert.False (sphere.active);
		Tower.TowerBlocks.Add (Body ("Light", 0, 0, 1));
		Tower.TowerBlocks.Add (Body ("Heavy", 0, 4, 3));
		Run ("wait 1");
		Assert.True (sphere.active);
		// Masses 1 at y 0 and 3 at y 4 weigh in at (1·0 + 3·4) / 4 = 3.
		Assert.Equal (new Vector3 (0, 3, 0), sphere.transform.position);
	}

	[Fact]
	public void ClickCarriesABlockAndTheNextClickDropsItIntoTheTower () {
		Levels.MainCamera ();
		new GameObject ("Tower").AddComponent<Tower> ();
		GameObject controller = new GameObject ("Controller");
		controller.AddComponent<BlockController> ();
		GameObject block = Levels.Box ("Block", 0, 0, 1, 1);
		block.transform.parent = controller.transform;
		// The first click picks up the block at the origin, the release carries it to (520, 240)
		// and the second click drops it there.
		Run ("wait 1", "click 400 300", "release 520 240", "click 520 240");
		Assert.Equal (new Vector3 (4, 2, 0), block.transform.position);
		Assert.NotNull (block.rigidbody);
		// Dropping gives the block a Rigidbody, adds it to the tower list and takes it out from
		// under the controller.
		Assert.Contains (block, Tower.TowerBlocks);
		Assert.Null (block.transform.parent);
		block.tag = "StarBlocks";
		// After retagging to StarBlocks, a click picks it up again: it leaves the tower list,
		// loses its Rigidbody and goes back under the controller.
		Run ("click 520 240");
		Assert.DoesNotContain (block, Tower.TowerBlocks);
		Assert.Null (block.rigidbody);
		Assert.Equal (controller.transform, block.transform.parent);
		Run ("click 520 240");
		Assert.True (block.collider.enabled);
	}

	[Fact]
	public void ForceDragPullsAChildBlockFromAfarAndStillsItOnRelease () {
		Levels.MainCamera ();
		GameObject dragger = new GameObject ("Dragger");
		dragger.AddComponent<BlockDrag> ();
		GameObject block = Body ("Block", 0, 0, 1);
		block.transform.parent = dragger.transform;
		// A 30-pixel pull leaves the block at the origin, while a 300-pixel pull moves it right
		// along x only, and its velocity is zero after the release.
		Run ("wait 1", "press 400 300", "release 430 300");
		Assert.Equal (Vector3.zero, block.transform.position);
		Run ("press 400 300", "release 700 300");
		Assert.True (block.transform.position.x > 0.1f);
		Assert.Equal (0, block.transform.position.y);
		Assert.Equal (Vector3.zero, block.rigidbody.velocity);
	}

	[Fact]
	public void InventoryButtonsMakeACarriedCopyThatDropsIntoTheTowerOrGoesBack () {
		Levels.MainCamera ();
		new GameObject ("Tower").AddComponent<Tower> ();
		Levels.Box ("Ground", 0, -8, 26, 2);
		GameObject window = new GameObject ("Inventory");
		window.AddComponent<AudioSource> ();
		MyGUIrev inventory = window.AddComponent<MyGUIrev> ();
		inventory.pieces = new [] { Prefab ("Cube"), Prefab ("Plank"), Prefab ("Pole"), Prefab ("Slab") };
		inventory.icons = Enumerable.Range (0, 4).Select (i => new Texture2D { name = "icon" + i }).ToArray ();
		Run ("wait 1");
		// Each icon is a button titled with its texture's name; clicking icon0 clones the Cube
		// prefab with a Move component and sets PlayerCharacter.InUse.
		Click ("icon0");
		GameObject copy = Find ("Cube(Clone)");
		Assert.NotNull (copy.GetComponent ("Move"));
		Assert.NotNull (PlayerCharacter.InUse);
		Run ("release 400 495");
		// Released at (400, 495) the copy sits at (0, -6.5), 195 pixels below the centre, that is
		// 195 / 30 units.
		Assert.Equal (new Vector3 (0, -6.5f, 0), copy.transform.position);
		// Clicking drops it into the tower: it is tagged Tower and listed there, plays sfx_drop
		// and clears PlayerCharacter.InUse.
		Run ("click 400 495");
		Assert.Equal ("Tower", copy.tag);
		Assert.Contains (copy, Tower.TowerBlocks);
		Assert.Null (PlayerCharacter.InUse);
		Assert.Contains ("sound Cube(Clone): sfx_drop", Printed);
		Click ("icon1");
		int stock = PlayerCharacter.Inventory.Count;
		// A click at (10, 200) while a copy is carried removes the copy, and the inventory gains
		// one item.
		Run ("click 10 200");
		Assert.Null (Find ("Plank(Clone)"));
		Assert.Equal (stock + 1, PlayerCharacter.Inventory.Count);
	}

	[Fact]
	public void ClickingATowerPieceCarriesItAgain () {
		Levels.MainCamera ();
		new GameObject ("Tower").AddComponent<Tower> ();
		GameObject piece = Body ("Piece", 0, 0, 1);
		piece.tag = "Tower";
		piece.AddComponent<ClickVanish> ();
		Run ("wait 1");
		Tower.TowerBlocks.Add (piece);
		// Clicking a tower piece makes it a carried block again: it leaves the tower list, loses
		// its Rigidbody and ClickVanish, and follows the release 60 pixels right, to (2, 0).
		Run ("click 400 300", "release 460 300");
		Assert.Equal ("Blocks", piece.tag);
		Assert.DoesNotContain (piece, Tower.TowerBlocks);
		Assert.Null (piece.rigidbody);
		Assert.Null (piece.GetComponent ("ClickVanish"));
		Assert.Equal (new Vector3 (2, 0, 0), piece.transform.position);
	}

	[Fact]
	public void ABlockAtRestIsJoinedToTheTowerBlocksItTouches () {
		new GameObject ("Tower").AddComponent<Tower> ();
		Run ("wait 1");
		GameObject below = Body ("Below", 0, 0, 1);
		Tower.TowerBlocks.AddRange (new [] { below, Body ("Beside", 1, 1, 1), Body ("Away", 5, 5, 1) });
		GameObject block = Body ("Block", 0, 1, 1);
		block.AddComponent<ConnectBlocks> ();
		// The block sits on Below and touches Beside, while Away, four units off, touches nothing;
		// 70 steps join nothing, and by 80 a FixedJoint ties it to Below and Beside is reported
		// too.
		Run ("wait 70");
		Assert.Null (block.GetComponent<FixedJoint> ());
		Run ("wait 10");
		Assert.Equal (below.rigidbody, block.GetComponent<FixedJoint> ().connectedBody);
		Assert.Contains ("snap to Beside", Printed);
		Assert.DoesNotContain ("snap to Away", Printed);
	}

	[Fact]
	public void TheTrailFollowsTheHeldMouseOnThePlayPlane () {
		Levels.MainCamera ();
		GameObject trail = new GameObject ("Trail");
		trail.AddComponent<ParticleEmitter> ().emit = false;
		trail.AddComponent<TouchEffect> ();
		// Pressing starts the trail's emission and releasing stops it, leaving the trail at the
		// release point (460, 300), world (2, 0).
		Run ("wait 1", "press 430 270");
		Assert.True (trail.particleEmitter.emit);
		Run ("release 460 300");
		Assert.False (trail.particleEmitter.emit);
		Assert.Equal (new Vector3 (2, 0, 0), trail.transform.position);
	}

	[Fact]
	public void EachPlayMovesTheEffectAlongTheTopAndTurnsAtTheEdges () {
		GameObject effect = new GameObject ("Effect");
		effect.AddComponent<ParticleEmitter> ().enabled = false;
		PlayParticleEffect sweep = effect.AddComponent<PlayParticleEffect> ();
		// Each Play turns the emitter on and moves the effect: from the origin to (1, 14), from x
		// 74 back to 72 and from x -81 on to -79.
		sweep.Play ();
		Assert.True (effect.particleEmitter.enabled);
		Assert.Equal (new Vector3 (1, 14, 0), effect.transform.position);
		effect.transform.position = new Vector3 (74, 14, 0);
		sweep.Play ();
		Assert.Equal (new Vector3 (72, 14, 0), effect.transform.position);
		effect.transform.position = new Vector3 (-81, 14, 0);
		sweep.Play ();
		Assert.Equal (new Vector3 (-79, 14, 0), effect.transform.position);
	}

	[Fact]
	public void LightUpTintsOnlyTheDirectChildren () {
		GameObject tower = new GameObject ("Tower");
		GameObject child = Part ("Child", tower), grandchild = Part ("Grandchild", child);
		tower.AddComponent<TowerConstruct> ().LightUp ();
		// Only the tower's direct child turns yellow; the grandchild keeps the default white.
		Assert.Equal (Color.yellow, child.renderer.material.color);
		Assert.Equal (Color.white, grandchild.renderer.material.color);
	}

	[Fact]
	public void KReplaysCube001FromItsStartPoseToItsEndPose () {
		GameObject cube = new GameObject ("Cube001");
		cube.transform.position = new Vector3 (3, 3, 0);
		cube.transform.eulerAngles = new Vector3 (0, 0, 90);
		new GameObject ("Log").AddComponent<Datalog> ();
		// Datalog prints its first line within 95 steps and the WaitAndPrint line only after 95
		// and by 105.
		Run ("wait 95");
		Assert.Contains ("Before WaitAndPrint Finishes", Printed);
		Assert.DoesNotContain ("\nWaitAndPrint", Printed);
		// The first k drops Cube001's own pose, (3, 3) turned 90, for the origin unturned, and 250
		// more reach (10, 10) turned 180.
		Run ("wait 10", "key k");
		Assert.Contains ("\nWaitAndPrint", Printed);
		Assert.Equal (Vector3.zero, cube.transform.position);
		Assert.Equal (Quaternion.identity, cube.transform.rotation);
		for (int i = 0; i < 250; i++) Run ("key k");
		Assert.Equal (new Vector3 (10, 10, 0), cube.transform.position);
		Assert.Equal (180, cube.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void TheOlderInventoryCountsPiecesOutAndOnlyTowerPiecesBack () {
		NewInventory_old inventory = new GameObject ("Inventory").AddComponent<NewInventory_old> ();
		inventory.typeOfItems = new [] { Prefab ("Cube") };
		inventory.numberOfItems = new [] { 2 };
		inventory.spawnPositions = new [] { new Vector3 (1, 2, 0) };
		Run ("wait 1");
		// The older inventory draws a window titled Inventory Space with one count label and
		// spawns a copy at its spawn position.
		Assert.Equal ("Inventory Space", Drawn ("window"));
		Assert.Equal ("2", Drawn ("label"));
		GameObject copy = Find ("Cube(Clone)");
		Assert.Equal (new Vector3 (1, 2, 0), copy.transform.position);
		// Taking a copy out lowers the count to 1 and spawns a fresh copy, while putting one back
		// counts only when it is tagged Tower.
		inventory.ChangeNumber (copy, true, "Blocks");
		Assert.Equal (1, inventory.numberOfItems [0]);
		Assert.Equal (2, Engine.scene.Count (g => g.name == "Cube(Clone)"));
		inventory.ChangeNumber (copy, false, "Blocks");
		Assert.Equal (1, inventory.numberOfItems [0]);
		inventory.ChangeNumber (copy, false, "Tower");
		Assert.Equal (2, inventory.numberOfItems [0]);
	}

	[Fact]
	public void TheOlderZoneChargesTheGoalAndTheUFOTakesOffLater () {
		Open ("Level01_Rebuild");
		GameObject goal = Find ("Goal");
		// The goal's ReachPoints gives way to the older script, its Alien child gets a Renderer
		// for the takeoff to hide, and a checkpoint using the older script is added.
		Object.Destroy (goal.GetComponent<ReachPoints> ());
		goal.AddComponent<ReachPoints_old> ();
		goal.transform.FindChild ("Alien").gameObject.AddComponent<Renderer> ();
		GameObject checkpoint = new GameObject ("CheckPoint");
		checkpoint.AddComponent<ParticleEmitter> ();
		checkpoint.AddComponent<ReachPoints_old> ().reachType = ReachPoints_old.ReachType.CheckPoint;
		Run ("wait 1");
		Assert.Contains ("animation UFO: hovering", Printed);
		BuildAndPlaceUFO ();
		// The older zone keeps the same timing: not won at 140 steps, won at 160, takeoff 80 steps
		// later.
		Run ("wait 140");
		Assert.False (goal.GetComponent<Goal> ().GetGoalStatus ());
		Run ("wait 20");
		Assert.True (goal.GetComponent<Goal> ().GetGoalStatus ());
		Assert.DoesNotContain ("takeoff", Printed);
		Run ("wait 80");
		Assert.EndsWith ("takeoff", Printed.Split ('\n').Last (l => l.StartsWith ("animation UFO")));
		Assert.False (goal.transform.FindChild ("Alien").renderer.enabled);
	}
}
