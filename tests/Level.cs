/*
 * Plays the example's levels through the host's input commands and checks the outcome in three
 * places: objects found in the scene, GUI items recorded as drawn, and the lines the game printed.
 * Each test opens a level with the base class, which then runs two steps, and mixes drags, clicks
 * and waits from there. Labels are read joined with a bar, so "5|3" reads as five blocks and three
 * planks left in the two stacks. The goal tests show a placed UFO not yet winning after 140 steps
 * but winning after 160.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Levels as the example builds them: the stacks stand at (70, 60) and (190, 60) on screen, a block
// dropped at (640, 495) rests on the ground in front of the goal zone, and the UFO dropped at
// (640, 465) rests on that block inside the zone.
public class Level : Play {

	/// <summary>
	/// Reads the flag from the Goal object's Goal component, so it holds the state after the last
	/// command run.
	/// </summary>
	static bool Won { get { return Find ("Goal").GetComponent<Goal> ().GetGoalStatus (); } }

	[Fact]
	public void RestartReloadsBackOpensTheListAndNextLevelFollowsTheGoal () {
		Open ("Level01_Rebuild");
		// A block is taken out first, so the "5|3" read after Restart can only come from a reload.
		Run ("drag 70 60 400 495");
		Click ("Restart");
		Assert.Equal ("Level01_Rebuild", Application.loadedLevelName);
		Assert.Equal ("5|3", Drawn ("label"));
		// Next Level is only drawn once the goal is won.
		Assert.DoesNotContain ("Next Level", Drawn ("button"));
		BuildAndPlaceUFO ();
		Run ("wait 160");
		// After the win the World's Drag component is off, so pieces can no longer be moved.
		Assert.False (Find ("World").GetComponent<Drag> ().enabled);
		Click ("Next Level");
		Assert.Equal ("checkpoint_halves", Application.loadedLevelName);
		Click ("Back");
		Assert.Equal ("Menu_levels", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelOnTheLastLevelStaysThere () {
		Open ("wb_03");
		BuildAndPlaceUFO ();
		Run ("wait 160");
		// wb_03 is the last registered level, so Next Level reloads it.
		Click ("Next Level");
		Assert.Equal ("wb_03", Application.loadedLevelName);
	}

	[Fact]
	public void DraggingTakesFromAStackAndTheStripPutsBack () {
		Open ("Level01_Rebuild");
		Run ("drag 70 60 400 495");
		GameObject piece = Find ("Block01");
		Assert.Equal ("Tower", piece.tag);
		Assert.Equal ("4|3", Drawn ("label"));
		Assert.Contains ("sound Block01: sfx_click", Printed);
		Assert.Contains ("sound Block01: sfx_release", Printed);
		// Dropping the block on the stack strip at the top returns it: it is tagged Blocks again,
		// set back on the block stack's world spot (-11, 8) and counted again.
		Run ("drag 400 495 300 60");
		Assert.Equal ("Blocks", piece.tag);
		Assert.Equal (new Vector3 (-11, 8, 0), piece.transform.position);
		Assert.Equal ("5|3", Drawn ("label"));
	}

	[Fact]
	public void TheHeldPieceSnapsAndTurns () {
		Open ("Level01_Rebuild");
		Run ("press 190 60", "rclick 190 60");
		Transform plank = Find ("Plank01").transform;
		Assert.Equal (270, plank.eulerAngles.z, 2);
		// Ten steps of the right arrow turn the held plank clockwise by 20 degrees, from 270 to
		// 250.
		Run ("hold right 10");
		Assert.Equal (250, plank.eulerAngles.z, 2);
		Run ("release 400 400");
		// Releasing removes the Rotate component, so the arrows no longer turn the piece.
		Assert.Null (plank.GetComponent ("Rotate"));
	}

	[Fact]
	public void RightClickSnapsToTheQuarterTurnBelow () {
		Open ("Level01_Rebuild");
		Run ("press 190 60");
		Transform plank = Find ("Plank01").transform;
		// Snapping always goes down: 90 and 180, already quarter turns, still drop a full step,
		// while 200 and 300 drop to the quarter turn below them.
		foreach (var (from, to) in new [] { (90, 0), (180, 90), (200, 180), (300, 270) }) {
			plank.eulerAngles = new Vector3 (0, 0, from);
			Run ("rclick 190 60");
			Assert.Equal (to, Mathf.RoundToInt (plank.eulerAngles.z));
		}
	}

	[Fact]
	public void EachBlockTypeStandsAsANumberedStackWithItsCount () {
		Open ("wb_03");
		Assert.Equal (new Vector3 (-11, 8, 0), Find ("Block08").transform.position);
		Assert.Equal (new Vector3 (-7, 8, 0), Find ("Plank04").transform.position);
		// The stack's piece is numbered by its count: with eight blocks it is Block08, and there
		// is no Block09.
		Assert.Null (Find ("Block09"));
		Assert.Equal ("8|4", Drawn ("label"));
		// Each count label sits 20 pixels left of its stack, at x 50 and 170 for the stacks at 70
		// and 190.
		Assert.Equal (new [] { 50f, 170f }, GUI.drawn.Where (d => d.kind == "label").Select (d => d.rect.x));
	}

	[Fact]
	public void TheUFORestingInTheZoneChargesForThreeSecondsThenWins () {
		Open ("Level01_Rebuild");
		BuildAndPlaceUFO ();
		Run ("wait 140");
		Assert.Contains ("Charging time", Drawn ("label"));
		Assert.False (Won);
		Run ("wait 20");
		Assert.True (Won);
		Assert.Contains ("animation Alien: happy", Printed);
		Assert.Contains ("sound sfx_goal", Printed);
		Assert.DoesNotContain ("takeoff", Printed);
		// Takeoff comes a further 80 steps after the win, and the Alien's inner renderer is then
		// hidden.
		Run ("wait 80");
		Assert.Contains ("animation UFO: takeoff", Printed);
		Assert.False (Find ("Goal").transform.FindChild ("Alien").FindChild ("Alien").renderer.enabled);
	}

	[Fact]
	public void TheChargeResetsWhenTheUFOIsTippedDraggedOrLeaves () {
		Open ("Level01_Rebuild");
		BuildAndPlaceUFO ();
		Transform ufo = Find ("UFO").transform;
		// Tipped to 200 degrees the UFO does not win even after 160 steps, enough for a win when
		// upright.
		ufo.eulerAngles = new Vector3 (0, 0, 200);
		Run ("wait 160");
		Assert.False (Won);
		ufo.eulerAngles = new Vector3 (0, 0, 310);
		// Holding the UFO resets the charge: 300 steps pass here without a win, but only 100 of
		// them follow the release.
		Run ("wait 100", "press 640 465", "wait 100", "release 640 465", "wait 100");
		Assert.False (Won);
		// Dragging the UFO out of the zone and back restarts the charge, so 100 steps fall short
		// and 60 more, 160 in all, win.
		Run ("drag 640 465 400 465", "drag 400 465 640 465", "wait 100");
		Assert.False (Won);
		Run ("wait 60");
		Assert.True (Won);
	}

	[Fact]
	public void TheGoalWaitsForEveryCheckpoint () {
		Open ("checkpoint_halves");
		// A block dropped at x 220 charges the left checkpoint within 60 steps, and the fifth
		// color of its particle animation turns a half-transparent yellow.
		Run ("drag 70 60 220 495", "wait 60");
		ReachPoints left = Find ("CheckPoint_left").GetComponent<ReachPoints> ();
		Assert.True (left.charged);
		Assert.Equal (new Color (1, 235f / 255, 4f / 255, 0.5f), left.GetComponent<ParticleAnimator> ().colorAnimation [4]);
		BuildAndPlaceUFO ();
		Run ("wait 200");
		Assert.False (Won);
		// The goal names the uncharged checkpoint and stays unwon however long the UFO sits in the
		// zone.
		Assert.Contains ("You miss CheckPoint_right", Printed);
		Run ("drag 70 60 460 495", "wait 160");
		Assert.True (Won);
	}

	[Fact]
	public void ACheckpointLosesItsChargeWhenThePieceLeaves () {
		Open ("checkpoint_halves");
		Run ("drag 70 60 220 495", "wait 60", "drag 220 495 300 60");
		ReachPoints left = Find ("CheckPoint_left").GetComponent<ReachPoints> ();
		Assert.False (left.charged);
		// With the piece gone, that color falls back to a faint purple with alpha 10/255.
		Assert.Equal (new Color (140f / 255, 38f / 255, 1, 10f / 255), left.GetComponent<ParticleAnimator> ().colorAnimation [4]);
	}

	[Fact]
	public void OneMusicObjectLivesOnAndPlaysEachLevelsMusic () {
		Open ("Level01_Rebuild");
		Open ("checkpoint_halves");
		// One music object survives the load and swaps its clip for the new level's music.
		Assert.Single (Engine.scene, g => g.name == "Background_Music");
		Assert.Equal ("music_checkpoint_halves", Find ("Background_Music").audio.clip.name);
		Assert.Contains ("sound Background_Music: music_Level01_Rebuild", Printed);
	}

	[Fact]
	public void SShakesTheGroundAndCameraThenPutsThemBack () {
		Open ("Level01_Rebuild");
		Run ("key s", "wait 10");
		// Ten steps after S, the ground and camera are off their rest spots (0, -8, 0) and (0, 0,
		// -20).
		Assert.NotEqual (new Vector3 (0, -8, 0), Find ("Ground").transform.position);
		Assert.NotEqual (new Vector3 (0, 0, -20), Find ("Main Camera").transform.position);
		Run ("wait 150");
		Assert.Equal (new Vector3 (0, -8, 0), Find ("Ground").transform.position);
		Assert.Equal (new Vector3 (0, 0, -20), Find ("Main Camera").transform.position);
	}

	[Fact]
	public void APieceTakenOutAtZeroOrOfNoTypeLeavesTheCounts () {
		Open ("Level01_Rebuild");
		NewInventory inventory = Find ("Inventory").GetComponent<NewInventory> ();
		// With the block count forced to 0, taking a block out leaves it at 0, and the UFO, of no
		// counted type, changes neither count.
		inventory.numberOfItems [0] = 0;
		inventory.ChangeNumber (Find ("Block01"), true, "Blocks");
		inventory.ChangeNumber (Find ("UFO"), false, "UFO");
		Assert.Equal (new [] { 0, 3 }, inventory.numberOfItems);
	}

	[Fact]
	public void TheFirstContactAfterADragSounds () {
		Open ("Level01_Rebuild");
		Run ("drag 70 60 640 495");
		// A piece landing on the ground sounds once, the UFO landing on it adds no hit for the
		// block, and picking it up and dropping it again sounds once more.
		Assert.Single (Printed.Split ('\n'), "sound Block01: sfx_hit");
		BuildAndPlaceUFO ();
		Assert.Single (Printed.Split ('\n'), "sound Block01: sfx_hit");
		Run ("drag 640 495 640 300", "drag 640 300 640 495");
		Assert.Equal (2, Printed.Split ('\n').Count (l => l == "sound Block01: sfx_hit"));
	}
}
