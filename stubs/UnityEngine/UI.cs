// Stand-in for the Unity engine (not the engine): the UI components and pointer events that src/ calls; nothing is drawn.
// The host calls the pointer handlers as the event system would.

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        [SerializeField] float fill = 1f;

        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : MonoBehaviour
    {
        public float minValue = 0f, maxValue = 1f;
        [SerializeField] float current;

        public float value { get { return current; } set { current = Mathf.Clamp(value, minValue, maxValue); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
