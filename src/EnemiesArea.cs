/*
 * Watches a group of enemies and, once all are dead, spawns a random-sized second wave and retires
 * itself. Start gathers child Emerald_Animal_AI components when none were assigned, moves them
 * under this object's parent, and begins polling. The first poll that finds every enemy dead or
 * destroyed spawns 0 to maxNewEnemies enemies at random points. It then stops polling, disables
 * this component and removes its minimap item.
 */
using UnityEngine;

public class EnemiesArea : MonoBehaviour {
    public Transform[] secondarySpawnPoints;
    public GameObject[] enemyPrefabs;
    public Emerald_Animal_AI[] enemiesInThisArea;

    /// <summary>
    /// Upper bound on the second wave; with 3, Random.Range(0, 4) yields 0 to 3 enemies.
    /// </summary>
    [Range(0, 5)]
    public int maxNewEnemies = 3;

    void Start() {
        if (enemiesInThisArea.Length == 0) {
            enemiesInThisArea = transform.GetComponentsInChildren<Emerald_Animal_AI>();
        }
        foreach (Emerald_Animal_AI item in enemiesInThisArea) {
            item.transform.SetParent(transform.parent);
        }
        // First poll 5 s after Start, then every 1 s.
        InvokeRepeating("SpawnSecondaryEnemiesIfPreviousDead", 5, 1);
    }

    void SpawnSecondaryEnemiesIfPreviousDead() {
        if (AllPreviousEnemiesDead()) {
            int randomEnemyCount = Random.Range(0, maxNewEnemies + 1);
            SpawnEnemies(randomEnemyCount);
            Debug.Log("Spawned enemies... " + randomEnemyCount);

            // Disabling a component doesn't stop its repeating Invoke, so it is cancelled
            // explicitly.
            if (IsInvoking("SpawnSecondaryEnemiesIfPreviousDead")) {
                CancelInvoke("SpawnSecondaryEnemiesIfPreviousDead");
            }

            this.enabled = false;
            if (GetComponent<bl_MiniMapItem>()) {
                GetComponent<bl_MiniMapItem>().DestroyItem(true);
            }
        }
    }
    bool AllPreviousEnemiesDead() {
        foreach (Emerald_Animal_AI item in enemiesInThisArea) {
            // Destroyed entries count as dead; an empty list counts as all dead.
            if (item && !item.isDead) {
                return false;
            }
        }
        return true;
    }
    void SpawnEnemies(int howMany) {
        for (int i = 0; i < howMany; i++) {
            // Needs non-empty prefab and spawn point arrays whenever howMany is above zero.
            GameObject enemy = Instantiate(enemyPrefabs[Random.Range(0, enemyPrefabs.Length)],
                            secondarySpawnPoints[Random.Range(0, secondarySpawnPoints.Length)].position, Quaternion.identity);
            enemy.transform.SetParent(transform.parent);
        }
    }

    void OnDrawGizmos() {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position + new Vector3(0, 2, 0), new Vector3(30, 5, 30));
    }
}
