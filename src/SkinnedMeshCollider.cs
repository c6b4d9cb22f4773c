/*
 * Bakes the skinned mesh's current pose once at start into a mesh used by the assigned
 * MeshCollider.
 */
using UnityEngine;

public class SkinnedMeshCollider : MonoBehaviour {
	public MeshCollider collider;

	// Use this for initialization
	void Start () {
		Mesh skinnedMesh = new Mesh ();
		GetComponent<SkinnedMeshRenderer> ().BakeMesh (skinnedMesh);
		collider.sharedMesh = skinnedMesh;
	}
}
