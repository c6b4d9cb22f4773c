/*
 * Plays a named clip on a legacy Animation, stopping every other clip on it.
 */
using UnityEngine;

public class LegacyAnimationConnector : MonoBehaviour {
	public Animation animation;
	
	public void PlayAnimation (string name) {
		animation.Play (name, PlayMode.StopAll);	
	}
}
