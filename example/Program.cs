/*
 * Drives the game from standard input: each line holds a frame count, then name=value axis
 * settings and key names, and Level.Build makes the player and pickups. Each frame updates the
 * player, triggers pickups less than one unit away, gathers the names of one-shot sounds and
 * rebuilds any requested scene, and a status line is printed after every input line.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

(GameObject player, GameObject[] pickups) = Level.Build (0);
while (!Application.quit && Console.ReadLine () is string line) {
	string[] words = line.Split (' ');
	// Only the axes are reset per line, while keys are cleared after the first frame, so with a
	// frame count of 0 the keys stay set for the next line.
	Input.axes.Clear ();
	foreach (string word in words.Skip (1)) {
		string[] axis = word.Split ('=');
		if (axis.Length == 2) {
			Input.axes[axis[0]] = float.Parse (axis[1]);
		} else {
			Input.keysDown.Add (word);
		}
	}
	List<string> sounds = new ();
	for (int frame = 0; frame < int.Parse (words[0]) && !Application.quit; frame++) {
		player.SendMessage ("Update");
		Input.keysDown.Clear ();
		foreach (GameObject pickup in pickups) {
			if (pickup && (pickup.transform.position - player.transform.position).magnitude < 1) {
				pickup.SendMessage ("OnTriggerEnter", player.GetComponent<CharacterController> ());
			}
		}
		AudioSource source = player.GetComponent<AudioSource> ();
		sounds.AddRange (source.oneShots.Select (clip => clip.name));
		source.oneShots.Clear ();
		// LoadScene only records the index, so the level is rebuilt here and the index is set back
		// to -1 so the rebuild happens once.
		if (SceneManager.loadedScene >= 0) {
			(player, pickups) = Level.Build (SceneManager.loadedScene);
			SceneManager.loadedScene = -1;
		}
	}
	Console.WriteLine ($"scene {Character.currentScene} at {player.transform.position}, {Pickupable.count} pickups left, footsteps {(player.GetComponent<AudioSource> ().isPlaying ? "on" : "off")}, sounds: {string.Join (", ", sounds)}{(Application.quit ? ", quit" : "")}");
}

public static class Level {
	static Level () => SceneManager.sceneCountInBuildSettings = 3;

	public static (GameObject player, GameObject[] pickups) Build (int index) {
		Camera.main = new GameObject ().AddComponent<Camera> ();
		Camera.main.transform.rotation = Quaternion.LookRotation (new (0, -1, 2));
		GameObject player = new ();
		player.AddComponent<CharacterController> ();
		Character character = player.AddComponent<Character> ();
		character.footstepSource = player.AddComponent<AudioSource> ();
		character.speed = 5;
		character.jumpStrength = 8;
		character.gravity = 20;
		character.maxFallSpeed = 50;
		character.jumpSound = new () { name = "jump" };
		player.SendMessage ("Start");
		// Level n gets n+1 pickups at z = 2, 4, and so on, so level 0 has a single pickup at z =
		// 2.
		GameObject[] pickups = new GameObject[index + 1];
		for (int i = 0; i <= index; i++) {
			pickups[i] = new ();
			pickups[i].transform.position = new (0, 0, 2 * i + 2);
			pickups[i].AddComponent<Pickupable> ().audioClip = new () { name = "pickup" };
			pickups[i].SendMessage ("Start");
		}
		return (player, pickups);
	}
}
