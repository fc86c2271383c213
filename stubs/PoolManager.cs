// Replacement for PoolManager (PathologicalGames), an outside Unity asset that no registry serves:
// named pools that hand out instances of a prefab and reuse the despawned ones.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
    public static class PoolManager {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    /// <summary>
    /// A pool in the scene; it registers itself under poolName when it wakes.
    /// </summary>
    public class SpawnPool : MonoBehaviour {
        public string poolName;
        readonly Dictionary<Transform, GameObject> prefabs = new Dictionary<Transform, GameObject>();
        readonly List<Transform> despawned = new List<Transform>();

        void Awake() {
            PoolManager.Pools[poolName] = this;
        }

        public Transform Spawn(GameObject prefab, Vector3 position, Quaternion rotation) {
            Transform instance = despawned.Find(t => prefabs[t] == prefab);
            if (instance) {
                despawned.Remove(instance);
                instance.gameObject.SetActive(true);
                instance.position = position;
                instance.rotation = rotation;
            }
            else {
                instance = Instantiate(prefab, position, rotation).transform;
                prefabs[instance] = prefab;
            }
            Debug.Log(poolName + ": spawned " + instance.gameObject.name);
            return instance;
        }

        public void Despawn(Transform instance) {
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
            Debug.Log(poolName + ": despawned " + instance.gameObject.name);
        }

        public void Despawn(Transform instance, float seconds) {
            StartCoroutine(DespawnLater(instance, seconds));
        }

        IEnumerator DespawnLater(Transform instance, float seconds) {
            yield return new WaitForSeconds(seconds);
            Despawn(instance);
        }
    }
}
