/*
 * Destroys its GameObject once the attached ParticleSystem's duration has elapsed after Start.
 */
using UnityEngine;

public class EffectSelfDestruct : MonoBehaviour {
	void Start () {
		ParticleSystem currentPE = (ParticleSystem) gameObject.GetComponent("ParticleSystem");
		Destroy (this.gameObject, currentPE.duration);
	}
}
