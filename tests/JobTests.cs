// One test a job of the game, through the levels that the example builds, then the rules the jobs rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The tests share the static Engine, Input and AudioListener state, so parallel runs are turned
/// off and each Load resets the held keys and the quit flag.
/// </summary>
public class JobTests
{
	const float Frame = 1f / 60f;

	// Loads a level through the example's loader; the song is a 60 Hz bass tone over the spans given, else silence.
	static void Load (int level, params double[] loud)
	{
		// Numbers come in start and end pairs, in seconds, so an odd count runs past the array.
		// The song is rounded up to whole seconds: Load (2, 0, 3) gives 3 * 44100 = 132300
		// samples. With no spans the song is empty.
		float[] song = new float[44100 * (int)Math.Ceiling (loud.LastOrDefault ())];
		for (int span = 0; span < loud.Length; span += 2)
			for (int i = (int)(loud [span] * 44100); i < loud [span + 1] * 44100; i++)
				song [i] = 0.8f * (float)Math.Sin (2 * Math.PI * 60 * i / 44100);
		AudioListener.samples = song;
		Input.held.Clear ();
		Engine.quitCalled = false;
		Engine.loader = Levels.Build;
		Engine.Load (level);
	}

	static void Run (double seconds)
	{
		// Whole frames only: 0.5 s is 30 frames and Frame is exactly one.
		for (int i = 0; i < Math.Round (seconds * 60); i++)
			Engine.Step (Frame);
	}

	static T Find<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	static GameObject[] Notes ()
	{
		// Both tags count, since a test may retag a placed note.
		return GameObject.FindGameObjectsWithTag ("Note").Concat (GameObject.FindGameObjectsWithTag ("NegNote")).ToArray ();
	}

	// A note of level 3's prefab, placed by hand where the test wants it.
	static GameObject PlaceNote (float x, float y)
	{
		// The z of 15 matches where level 3 places its own notes.
		return UnityEngine.Object.Instantiate (Find<SoundScript> ("NotePlacer").note, new Vector3 (x, y, 15f), Quaternion.identity);
	}

	[Fact]
	public void MenuFollowsTheBassAndLeavesOnKeys ()
	{
		Load (0, 0, 2);
		Run (0.5);
		float c1 = Find<SoundScript2> ("NotePlacer").c1;
		Assert.True (c1 >= 0.15f);
		// Exact equality holds because the test repeats the script's own formula on the same c1.
		Assert.Equal (50f + c1 * 30f, GameObject.FindGameObjectsWithTag ("Visualizer") [0].transform.localScale.x);
		Assert.Equal (100f - c1 * 10, Camera.main.orthographicSize);
		Assert.NotEqual (Quaternion.identity, GameObject.Find ("Main Camera").transform.localRotation);
		Input.held.Add ("Return");
		Run (Frame);
		Assert.NotNull (Find<CameraRotate2> ("Main Camera"));
		// Loaded without spans, so the menu runs in silence.
		Load (0);
		Input.held.Add ("Escape");
		Run (Frame);
		Assert.True (Engine.quitCalled);
	}

	[Fact]
	public void NextScreenFollowsTheBassAndGoesToTheSong ()
	{
		Load (1, 0, 2);
		Run (0.5);
		float c1 = Find<SoundScript2> ("NotePlacer").c1;
		Assert.Equal (50f + c1 * 30f, GameObject.FindGameObjectsWithTag ("Visualizer") [0].transform.localScale.x);
		Assert.Equal (100f - c1 * 10, Camera.main.orthographicSize);
		Input.held.Add ("DownArrow");
		Run (Frame);
		Assert.NotNull (Find<PlayerMoveScript> ("Player"));
	}

	[Fact]
	public void NotePlacerPlacesBlueNotesOnTheBassAsItRuns ()
	{
		Load (2, 0, 3);
		Run (0.5);
		Transform placer = GameObject.Find ("NotePlacer").transform;
		float x = placer.localPosition.x;
		Run (Frame);
		Assert.Equal (x + 5f, placer.localPosition.x);
		// The newest note sits at the placer's x from before it stepped 5, with z at -15.
		Assert.Equal (new Vector3 (x, 472.7f, -15f), Notes ().Last ().transform.localPosition);
		Assert.All (Notes (), note => Assert.Equal ("Note", note.tag));
		Assert.Equal (2.35f + Find<SoundScript1> ("NotePlacer").c1 * 5.5f, placer.localScale.x);
		// A placed note holds the next one back until Wait has run, a frame later.
		Load (2, 0.25, 3);
		Run (0.5);
		int placed = Notes ().Length;
		Run (10 * Frame);
		Assert.Equal (placed + 5, Notes ().Length);
	}

