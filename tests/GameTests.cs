/*
 * Tests the player, the cursor, level changes, pickups and the two model helpers against the
 * stubbed engine, calling their methods by hand through SendMessage as the example does. Because
 * the counters and the input live in static fields, the constructor resets the two counters before
 * each test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests {
	/// <summary>
	/// xUnit creates a new instance for each test, so this reset runs before every one.
	/// </summary>
	public GameTests () => Character.currentScene = Pickupable.count = 0;

	static void Update (GameObject player, params string[] keys) {
		Input.keysDown = new (keys);
		player.SendMessage ("Update");
	}

	[Fact]
	public void MovesThePlayer () {
		(GameObject player, _) = Level.Build (0);
		Input.axes["Vertical"] = 1;
		Update (player);
		// The expected 0.1 equals speed 5 times axis 1 times the stub's fixed deltaTime of 0.02.
		Assert.Equal (0.1f, player.transform.position.z, 0.0001f);
		Assert.True (player.GetComponent<AudioSource> ().isPlaying);
		Update (player, "space");
		// Two presses in a row must give only one one-shot sound.
		Update (player, "space");
		Assert.True (player.transform.position.y > 0);
		Assert.Single (player.GetComponent<AudioSource> ().oneShots);
	}

	[Fact]
	public void LocksTheCursor () {
		Cursor.lockState = CursorLockMode.None;
		(GameObject player, _) = Level.Build (0);
		Assert.Equal (CursorLockMode.Locked, Cursor.lockState);
		Cursor.lockState = CursorLockMode.None;
		Update (player, "mouse0");
		Assert.Equal (CursorLockMode.Locked, Cursor.lockState);
	}

	[Fact]
	public void ChangesLevel () {
		(GameObject player, _) = Level.Build (0);
		Update (player, "p");
		Update (player, "n");
		Assert.Equal ((1, 0), (SceneManager.loadedScene, Pickupable.count));
		Update (player, "p");
		player.transform.position = new (0, -101, 0);
		Update (player);
		Assert.Equal (1, SceneManager.loadedScene);
		Update (player);
		Update (player);
		Assert.True (Application.quit);
	}

	[Fact]
	public void CollectsPickups () {
		(GameObject player, GameObject[] pickups) = Level.Build (1);
		// A pickup touched by a MeshCollider must stay, while one touched by the player's
		// controller must be destroyed, which the implicit bool conversion checks.
		pickups[0].SendMessage ("OnTriggerEnter", pickups[1].AddComponent<MeshCollider> ());
		pickups[1].SendMessage ("OnTriggerEnter", player.GetComponent<CharacterController> ());
		Assert.True (pickups[0] && !pickups[1]);
		Assert.Equal ((1, 0), (Pickupable.count, Character.currentScene));
		pickups[0].SendMessage ("OnTriggerEnter", player.GetComponent<CharacterController> ());
		Assert.Equal ((1, 2), (Character.currentScene, player.GetComponent<AudioSource> ().oneShots.Count));
	}

	[Fact]
	public void PlaysALegacyAnimation () {
		GameObject model = new ();
		Animation animation = model.AddComponent<Animation> ();
		animation.playing.Add ("idle");
		model.AddComponent<LegacyAnimationConnector> ().animation = animation;
		model.SendMessage ("PlayAnimation", "walk");
		Assert.Equal (new[] { "walk" }, animation.playing);
	}

	[Fact]
	public void BakesASkinnedMeshCollider () {
		GameObject model = new ();
		Mesh skin = new () { vertices = [Vector3.up] };
		model.AddComponent<SkinnedMeshRenderer> ().sharedMesh = skin;
		MeshCollider collider = model.AddComponent<MeshCollider> ();
		model.AddComponent<SkinnedMeshCollider> ().collider = collider;
		model.SendMessage ("Start");
		// Changing the source mesh after Start shows whether the collider holds its own copy of
		// the vertices.
		skin.vertices[0] = default;
		Assert.Equal (Vector3.up, collider.sharedMesh.vertices[0]);
	}
}
