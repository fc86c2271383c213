using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
    /// <summary>
    /// xUnit makes a new JobTests for each fact, so each test starts from a freshly built scene.
    /// </summary>
    readonly GameScene scene = new GameScene();

    /// <summary>
    /// Runs the commands and returns what the scene printed meanwhile.
    /// </summary>
    string Log(params string[] commands) {
        // The old writer is kept so the finally block can put it back even when a command throws;
        // otherwise later output would keep going into this test's discarded writer.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try {
            foreach (string command in commands) {
                scene.Do(command);
            }
        }
        finally {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    [Fact]
    public void HitsTakeTheBuildingThroughSmokeAndFireToItsCollapse() {
        // Starting from 100, the hits leave the building at 55, then 25, then -5. The first two
        // pass through the smoke and fire effects, the third brings the collapse, and the wait
        // lets the explosion play.
        string log = Log("hit building 45", "hit building 30", "hit building 30", "wait 2.5");
        Assert.Contains("BuildingSfx: plays BuildingHit", log);
        Assert.Contains("spawned Smoke(Clone)", log);
        Assert.Contains("spawned SmallFire(Clone)", log);
        Assert.Contains("Building: plays FireLoop", log);
        Assert.Contains("BuildingSfx: plays Explosion", log);
        Assert.Contains("spawned Explosion(Clone)", log);
        Assert.Contains("despawned Smoke(Clone)", log);
        Assert.Contains("despawned SmallFire(Clone)", log);
        // The collapsed building keeps its GameObject active but has lost its collider and audio
        // source.
        Assert.Null(scene.building.GetComponent<BoxCollider>());
        Assert.Null(scene.building.GetComponent<AudioSource>());
        Assert.True(scene.building.gameObject.activeSelf);

        // Only one more second of waiting deactivates the building itself.
        Log("wait 1");
        Assert.False(scene.building.gameObject.activeSelf);
        // Only the residue's mesh is left in the scene.
        Assert.Equal("ResidueMesh", ((MeshFilter)UnityEngine.Object.FindObjectOfType(typeof(MeshFilter))).sharedMesh.name);
        // The explosion effect is despawned within the next four seconds.
        Assert.Contains("despawned Explosion(Clone)", Log("wait 4"));
    }

    [Fact]
    public void AnAttackLandsOneHitOnItsTarget() {
        HitBoxDamage hitBox = scene.ActiveHitBox;
        Emerald_Animal_AI enemy = scene.Enemies[0];
        hitBox.Attack = true;
        hitBox.DamageAmount = 30;
        // The second trigger with the same enemy must not count, so health is 100 - 30 = 70 rather
        // than 40. The hit also makes the enemy the PlayerController's target.
        hitBox.gameObject.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
        hitBox.gameObject.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
        Assert.Equal(70, enemy.currentHealth);
        Assert.Same(enemy.gameObject, hitBox.GetComponentInParent<PlayerController>().Target);
    }

    [Fact]
    public void AHitBoxWithNoAttackOrOnAnotherLayerDoesNothing() {
        HitBoxDamage hitBox = scene.ActiveHitBox;
        Collider collider = scene.building.GetComponent<Collider>();
        hitBox.DamageAmount = 30;
        // This first trigger has Attack still false. The second one has the building on layer 0.
        // Both leave its health untouched.
        hitBox.gameObject.SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
        hitBox.Attack = true;
        scene.building.gameObject.layer = 0;
        hitBox.gameObject.SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
        Assert.Equal(100, scene.building.health);
    }

    [Fact]
    public void AnEnemysBarFollowsItsHealthAndHidesAtZero() {
        Slider bar = scene.Enemies[0].GetComponent<EnemyHealth>().healthBar;
        Assert.Equal(100, bar.maxValue);
        // The bar's maximum matches the health of 100, so 60 damage leaves 40. A further 40 takes
        // it to 0, and the bar is hidden.
        Log("hit enemy 60");
        Assert.Equal(40, bar.value);
        Assert.True(bar.gameObject.activeSelf);
        Log("hit enemy 40");
        Assert.Equal(0, bar.value);
        Assert.False(bar.gameObject.activeSelf);
    }

    [Fact]
    public void OnceTheAreasEnemiesAreDeadTheSecondWaveComesOnce() {
        string log = Log("hit enemy 100", "hit enemy 100", "wait 6", "wait 3");
        // Reads the spawn count printed after "Spawned enemies... " up to the end of that line. It
        // must be 0 to 3, it must appear on a single line so the wave came only once, and it must
        // add to the two starting enemies.
        int spawned = int.Parse(log.Split("Spawned enemies... ")[1].Split('\n')[0]);
        Assert.InRange(spawned, 0, 3);
        Assert.Single(log.Split('\n'), l => l.StartsWith("Spawned enemies"));
        Assert.Equal(2 + spawned, scene.Enemies.Length);
        Assert.Null(scene.area.GetComponent<bl_MiniMapItem>());
        Assert.False(scene.area.enabled);
    }

    [Fact]
    public void TheAreaSpawnsNothingWhileOneOfItsEnemiesLives() {
        // Only one of the two enemies dies, so even after 8 seconds the area spawns nothing and
        // keeps its minimap marker.
        string log = Log("hit enemy 100", "wait 8");
        Assert.DoesNotContain("Spawned enemies", log);
        Assert.Equal(2, scene.Enemies.Length);
        Assert.NotNull(scene.area.GetComponent<bl_MiniMapItem>());
    }

    [Fact]
    public void BlowsBringThePlayerDownAndAtZeroTheGameIsLost() {
        Image flash = scene.playerHealth.damageIndicator;
        // 50 damage shakes the camera, vibrates for 200 ms and shows the flash at alpha .7 after
        // half a second. After 1.1 s more the flash is gone and the bar reads 50 / 100 = .5.
        string log = Log("hurt 50", "wait .5");
        Assert.Contains("camera shakes", log);
        Assert.Contains("device vibrates 200 ms", log);
        Assert.True(flash.gameObject.activeSelf);
        Assert.Equal(.7f, flash.color.a, 3);
        Log("wait 1.1");
        Assert.False(flash.gameObject.activeSelf);
        Assert.Equal(.5f, scene.playerHealth._bar.fillAmount, 3);

        // 35 more leaves 15 and prints the offer-wall message. The last 15 reaches zero and fires
        // the Dead trigger, but the lose panel only opens after another 1.1 s.
        Assert.Contains("no rewarded video is ready", Log("hurt 35"));
        log = Log("hurt 15");
        Assert.Contains("Robot: trigger Dead", log);
        Assert.True(scene.playerHealth.isDead);
        Assert.False(scene.gameManager.losePanel.activeSelf);
        Assert.Contains("Game lost", Log("wait 1.1"));
        Assert.True(scene.gameManager.losePanel.activeSelf);
    }

    [Fact]
    public void BlowsAfterDeathAreIgnoredAndHealStopsAtTheMax() {
        Log("hurt 100");
        Assert.DoesNotContain("camera shakes", Log("hurt 10"));
        // Healing 500 caps the bar at full, yet the player stays dead.
        Log("heal 500", "wait 1.1");
        Assert.Equal(1, scene.playerHealth._bar.fillAmount, 3);
        Assert.True(scene.playerHealth.isDead);
    }

    [Fact]
    public void TheBarsColourFollowsTheHealthBands() {
        Image bar = scene.playerHealth._bar;
        // Health goes 70, then 35, then 15, and each step lands in the next colour band.
        Log("hurt 30", "wait 1.1");
        Assert.True(bar.color == scene.playerHealth.fullHealthColor);
        Log("hurt 35", "wait 1.1");
        Assert.True(bar.color == scene.playerHealth.lowHealthColor);
        Log("hurt 20", "wait 1.1");
        Assert.True(bar.color == scene.playerHealth.alarmingHealthColor);
    }

    [Fact]
    public void TransformingSwapsTheFormsAndTheCameraAndMinimapFollow() {
        Transformation t = scene.transformation;
        t.transformerPlayer.transform.position = new Vector3(5, 0, 5);
        // One second into the transition, both forms are hidden. By 3.1 s the gorilla is active at
        // the robot's x of 5, and the camera and minimap both follow it.
        string log = Log("transform", "wait 1");
        Assert.Contains("TransitionModel(Clone): trigger Gorilla", log);
        Assert.Contains("Transformation: plays ToGorilla", log);
        Assert.False(t.transformerPlayer.activeSelf);
        Assert.False(t.gorillaPlayer.activeSelf);

        Log("wait 2.1");
        Assert.True(t.gorillaPlayer.activeSelf && t.gorillaControls.activeSelf);
        Assert.False(t.transformerControls.activeSelf);
        Assert.Equal(5, t.gorillaPlayer.transform.position.x);
        Assert.Equal(TransformType.Gorilla, t.currentActivePlayer);
        Assert.Same(t.gorillaPlayer.transform, scene.followCamera.target);
        Assert.Same(t.gorillaPlayer, scene.miniMap.m_Target);

        Assert.Contains("trigger Robot", Log("transform", "wait 3.1"));
        Assert.True(t.transformerPlayer.activeSelf && t.transformerControls.activeSelf);
        Assert.False(t.gorillaPlayer.activeSelf || t.gorillaControls.activeSelf);
        Assert.Same(t.transformerPlayer.transform, scene.followCamera.target);
        Assert.Same(t.transformerPlayer, scene.miniMap.m_Target);
    }

    [Fact]
    public void TheFireThrowIsOffThenOnThenOff() {
        Assert.False(scene.godzilla.fireThrowFx.isPlaying);
        Log("special");
        Assert.True(scene.godzilla.fireThrowFx.isPlaying);
        // The special hit box fires its event instead of giving damage.
        Assert.Equal(100, scene.building.health);
        Log("stopfire");
        Assert.False(scene.godzilla.fireThrowFx.isPlaying);
    }

    [Fact]
    public void BuildingHealthBandsPickTheEffects() {
        // 10 damage (health 90) only prints "Nothing happened!". 75 more (health 15) spawns the
        // small fire without any smoke.
        string log = Log("hit building 10");
        Assert.Contains("Nothing happened!", log);
        Assert.DoesNotContain("spawned", log);
        log = Log("hit building 75");
        Assert.Contains("spawned SmallFire(Clone)", log);
        Assert.DoesNotContain("Smoke", log);
    }
}