	[Fact]
	public void PlayerWaitsABarThenRunsAndShowsTheScore ()
	{
		Load (2);
		Transform player = GameObject.Find ("Player").transform;
		Run (1.6);
		Assert.Equal (new Vector3 (450.8f, 472.7f, -16f), player.localPosition);
		Run (0.2);
		Assert.True (player.localPosition.x > 450.8f);
		Animator animator = Find<Animator> ("PlayerSprite");
		Input.held.Add ("Return");
		Run (Frame);
		Assert.Equal (1, animator.GetInteger ("pressed"));
		Input.held.Clear ();
		PlayerMoveScript script = Find<PlayerMoveScript> ("Player");
		script.score = 42;
		script.multiplier = 3;
		Run (Frame);
		Assert.Equal (0, animator.GetInteger ("pressed"));
		Assert.Equal ("0000000042", Find<Text> ("Score").text);
		Assert.Equal ("x3", Find<Text> ("Lives").text);
		script.multiplier = 0;
		Run (Frame);
		Assert.Equal ("", Find<Text> ("Lives").text);
	}

	[Fact]
	public void NoteTurnsTowardTheMiddleFliesAndIsGoneAfterABar ()
	{
		Load (3);
		GameObject note = PlaceNote (-14f, 5f);
		Run (Frame);
		Assert.InRange (note.transform.localRotation.z, 0f, MathF.Sin (MathF.PI / 12f));
		Run (1);
		Assert.InRange (note.transform.localPosition.x, -14f + 14f * MathF.Cos (MathF.PI / 6f) - 0.3f, 0.3f);
		// A bar at 140 beats a minute is 60 / 140 * 4 ≈ 1.71 s. This run stops just short of the
		// note's removal, and the next 0.15 s passes it.
		Run (60f / 140f * 4f + 0.65f - 1.1f);
		Assert.Contains (note, Engine.scene);
		Run (0.15);
		Assert.DoesNotContain (note, Engine.scene);
	}

	[Theory]
	[InlineData ("Note", true, 56, 2, false)]
	[InlineData ("Note", false, 0, 0, true)]
	[InlineData ("NegNote", false, 56, 2, true)]
	[InlineData ("NegNote", true, 0, 0, false)]
	public void NoteMeetingThePlayerScoresOrDropsTheMultiplier (string tag, bool pressed, int score, int multiplier, bool stays)
	{
		Load (3);
		// Two seconds put the player past its opening bar of waiting, so it is running when the
		// note meets it.
		Run (2);
		if (pressed)
			Input.held.Add ("Return");
		GameObject note = PlaceNote (2f, 0f);
		note.tag = tag;
		Run (0.5);
		PlayerMoveScript player = Find<PlayerMoveScript> ("Player");
		Assert.Equal (score, player.score);
		Assert.Equal (multiplier, player.multiplier);
		Assert.Equal (stays, Engine.scene.Contains (note));
	}

	[Fact]
	public void GameCameraFollowsTheBassAndEscapeGoesToTheMenu ()
	{
		Load (2, 0, 2);
		Run (0.5);
		Assert.Equal (100f - Find<SoundScript1> ("NotePlacer").c1 * 10, Camera.main.orthographicSize);
		Assert.NotEqual (Quaternion.identity, GameObject.Find ("Main Camera").transform.localRotation);
		Input.held.Add ("Escape");
		Run (Frame);
		Assert.NotNull (Find<CameraRotate1> ("Main Camera"));
	}

	[Fact]
	public void OnlyAfterTheSongEndsDoBackKeysShowAndReturnGoToTheMenu ()
	{
		Load (2);
		Run (136.5);
		Input.held.Add ("Return");
		Run (Frame);
		Assert.Equal (0f, GameObject.Find ("BackKeys").transform.localPosition.y);
		Assert.NotNull (GameObject.Find ("Player"));
		Input.held.Clear ();
		Run (1.5);
		Assert.Equal (new Vector3 (600f, 475f, -20f), GameObject.Find ("BackKeys").transform.localPosition);
		Input.held.Add ("Return");
		Run (Frame);
		Assert.NotNull (Find<CameraRotate1> ("Main Camera"));
	}

