// Stand-in for the minimap asset's bl_MiniMap and bl_MiniMapItem: drawing the minimap is the
// renderer's part, so they keep only what the scripts set and call.
using UnityEngine;

/// <summary>
/// The minimap, centred on m_Target.
/// </summary>
public class bl_MiniMap : MonoBehaviour {
    public GameObject m_Target;
}

/// <summary>
/// An object's mark on the minimap.
/// </summary>
public class bl_MiniMapItem : MonoBehaviour {
    public void DestroyItem(bool immediate) {
        Debug.Log(gameObject.name + ": minimap item removed");
        Destroy(this);
    }
}
