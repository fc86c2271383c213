/*
 * Turns damage into escalating effects and then a collapse for one destructible structure.
 * ApplyDamage lowers health, shakes the object and picks a stage from the remaining health: smoke,
 * then fire with looping audio, then collapse. The collapse removes the box collider and adds a
 * Rigidbody so the body falls. Update then jitters it sideways each frame until a child marker,
 * placed at the roof in Start, drops to within 3 units of the original base height. At that point
 * it spawns the final explosion and residue, releases the pooled effects and deactivates the
 * object 1.5 seconds later.
 */
using UnityEngine;
using DG.Tweening;
using PathologicalGames;

public class Building : MonoBehaviour {
    public float health = 100;
    public GameObject smokeFx;
    public GameObject smallFireFx;
    public GameObject largeFireFx;
    public GameObject lastExplosionFx;
    public GameObject residue;
    public AudioSource oneTimeSfxPlayer;
    public AudioClip buildingHit;
    public AudioClip explosionSfx;
    public AudioClip fireSfx;
    /// <summary>
    /// Key of the PoolManager pool used for every spawn and despawn here.
    /// </summary>
    public string particlesPoolName = "Particles";
    Transform smoke;
    Transform smallFire;
    Transform largeFire;
    Transform lastExplosion;
    Vector3 buildingPosition;

    /// <summary>
    /// Child marker at the roof; it falls with the building, and its height ends the collapse.
    /// </summary>
    GameObject roofPosHolder;
    Vector3 roof;
    bool isDestroying;
    AudioSource audio;

    void Start() {
        audio = GetComponent<AudioSource>();
        buildingPosition = transform.position;
        // Roof height is the base height plus the mesh bounds height, so it assumes the mesh sits
        // at its pivot base.
        roof = new Vector3(transform.position.x, transform.position.y + GetComponent<MeshFilter>().sharedMesh.bounds.size.y, transform.position.z);
        roofPosHolder = new GameObject();
        roofPosHolder.transform.position = roof;
        roofPosHolder.transform.rotation = Quaternion.identity;
        roofPosHolder.transform.localScale = Vector3.one;
        roofPosHolder.name = "RoofPosition";
        roofPosHolder.transform.SetParent(transform);
    }

    void OnDrawGizmos() {
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(roof, 1);
    }

    public void ApplyDamage(float damageAmt) {
        oneTimeSfxPlayer.PlayOneShot(buildingHit);
        transform.DOShakePosition(.5f, 1f, 20, 90, false);
        // The stage is chosen from health after this hit. For example, 100 - 45 = 55 spawns smoke,
        // and a further 30 (to 25) spawns fire; a single hit from 100 to 20 skips smoke.
        health -= damageAmt;

        if (health <= 60f && health > 30f) {
            // Each effect is spawned at most once, however many hits land in its band.
            if (!smoke) {
                smoke = PoolManager.Pools[particlesPoolName].Spawn(smokeFx, transform.position, Quaternion.identity);
            }
        }
        else if (health <= 30f && health > 0f) {
            if (!smallFire) {
                smallFire = PoolManager.Pools[particlesPoolName].Spawn(smallFireFx, transform.position, Quaternion.identity);
                audio.clip = fireSfx;
                audio.Play();
            }
        }
        else if (health <= 0) {
            oneTimeSfxPlayer.PlayOneShot(explosionSfx);

            // Undoes any offset left by the shake so the fall starts from the original spot.
            gameObject.transform.position = buildingPosition;
            // Without the box collider and with a dynamic Rigidbody, gravity pulls the building
            // down instead of letting it rest on anything.
            Destroy(gameObject.GetComponent<BoxCollider>());
            gameObject.AddComponent<Rigidbody>();
            GetComponent<Rigidbody>().mass = 100;

            isDestroying = true;
        }

        else {
            Debug.Log("Nothing happened!");
        }
    }

    void Update() {
        if (isDestroying) {
            // Up to 0.4 units per axis each frame; only x and z are applied, so the vertical fall
            // is left to physics.
            Vector3 destroyingFactor = Random.insideUnitSphere * .4f;

            transform.position = new Vector3(transform.position.x + destroyingFactor.x, transform.position.y,
                transform.position.z + destroyingFactor.z);

            // Compares heights only: once the roof marker is within 3 units of the original base
            // height, the collapse counts as finished.
            if (Vector3.Distance(new Vector3(0, roofPosHolder.transform.position.y, 0), new Vector3(0, buildingPosition.y, 0)) < 3f)
            {
                Debug.Log("Building destryed!!!");

                // Cleared first so this block runs once.
                isDestroying = false;

                if (!lastExplosion) {
                    lastExplosion = PoolManager.Pools[particlesPoolName].Spawn(lastExplosionFx, buildingPosition, Quaternion.identity);
                }
                if (residue) {
                    Instantiate(residue, buildingPosition, Quaternion.identity);
                }
                DOTween.Complete(gameObject);

                if (smoke) {
                    PoolManager.Pools[particlesPoolName].Despawn(smoke);
                }
                if (smallFire) {
                    PoolManager.Pools[particlesPoolName].Despawn(smallFire);
                }
                if (lastExplosion) {
                    // Released after a 5 s delay so the explosion can play out; smoke and fire are
                    // released at once.
                    PoolManager.Pools[particlesPoolName].Despawn(lastExplosion, 5);
                }
                if (audio.isPlaying) {
                    // Removes the looping fire sound if it is still playing.
                    Destroy(audio);
                }

                // The object is deactivated, not destroyed, 1.5 s later.
                Invoke("DestroyBuilding", 1.5f);
            }
        }
    }

    void DestroyBuilding() {
        gameObject.SetActive(false);
    }
}
