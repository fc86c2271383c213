/*
 * Builds the whole game under a "World" root, with prefabs under an inactive "Assets" holder, and
 * wires each script's fields by hand before any script wakes. The constructor's closing
 * zero-second run gives all live scripts their Awake and Start, which Status depends on for the
 * camera's target. Do splits a command into a key of one or two words and a trailing number, then
 * routes it to Touch, to a direct call on a script, or to Engine.Run for passing time, and answers
 * with Status. Enemies and ActiveHitBox search the live hierarchy on every read, so they reflect
 * forms and enemies that have been hidden since.
 */
using System;
using System.Globalization;
using System.Linq;
using EZCameraShake;
using PathologicalGames;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The host's part: one scene built from the game's classes as a Unity scene would hold them, with
/// blank art and sound, and typed commands turned into the host's events.
/// </summary>
public class GameScene {
    public const string Commands = "commands: hit building N | hit enemy N | special | stopfire | hurt N | heal N | transform | wait S";
    /// <summary>
    /// The building, both enemies and every hit box's LayerNumber take this one value, so changing
    /// it here keeps them matched.
    /// </summary>
    const int HitLayer = 8;

    public readonly Building building;
    public readonly Transformation transformation;
    public readonly FollowCamera followCamera;
    public readonly bl_MiniMap miniMap;
    public readonly PlayerHealthManager playerHealth;
    public readonly GameManager gameManager;
    public readonly EnemiesArea area;
    public readonly Godzilla godzilla;
    readonly HitBoxDamage specialHitBox;
    readonly GameObject world;

