/*
 * Keeps the player's health and its on-screen feedback in one scene-wide instance. ApplyDamage
 * shakes the camera, vibrates, flashes a damage overlay, lowers health and redraws the bar.
 * Reaching zero sets isDead, fires the active form's "Dead" animation and reports a loss. Staying
 * at or below the low-health ratio calls VALVOBEX_OfferWall's rewarded video check instead. Heal
 * raises health up to maxHealth, and each change tweens the bar's fill and colour toward the new
 * ratio.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlayerHealthManager : MonoBehaviour {
    public static PlayerHealthManager Instance { get; private set; }

    [HideInInspector]
    public bool isDead;
    public float maxHealth = 100;
    public bool useCameraShakeUponDamage = true;
    public bool useVibrationUponDamage = true;
    public bool warnUponLowHealth = true;
    [Range(.1f, .5f)]
    public float lowHealthThreshold = .2f;
    public Image _bar;
    public Color fullHealthColor;
    public Color lowHealthColor;
    public Color alarmingHealthColor;
    public Image damageIndicator;
    float currentHealth;

    void Awake() {
        // The first instance to wake keeps Instance; later copies don't replace it.
        if (Instance == null) {
            Instance = this;
        }
    }

    void Start() {
        currentHealth = maxHealth;
        UpdateHealthBar();

        // A zero-duration fade makes the overlay fully transparent at once, so the first hit fades
        // in from nothing.
        damageIndicator.DOFade(0, 0);
        damageIndicator.gameObject.SetActive(false);
    }

    public void ApplyDamage(float damage) {
        // Once dead, further damage is ignored, so the death branch runs only once.
        if (!isDead) {
            if (useCameraShakeUponDamage) {
                EZCameraShake.CameraShaker.Instance.ShakeOnce(3, 5, .5f, 1);
            }
            if (useVibrationUponDamage) {
                Vibration.Vibrate(200);
            }

            damageIndicator.gameObject.SetActive(true);
            // Fades to 70% alpha over 0.5 s, then out over 1 s and hides; a hit during this starts
            // fresh tweens on the same image.
            damageIndicator.DOFade(.7f, .5f).OnComplete(() => {
                damageIndicator.DOFade(0f, 1).OnComplete(() => {
                    damageIndicator.gameObject.SetActive(false);
                });
            });

            currentHealth -= damage;
            UpdateHealthBar();
            if (currentHealth <= 0) {
                isDead = true;
                Transformation.Instance.GetActivePlayer().GetComponent<Animator>().SetTrigger("Dead");
                GameManager.Instance.GameLose(1);
            }
			else if (warnUponLowHealth && (currentHealth / maxHealth) <= lowHealthThreshold) {
				Debug.Log("--------------------------------------Checking Rewarded Video");
				VALVOBEX_OfferWall.Instance.CheckRewardedVideo();
			}
        }
    }

    void UpdateHealthBar() {
        float healthPercent = currentHealth / maxHealth;
        // Image.fillAmount stays within 0 to 1, so negative health shows an empty bar.
        _bar.DOFillAmount(healthPercent, 1);

        // Bands: above 0.4 is full, over 0.2 up to 0.4 is low, and 0.2 or less is alarming; for
        // example, 35/100 = 0.35 picks lowHealthColor. Comparing the current colour skips a tween
        // when the bar already shows that colour.
        if ((healthPercent > .4f) && _bar.color != fullHealthColor) {
            _bar.DOColor(fullHealthColor, 1);
        }
        else if ((healthPercent <= .4f && healthPercent > .2f) && _bar.color != lowHealthColor) {
            _bar.DOColor(lowHealthColor, 1);
        }
        else if (healthPercent <= .2f && _bar.color != alarmingHealthColor) {
            _bar.DOColor(alarmingHealthColor, 1);
        }
    }
	
	public void Heal(float healHealthAmount) {
		currentHealth += healHealthAmount;
		// Keeps health from exceeding maxHealth; for example, 90 + 25 becomes 100.
		if (currentHealth > maxHealth) {
			currentHealth = maxHealth;
		}
		UpdateHealthBar();
	}
}
