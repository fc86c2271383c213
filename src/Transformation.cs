/*
 * Switches the player between two forms, transformer and gorilla, through a shared animated
 * transition object. Start spawns that object far away at parkedPos, enables only the current form
 * and its controls, and points the minimap at that form. The Transform coroutine hides the current
 * form, moves the transition object to its pose, plays the matching animation and sound, and waits
 * animationDuration seconds. It then parks the object, shows the other form at the hidden form's
 * pose, swaps controls, refreshes the camera and minimap, and only then updates
 * currentActivePlayer. Other code reaches the active form through Instance and GetActivePlayer.
 */
using UnityEngine;
using System.Collections;

public enum TransformType { Transformer, Gorilla };

public class Transformation : MonoBehaviour {
    /// <summary>
    /// Set by the first instance to wake; later ones don't overwrite it.
    /// </summary>
    public static Transformation Instance { get; private set; }

    /// <summary>
    /// Seconds the transition object stays in view before the new form appears.
    /// </summary>
    public float animationDuration = 3;
    public TransformType currentActivePlayer;
    public GameObject transformerPlayer;
    public GameObject gorillaPlayer;
    /// <summary>
    /// Prefab animated between forms; its Animator is driven by the "Robot" and "Gorilla" triggers.
    /// </summary>
    public GameObject transformingObjPrefab;
    public GameObject gorillaControls;
    public GameObject transformerControls;
    public FollowCamera playerCamera;
    public AudioClip toGorillaFx;
    public AudioClip toTransformerFx;
    GameObject transformingObj;
    Animator _animator;
    GameObject activePlayer;
    AudioSource audioPlayer;
	bl_MiniMap miniMap;

    /// <summary>
    /// Far-off position where the transition object waits while unused, instead of being disabled.
    /// </summary>
    Vector3 parkedPos = new Vector3(1000, 1000, 1000);

    void Awake() {
        if (Instance == null) {
            Instance = this;
        }
    }

    void Start() {
		// A bl_MiniMap must exist in the scene, since its m_Target is set below without a check.
		miniMap = FindObjectOfType (typeof(bl_MiniMap)) as bl_MiniMap;
        audioPlayer = GetComponent<AudioSource>();
        transformingObj = Instantiate(transformingObjPrefab, parkedPos, Quaternion.identity);
        _animator = transformingObj.GetComponent<Animator>();

        // Only the form named by currentActivePlayer starts active, together with its matching
        // controls.
        if (currentActivePlayer == TransformType.Transformer) {
            transformerPlayer.SetActive(true);
            transformerControls.SetActive(true);
            gorillaPlayer.SetActive(false);
            gorillaControls.SetActive(false);
			miniMap.m_Target = transformerPlayer;
        }
        else {
            transformerPlayer.SetActive(false);
            transformerControls.SetActive(false);
            gorillaPlayer.SetActive(true);
            gorillaControls.SetActive(true);
			miniMap.m_Target = gorillaPlayer;
		}
    }

    public void DoTransform() {
        // Runs the coroutine on this component, so its wait is tied to this object.
        StartCoroutine(Transform());
    }

    public IEnumerator Transform() {
        // The active form is hidden only while a transformation runs; a request meanwhile is ignored.
        if (!GetActivePlayer().activeSelf) {
            yield break;
        }
        if (currentActivePlayer == TransformType.Gorilla) {
            gorillaPlayer.SetActive(false);
            // The gorilla is already inactive, so its pose stays fixed during the wait and is
            // reused to place the transformer.
            transformingObj.transform.position = gorillaPlayer.transform.position;
            transformingObj.transform.rotation = gorillaPlayer.transform.rotation;
            _animator.SetTrigger("Robot");
            audioPlayer.PlayOneShot(toTransformerFx);

            // During this wait currentActivePlayer still names the hidden form, so GetActivePlayer
            // returns an inactive object and the guard above rejects overlapping calls.
            yield return new WaitForSeconds(animationDuration);

            // Parking moves the transition object out of view rather than deactivating it.
            transformingObj.transform.position = parkedPos;
            transformerPlayer.SetActive(true);
            transformerPlayer.transform.position = gorillaPlayer.transform.position;
            transformerPlayer.transform.rotation = gorillaPlayer.transform.rotation;
            transformerControls.SetActive(true);
            gorillaControls.SetActive(false);
            // Camera and minimap switch after the new form is active; currentActivePlayer changes
            // last.
            playerCamera.RefreshTarget();
			miniMap.m_Target = transformerPlayer;
            currentActivePlayer = TransformType.Transformer;
        }
        else {
            // Mirror of the branch above, going from transformer to gorilla.
            transformerPlayer.SetActive(false);
            transformingObj.transform.position = transformerPlayer.transform.position;
            transformingObj.transform.rotation = transformerPlayer.transform.rotation;
            _animator.SetTrigger("Gorilla");
            audioPlayer.PlayOneShot(toGorillaFx);

            yield return new WaitForSeconds(animationDuration);

            transformingObj.transform.position = parkedPos;
            gorillaPlayer.SetActive(true);
            gorillaPlayer.transform.position = transformerPlayer.transform.position;
            gorillaPlayer.transform.rotation = transformerPlayer.transform.rotation;
            transformerControls.SetActive(false);
            gorillaControls.SetActive(true);
            playerCamera.RefreshTarget();
			miniMap.m_Target = gorillaPlayer;
			currentActivePlayer = TransformType.Gorilla;
        }
    }

    public GameObject GetActivePlayer() {
        // Reads only currentActivePlayer, so during a transformation it returns the form being
        // hidden.
        return (currentActivePlayer == TransformType.Gorilla) ? gorillaPlayer : transformerPlayer;
    }
}
