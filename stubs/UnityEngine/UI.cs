// Stand-in for Unity's engine (UnityEngine.UI and UnityEngine.Events): the UI components and the
// event that the scripts use. Drawing them is the renderer's part.
namespace UnityEngine.UI {
    public class Slider : Component {
        public float value, maxValue = 1;
    }

    public class Image : Component {
        public Color color = new Color(1, 1, 1);
        public float fillAmount = 1;
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}