    /// <summary>
    /// Builds the scene and runs its first frame, so that everything wakes and starts.
    /// </summary>
    public GameScene() {
        Engine.Clear();
        // Prefabs are assets, not in the scene: they sit under a hidden holder.
        var assets = new GameObject("Assets");
        // The engine's frame loop and GetComponentsInChildren skip inactive hierarchies, so the
        // prefabs under this holder never wake or update and are never counted as enemies.
        assets.SetActive(false);
        world = new GameObject("World");

        // SpawnPool registers itself under "Particles" in its Awake, so the pool is only reachable
        // through PoolManager.Pools after the first frame has run.
        Make("ParticlesPool", world).AddComponent<SpawnPool>().poolName = "Particles";

        GameObject b = Make("Building", world);
        b.layer = HitLayer;
        b.transform.position = new Vector3(30, 0, 0);
        b.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "BuildingMesh", bounds = new Bounds { size = new Vector3(10, 20, 10) } };
        b.AddComponent<BoxCollider>();
        b.AddComponent<AudioSource>();
        building = b.AddComponent<Building>();
        building.oneTimeSfxPlayer = Make("BuildingSfx", b).AddComponent<AudioSource>();
        building.buildingHit = new AudioClip { name = "BuildingHit" };
        building.explosionSfx = new AudioClip { name = "Explosion" };
        building.fireSfx = new AudioClip { name = "FireLoop" };
        building.smokeFx = Make("Smoke", assets);
        building.smallFireFx = Make("SmallFire", assets);
        building.largeFireFx = Make("LargeFire", assets);
        building.lastExplosionFx = Make("Explosion", assets);
        building.residue = Make("Residue", assets);
        building.residue.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "ResidueMesh" };

        GameObject t = Make("Transformation", world);
        t.AddComponent<AudioSource>();
        transformation = t.AddComponent<Transformation>();
        // Form gives each player form a PlayerController, an Animator, a Body child holding Health
        // and a hit box child.
        transformation.transformerPlayer = Form("Robot");
        transformation.gorillaPlayer = Form("Gorilla");
        transformation.transformerControls = Make("RobotControls", world);
        transformation.gorillaControls = Make("GorillaControls", world);
        transformation.transformingObjPrefab = Make("TransitionModel", assets);
        transformation.transformingObjPrefab.AddComponent<Animator>();
        transformation.toGorillaFx = new AudioClip { name = "ToGorilla" };
        transformation.toTransformerFx = new AudioClip { name = "ToRobot" };

        GameObject camera = Make("Camera", world);
        camera.transform.position = new Vector3(0, 10, -10);
        followCamera = camera.AddComponent<FollowCamera>();
        camera.AddComponent<CameraShaker>();
        transformation.playerCamera = followCamera;
        miniMap = Make("MiniMap", world).AddComponent<bl_MiniMap>();

        GameObject hud = Make("HUD", world);
        playerHealth = hud.AddComponent<PlayerHealthManager>();
        playerHealth._bar = Make("HealthBar", hud).AddComponent<Image>();
        playerHealth.damageIndicator = Make("DamageIndicator", hud).AddComponent<Image>();
        playerHealth.fullHealthColor = new Color(0, 1, 0);
        playerHealth.lowHealthColor = new Color(1, 1, 0);
        playerHealth.alarmingHealthColor = Color.red;
        gameManager = Make("GameManager", world).AddComponent<GameManager>();
        gameManager.losePanel = Make("LosePanel", hud);
        // Hidden here, so the lose panel only shows once GameManager activates it.
        gameManager.losePanel.SetActive(false);
        Make("OfferWall", world).AddComponent<VALVOBEX_OfferWall>();

        GameObject a = Make("EnemiesArea", world);
        area = a.AddComponent<EnemiesArea>();
        area.enemiesInThisArea = new Emerald_Animal_AI[0];
        Enemy("Enemy1", a).transform.position = new Vector3(-20, 0, 5);
        Enemy("Enemy2", a).transform.position = new Vector3(-25, 0, -5);
        area.enemyPrefabs = new[] { Enemy("EnemyPrefab", assets) };
        area.secondarySpawnPoints = new[] { Make("SpawnPoint1", a).transform, Make("SpawnPoint2", a).transform };
        // Only the second spawn point is moved; SpawnPoint1 stays at the origin, where Make leaves
        // every new object.
        area.secondarySpawnPoints[1].position = new Vector3(-30, 0, 0);
        a.AddComponent<bl_MiniMapItem>();

        GameObject g = Make("Godzilla", world);
        godzilla = g.AddComponent<Godzilla>();
        godzilla.fireThrowFx = Make("FireThrow", g).AddComponent<ParticleSystem>();
        g.AddComponent<PlayerController>();
        // Godzilla's own hit box is marked special, and its TriggerEnter event is wired to
        // StartFireThrow.
        specialHitBox = HitBox(g);
        specialHitBox.IsSpecial = true;
        specialHitBox.TriggerEnter = new UnityEvent();
        specialHitBox.TriggerEnter.AddListener(godzilla.StartFireThrow);

        // Engine.Run always runs at least one frame, so a duration of 0 still gives every live
        // script its Awake and Start before the first command.
        Engine.Run(0);
    }

    /// <summary>
    /// Only active objects under World are found, so an enemy whose object is hidden drops out of
    /// both counts in Status.
    /// </summary>
    public Emerald_Animal_AI[] Enemies => world.transform.GetComponentsInChildren<Emerald_Animal_AI>();

    /// <summary>
    /// GetComponentsInChildren skips inactive objects, so this is null when the active form or its
    /// hit box is hidden, and Touch then does nothing.
    /// </summary>
    public HitBoxDamage ActiveHitBox => transformation.GetActivePlayer().transform.GetComponentsInChildren<HitBoxDamage>().FirstOrDefault();

    /// <summary>
    /// Runs one command and answers with the status line, or with the list of commands.
    /// </summary>
    public string Do(string line) {
        // RemoveEmptyEntries lets extra spaces pass, and an empty line gives no words at all.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // When the last word is not a number, or there are no words, TryParse leaves n at 0.
        float.TryParse(words.LastOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out float n);
        // Three words key on the first two ("hit enemy 40" gives "hit enemy" with n 40); any other
        // count keys on the first word only, so "hit building" without a number becomes "hit" and
        // falls through to the command list.
        switch (string.Join(" ", words.Take(words.Length == 3 ? 2 : 1))) {
            case "hit building": Touch(ActiveHitBox, n, building.gameObject); break;
            // When every enemy is dead, the target is null and Touch skips the hit.
            case "hit enemy": Touch(ActiveHitBox, n, Enemies.FirstOrDefault(e => !e.isDead)?.gameObject); break;
            // The special hit carries no damage and always goes to the building.
            case "special": Touch(specialHitBox, 0, building.gameObject); break;
            case "stopfire": godzilla.StopFireThrow(); break;
            // With no Health on the active form's live objects, the null-conditional call skips
            // the damage.
            case "hurt": transformation.GetActivePlayer().transform.GetComponentsInChildren<Health>().FirstOrDefault()?.ApplyDamage(n); break;
            case "heal": playerHealth.Heal(n); break;
            case "transform": transformation.DoTransform(); break;
            // With its step of 0.02 seconds, the engine runs 50 frames for "wait 1".
            case "wait": Engine.Run(n); break;
            default: return Commands;
        }
        return Status();
    }

    public string Status() {
        Emerald_Animal_AI[] enemies = Enemies;
        // Health at 0 or below with the object still active reads as falling; once the object is
        // deactivated, it reads as gone.
        string stands = building.health > 0 ? "standing" : building.gameObject.activeSelf ? "falling" : "gone";
        return $"building {building.health} {stands} | enemies {enemies.Count(e => !e.isDead)}/{enemies.Length} alive"
            + $" | health bar {playerHealth._bar.fillAmount:0.00} | form {transformation.currentActivePlayer}"
            + $" | camera follows {followCamera.target.gameObject.name} | fire {(godzilla.fireThrowFx.isPlaying ? "on" : "off")}";
    }

    /// <summary>
    /// The hit box, set to attack, touches the target as physics would: nothing hidden or without
    /// a collider is touched.
    /// </summary>
    static void Touch(HitBoxDamage hitBox, float damage, GameObject target) {
        // A null target gives a null collider, which fails the check below.
        Collider collider = target ? target.GetComponent<Collider>() : null;
        if (hitBox && collider && target.activeInHierarchy) {
            // Attack and DamageAmount are set before the message goes out, so they are already in
            // place when the hit box's OnTriggerEnter runs during SendMessage.
            hitBox.Attack = true;
            hitBox.DamageAmount = damage;
            hitBox.gameObject.SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// New objects sit at the origin, and a hidden parent hides them too.
    /// </summary>
    static GameObject Make(string name, GameObject parent) {
        var o = new GameObject(name);
        o.transform.SetParent(parent.transform);
        return o;
    }

    static HitBoxDamage HitBox(GameObject owner) {
        // The hit box is a child named after its owner, for example "RobotHitBox".
        HitBoxDamage hitBox = Make(owner.name + "HitBox", owner).AddComponent<HitBoxDamage>();
        hitBox.LayerNumber = HitLayer;
        return hitBox;
    }

    GameObject Form(string name) {
        GameObject form = Make(name, world);
        form.AddComponent<PlayerController>();
        form.AddComponent<Animator>();
        Make(name + "Body", form).AddComponent<Health>();
        HitBox(form);
        return form;
    }

    GameObject Enemy(string name, GameObject parent) {
        GameObject enemy = Make(name, parent);
        enemy.layer = HitLayer;
        // The BoxCollider is what lets Touch reach an enemy at all.
        enemy.AddComponent<BoxCollider>();
        enemy.AddComponent<Emerald_Animal_AI>();
        // Each enemy's health bar is a Slider on a child named after the enemy.
        enemy.AddComponent<EnemyHealth>().healthBar = Make(name + "Bar", enemy).AddComponent<Slider>();
        return enemy;
    }
}
