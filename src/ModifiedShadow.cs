/*
 * Two Unity UI mesh effects built on Shadow. ModifiedShadow hands a graphic's triangle-list
 * vertices to an overridable ModifyVertices hook and rebuilds the mesh from the result, and
 * Outline8 surrounds the graphic with eight tinted, offset copies.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ModifiedShadow : Shadow
{
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        var verts = ListPool<UIVertex>.Get();
        vh.GetUIVertexStream(verts);

        ModifyVertices(verts);

        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
        ListPool<UIVertex>.Release(verts);
    }

    /// <summary>
    /// The base hook leaves the vertices as they are.
    /// </summary>
    public virtual void ModifyVertices(List<UIVertex> verts)
    {
    }
}


public class Outline8 : Shadow
{
    protected Outline8()
    { }

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!this.IsActive())
            return;

        var verts = ListPool<UIVertex>.Get();
        vh.GetUIVertexStream(verts);

        int start = 0;
        // Capacity for nine copies: eight shadows plus the original, so one quad of 6 vertices
        // needs 54.
        int end = verts.Count * 9;
        if (verts.Capacity < end)
            verts.Capacity = end;

        start = 0; end = verts.Count;
        // Each call offsets and tints the range from start to the current count and appends an
        // untouched copy of it, which the next call works on. After eight calls the original comes
        // last and is drawn over the shadows.
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, effectDistance.x, effectDistance.y);

        start = end; end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, effectDistance.x, 0);

        start = end; end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, effectDistance.x, -effectDistance.y);

        start = end; end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, 0, -effectDistance.y);

        start = end; end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -effectDistance.x, effectDistance.y);

        start = end; end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, 0, effectDistance.y);

        start = end; end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -effectDistance.x, -effectDistance.y);

        start = end; end = verts.Count;
        ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -effectDistance.x, 0);

        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
        ListPool<UIVertex>.Release(verts);
    }
}
