/*
 * Controls one particle effect: stopped at Start, then played or stopped on request.
 */
using UnityEngine;


public class Godzilla : MonoBehaviour {
    public ParticleSystem fireThrowFx;

    void Start()
    {
        StopFireThrow();
    }

	public void StartFireThrow() {
        fireThrowFx.Play();
    }

    public void StopFireThrow() {
        fireThrowFx.Stop();
    }
}
