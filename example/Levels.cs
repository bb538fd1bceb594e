// The levels, built in code the way their Unity scenes would hold them: the objects that the scripts find by name,
// with the values a scene would set, and nothing else.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Levels
{
	public static void Build (int level)
	{
		Console.WriteLine ("level " + level);
		switch (level) {
		case 2:
			Song2 ();
			break;
		case 3:
			Song1 ();
			break;
		default:
			Menu (level);
			break;
		}
	}

	// Level 0 is the menu, level 1 the screen after it.
	static void Menu (int level)
	{
		new GameObject ("NotePlacer").AddComponent<SoundScript2> ();
		GameObject camera = MainCamera (100f);
		if (level == 0)
			camera.AddComponent<CameraRotate1> ();
		else
			camera.AddComponent<CameraRotate2> ();
		new GameObject ("Visualizer").tag = "Visualizer";
	}

	// Song 2: the note placer runs round the track and the player follows it.
	static void Song2 ()
	{
		GameObject placer = Track ("NotePlacer");
		SoundScript1 sound = placer.AddComponent<SoundScript1> ();
		sound.note = Note ("Note", 20f);
		sound.negnote = Note ("NegNote", 20f);
		sound.c1_upperlimit = 0.3f;
		sound.c1_lowerlimit = 0.1f;
		placer.AddComponent<MoveScript> ();
		placer.AddComponent<Collider2D> ().size = new Vector2 (20f, 20f);
		Player (Track ("Player"), 20f);
		MainCamera (100f).AddComponent<CameraRotate> ();
		Label ("Timer", "").AddComponent<Timer> ();
		Label ("Title", "Song 2").AddComponent<TextFade> ();
		new GameObject ("BackKeys").transform.localPosition = new Vector3 (600f, 0f, -20f);
		new GameObject ("Visualizer").tag = "Visualizer";
	}

	// Song 1: notes fly in from the screen's edges to the player in the middle, past the key object.
	static void Song1 ()
	{
		SoundScript sound = new GameObject ("NotePlacer").AddComponent<SoundScript> ();
		sound.note = Note ("Note", 1f);
		sound.note.GetComponent<NoteScript> ().speed = 14f;
		sound.note.AddComponent<Collider> ();
		sound.c1_upperlimit = 0.3f;
		sound.c1_lowerlimit = 0.1f;
		sound.placeY = 3f;
		Player (new GameObject ("Player"), 1f).speed = 0f;
		GameObject key = new GameObject ("Fire1");
		key.transform.localPosition = new Vector3 (4f, 0f, 15f);
		key.AddComponent<KeyboardScript> ();
		key.AddComponent<Renderer> ();
		key.AddComponent<Collider> ().size = new Vector2 (1f, 20f);
		MainCamera (10f);
		new GameObject ("Visualizer").tag = "Visualizer";
	}

	static GameObject Track (string name)
	{
		GameObject g = new GameObject (name);
		g.transform.localPosition = new Vector3 (450.8f, 472.7f, -16f);
		return g;
	}

	static GameObject Note (string tag, float size)
	{
		GameObject note = Engine.Prefab (new GameObject (tag));
		note.tag = tag;
		note.AddComponent<NoteScript> ();
		note.AddComponent<Collider2D> ().size = new Vector2 (size, size);
		return note;
	}

	static PlayerMoveScript Player (GameObject player, float size)
	{
		Label ("Score", "");
		Label ("Lives", "");
		GameObject sprite = new GameObject ("PlayerSprite");
		sprite.transform.parent = player.transform;
		sprite.AddComponent<Animator> ();
		sprite.AddComponent<Collider2D> ().size = new Vector2 (size, size);
		sprite.AddComponent<PlayerSpriteMove> ();
		return player.AddComponent<PlayerMoveScript> ();
	}

	static GameObject MainCamera (float size)
	{
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ().orthographicSize = size;
		return camera;
	}

	static GameObject Label (string name, string text)
	{
		GameObject label = new GameObject (name);
		label.AddComponent<Text> ().text = text;
		return label;
	}
}
