using UnityEngine;

/// <summary>
/// Ends the match: the lose panel shows once the player's Dead animation has had its time.
/// </summary>
public class GameManager : MonoBehaviour {
    public static GameManager Instance { get; private set; }

    public GameObject losePanel;

    void Awake() {
        if (Instance == null) {
            Instance = this;
        }
    }

    public void GameLose(int delay) {
        Invoke("ShowLosePanel", delay);
    }

    void ShowLosePanel() {
        losePanel.SetActive(true);
        Debug.Log("Game lost");
    }
}
