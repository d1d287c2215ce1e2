// Stand-in for the Unity engine's UI, input events and scene loading (UnityEngine.UI,
// UnityEngine.EventSystems, UnityEngine.SceneManagement, RectTransformUtility), with only the
// members that src/ calls. Nothing is drawn; the host hands touches to the handlers.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill;

        /// <summary>Kept between 0 and 1, as Unity keeps it.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0, 1);
        }

        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>The screen point less the rect's screen position (its pivot); always true.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - rect.position;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Progress rises a quarter a frame; when done the named scene takes the loaded one's place.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(sceneName);
    }
}