	[Fact]
	public void Song1PlacesOneNoteAtAnEdgeOnTheBass ()
	{
		Load (3, 0, 1);
		while (Notes ().Length == 0)
			Run (Frame);
		Vector3 placed = Notes () [0].transform.localPosition;
		Assert.Equal (14f, Math.Abs (placed.x));
		Assert.InRange (placed.y, -3f, 3f);
		Assert.Equal (15f, placed.z);
		Assert.True (GameObject.Find ("Visualizer").transform.localScale.x > 1.75f + 0.3f);
		Run (1.5);
		Assert.Equal (1.75f, GameObject.Find ("Visualizer").transform.localScale.x);
	}

	[Fact]
	public void ASecondNoteOnlyAfterTheBassHasDropped ()
	{
		Load (3, 0, 1, 1.5, 2.5);
		HashSet<GameObject> placed = new HashSet<GameObject> ();
		for (int frame = 1; frame <= 150; frame++) {
			Run (Frame);
			placed.UnionWith (Notes ());
			// Frame 84 is 1.4 s, after the first span ends at 1 s and before the second begins at
			// 1.5 s.
			if (frame == 84)
				Assert.Single (placed);
		}
		Assert.Equal (2, placed.Count);
	}

	[Fact]
	public void KeyShowsItsColourAndDestroysNotesWhileHeld ()
	{
		Load (3);
		Renderer key = Find<Renderer> ("Fire1");
		Color own = key.material.color;
		GameObject passing = PlaceNote (6f, 0f);
		Run (0.3);
		Assert.Contains (passing, Engine.scene);
		Input.held.Add ("Fire1");
		GameObject met = PlaceNote (6f, 0f);
		Run (0.3);
		// The key's colour uses 0 to 255 values rather than Color's usual 0 to 1.
		Assert.Equal (new Color (0f, 10f, 145f, 255f), key.material.color);
		Assert.DoesNotContain (met, Engine.scene);
		Input.held.Clear ();
		Run (Frame);
		Assert.Equal (own, key.material.color);
	}

	[Fact]
	public void SpriteHopsInTheFrameSpaceGoesDown ()
	{
		Load (2);
		Run (Frame);
		Input.held.Add ("Space");
		Run (Frame);
		// The sprite rises 50 units a second, so one frame lifts it 50 / 60.
		Assert.Equal (new Vector3 (0f, 50f * Frame), GameObject.Find ("PlayerSprite").transform.localPosition);
		Run (Frame);
		Assert.Equal (new Vector3 (0f, 0f), GameObject.Find ("PlayerSprite").transform.localPosition);
	}

	[Fact]
	public void TimerShowsTheSecondsSinceTheLevelLoaded ()
	{
		Load (2);
		Run (1);
		Assert.Equal ("1.0", Find<Text> ("Timer").text);
	}

	[Fact]
	public void TextFadesOutInASecond ()
	{
		Load (2);
		Text title = Find<Text> ("Title");
		Run (0.5);
		Assert.InRange (title.color.a, 0.4f, 0.6f);
		Run (0.55);
		Assert.True (title.color.a <= 0f);
	}

	[Fact]
	public void TrackTurnsAtEachCornerForPlacerAndPlayer ()
	{
		Load (2);
		Vector3[] corners = { new Vector3 (749.4f, 472.7f, -16f), new Vector3 (749.4f, 320.6f, -16f), new Vector3 (889.5f, 330.6f, -16f),
			new Vector3 (889.5f, 379.4f, -16f), new Vector3 (450.8f, 379.4f, -16f), new Vector3 (450.8f, 472.7f, -16f) };
		foreach (string name in new[] { "NotePlacer", "Player" }) {
			Transform runner = GameObject.Find (name).transform;
			HashSet<Vector3> visited = new HashSet<Vector3> ();
			for (int frame = 0; frame < 420; frame++) {
				Run (Frame);
				visited.Add (runner.localPosition);
				Assert.InRange (runner.localPosition.x, 450.8f, 889.5f);
				Assert.InRange (runner.localPosition.y, 320.6f, 472.7f);
			}
			// Assert.Subset takes the larger set first, so every corner must be reached within 420
			// frames (7 s).
			Assert.Subset (visited, new HashSet<Vector3> (corners));
		}
	}

	[Fact]
	public void NoteKindIsDrawnAfreshEachTimeTheBassDrops ()
	{
		// Forty points make twenty quarter-second spans with gaps between, so the bass drops every
		// half second over a ten-second song.
		Load (2, Enumerable.Range (0, 40).Select (i => i * 0.25).ToArray ());
		HashSet<string> kinds = new HashSet<string> ();
		for (int frame = 0; frame < 600; frame++) {
			Run (Frame);
			kinds.UnionWith (Notes ().Select (note => note.tag));
		}
		Assert.Equal (2, kinds.Count);
	}
}
