using UnityEngine.EventSystems;

namespace Utils
{
    public class UtilTools
    {
        /// <summary>
        /// Whether the pointer is over UI; false when there is no EventSystem.
        /// </summary>
        public static bool ClickUI_2D()
        {
            if (EventSystem.current == null)
                return false;
            return EventSystem.current.IsPointerOverGameObject();
        }
    }
}
