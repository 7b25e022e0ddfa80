// Stand-ins for two Standard Assets classes, not the assets: CrossPlatformInputManager hands on to
// the engine stand-in's Input, and ThirdPersonCharacter walks its object along the move it is given.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		public static float GetAxis (string name) => Input.GetAxis (name);
		public static bool GetButtonDown (string name) => Input.GetButtonDown (name);
	}
}

namespace UnityStandardAssets.Characters.ThirdPerson {
	[RequireComponent (typeof (Animator))]
	public class ThirdPersonCharacter : MonoBehaviour {
		// Walks at most one unit a second along the move and faces that way; a crouch is shown on
		// the animator, and a jump lifts the character one unit.
		public void Move (Vector3 move, bool crouch, bool jump) {
			if (move.magnitude > 1)
				move = move.normalized;
			transform.position += move * Time.deltaTime + (jump ? Vector3.up : Vector3.zero);
			if (move.x != 0 || move.z != 0)
				transform.rotation = Quaternion.LookRotation (new Vector3 (move.x, 0, move.z));
			GetComponent<Animator> ().SetBool ("Crouch", crouch);
		}
	}
}
