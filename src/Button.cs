/*
 * When this object's collider is clicked, plays attack and then queued idle on objectToAnimate.
 * After 0.4 seconds it spawns effectToPlay near that object. It adds EffectSelfDestruct to the
 * spawned effect so it removes itself later.
 */
using UnityEngine;
using System.Collections;

public class Button : MonoBehaviour {

	public Transform effectToPlay;
	public Transform objectToAnimate;

	void OnMouseDown ()
	{
		StartCoroutine (PlayEffect ());
	}

	IEnumerator PlayEffect ()
	{
		objectToAnimate.animation.Play ("attack");
		objectToAnimate.animation.PlayQueued ("idle");
		yield return new WaitForSeconds (0.4f);
		float distance = -10f;
		// Converts forward times -10 from local to world space, then shifts the result 1.2 up and
		// 1.5 along negative world x.
		Vector3 effectPos = objectToAnimate.TransformPoint (objectToAnimate.forward * distance);
		effectPos.y += 1.2f;
		effectPos.x -= 1.5f;
		Transform effect = Instantiate (effectToPlay, effectPos, Quaternion.identity) as Transform;
		effect.gameObject.AddComponent<EffectSelfDestruct> ();
	}

}
