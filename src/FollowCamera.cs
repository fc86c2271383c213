using UnityEngine;

/// <summary>
/// Follows the player's active form at the offset it had from it at Start.
/// </summary>
public class FollowCamera : MonoBehaviour {
    public Transform target;
    Vector3 offset;

    void Start() {
        RefreshTarget();
        offset = transform.position - target.position;
    }

    void LateUpdate() {
        transform.position = target.position + offset;
    }

    /// <summary>
    /// Takes the form that is active now; at the end of a transformation GetActivePlayer still names
    /// the old, hidden form.
    /// </summary>
    public void RefreshTarget() {
        Transformation transformation = Transformation.Instance;
        GameObject player = transformation.GetActivePlayer();
        if (!player.activeSelf) {
            player = (player == transformation.gorillaPlayer) ? transformation.transformerPlayer : transformation.gorillaPlayer;
        }
        target = player.transform;
    }
}
