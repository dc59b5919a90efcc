using System;
using UnityEngine;

[System.Serializable]
public class z_kamyonindir : MonoBehaviour {
	public virtual void Start() {
	}
	public virtual void Update() {
		// Touches are checked only on Android and iPhone players; on any other platform Update
		// does nothing.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			var touches = Input.touches;
			for (var i = 0; i < touches.Length; i++) {
				// Only a touch in its Began phase counts, so a finger held on the texture doesn't
				// reopen the link every frame.
				if (guiTexture.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began) {
					Application.OpenURL("market://details?id=com.example.app");
				}
			}
		}
	}
	public virtual void Main() {
	}
}
