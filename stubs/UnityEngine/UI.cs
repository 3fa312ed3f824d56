// Stand-in for the Unity engine's UI (not Unity's code): UnityEngine.UI, UnityEngine.EventSystems
// and UnityEngine.Events, with only the members this project calls. Members marked "host side"
// let the example and the tests play the engine's part.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }

        public Vector2 position { get; set; }
    }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        // Host side: whether the pointer is over a UI element, standing in for the UI raycast.
        public bool pointerOverUI { get; set; }

        void Awake() => current = this;

        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Image : Graphic { }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color color;
    }

    // Holds the mesh as a flat triangle stream, three vertices a triangle.
    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();

        public int currentVertCount => vertices.Count;

        public void Clear() => vertices.Clear();

        public void AddUIVertexTriangleStream(List<UIVertex> verts) => vertices.AddRange(verts);

        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            stream.AddRange(vertices);
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0, 0, 0, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1, -1);
        public bool useGraphicAlpha { get; set; } = true;

        // One shadow under the original.
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            ApplyShadowZeroAlloc(verts, effectColor, 0, verts.Count, effectDistance.x, effectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }

        // Appends a copy of each vertex in start..end and turns the vertex at its own index into
        // the shadow, so the newest block is always the unshadowed original.
        protected void ApplyShadowZeroAlloc(List<UIVertex> verts, Color color, int start, int end, float x, float y)
        {
            for (int i = start; i < end; i++)
            {
                UIVertex v = verts[i];
                verts.Add(v);
                Color c = color;
                if (useGraphicAlpha) c.a *= v.color.a;
                v.position = new Vector3(v.position.x + x, v.position.y + y, v.position.z);
                v.color = c;
                verts[i] = v;
            }
        }
    }
}
