// Stand-in for the engine's UI (not the engine itself): texts, images, and whether the pointer is on a button.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        // True in a frame in which the host pressed a UI button.
        public bool IsPointerOverGameObject() { return Engine.pointerOverUI; }
    }
}
