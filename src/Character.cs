/*
 * Drives a player each frame through a CharacterController: camera-relative axis input sets
 * horizontal movement, gravity and a jump grace timer set vertical speed, and footstep audio
 * follows both. The static GoToNextLevel, also called from pickups, resets the shared pickup count
 * before loading a scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Character : MonoBehaviour {	
	public static int currentScene = 0;

	public float speed;
	public float jumpStrength;
	public float gravity;
	public float maxFallSpeed;
	public Animator animator;
	public AudioSource footstepSource;
	public AudioClip jumpSound;

	private Vector3 velocity;
	private float verticalSpeed = 0f;
	/// <summary>
	/// Grace time in seconds for jumping after leaving the ground; refilled to 0.5 while grounded
	/// and zeroed by a jump, so a second jump needs a landing.
	/// </summary>
	private float clemency = 0.5f;

	public void Start () {
		Cursor.lockState = CursorLockMode.Locked;		
	}
	
	public static void GoToNextLevel(int sceneIndex) {
		// An index past the last build scene quits; a negative one, such as pressing p in scene 0,
		// does nothing.
		if(sceneIndex >= SceneManager.sceneCountInBuildSettings) {
			Application.Quit();
		} else if(sceneIndex >= 0) {
			Pickupable.count = 0;
			currentScene = sceneIndex;
			SceneManager.LoadScene(sceneIndex);
		}
	}

	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			Cursor.lockState = CursorLockMode.Locked;
		}

		if(Input.GetKeyDown("n")) {
			GoToNextLevel (currentScene + 1);
		}
		
		if(Input.GetKeyDown("p")) {
			GoToNextLevel (currentScene - 1);
		}

		CharacterController characterController = GetComponent<CharacterController> ();

		// Flattening the camera axes keeps a pitched camera from tilting movement up or down.
		Vector3 forward = Vector3.ProjectOnPlane (Camera.main.transform.forward, Vector3.up).normalized;
		Vector3 right = Vector3.ProjectOnPlane (Camera.main.transform.right, Vector3.up).normalized;
		Vector3 movement = (right * Input.GetAxis ("Horizontal")) + (forward * Input.GetAxis ("Vertical"));
		movement = movement * speed;

		if (animator != null) {
			animator.SetFloat ("Speed", movement.magnitude);
		}

		if (movement.magnitude > 0) {
			transform.rotation = Quaternion.LookRotation(forward);
		}

		if (movement.magnitude > 0 && clemency > 0) {
			footstepSource.UnPause ();
		} else {
			footstepSource.Pause ();
		}
		
		if(characterController.isGrounded) {
			clemency = 0.5f;
		} else {
			clemency -= Time.deltaTime;
		}

		if (clemency > 0 && Input.GetKeyDown ("space")) {
			GetComponent<AudioSource>().PlayOneShot (jumpSound);
			verticalSpeed = jumpStrength;
			clemency = 0;
			if (animator != null) {
				animator.SetTrigger ("Jump");
			}
		}

		verticalSpeed -= gravity * Time.deltaTime;

		if (characterController.isGrounded && verticalSpeed < 0) {
			// A small steady downward speed keeps the controller pressing into the ground so
			// isGrounded stays true.
			verticalSpeed = -1;
		}
		verticalSpeed = Mathf.Clamp (verticalSpeed, -maxFallSpeed, 100f);
		movement += Vector3.up * verticalSpeed;
		Vector3 deltaMovement = movement * Time.deltaTime;
		// Limits the drop per frame to 0.5 units, even on a long frame.
		deltaMovement.y = Mathf.Max (deltaMovement.y, -0.5f);
		characterController.Move (deltaMovement);
		
		CheckForReset ();
	}

	private void CheckForReset () {
		if(transform.position.y < -100) {
			GoToNextLevel (currentScene + 1);
		}
	}
}
