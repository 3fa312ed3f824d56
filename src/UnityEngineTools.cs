/*
 * Static helpers marked with SLua's CustomLuaClass attribute so Lua scripts can call Unity
 * features through one class. They cover several areas: application, file and logging calls;
 * measuring text width; creating and destroying objects; 2D geometry such as angles, segment
 * intersection, point-to-line distance and rotating around a point; animation queries; material
 * and render settings; and physics layer collision. Each method stands on its own, except that
 * GetIntersection uses IsInsideLine to limit a line crossing to both segments.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


[SLua.CustomLuaClass]
public class UnityEngineTools
{
    public static string bindString = "";

    public static void Quit( string str)
    {    
        UnityEngine.Application.Quit();
    }

    public static void OpenURL(string url)
    {
        UnityEngine.Application.OpenURL(url);
    }

    public static int platform(string url)
    {
        // The RuntimePlatform enum is cast to int, so callers get a plain number.
        return (int)UnityEngine.Application.platform;
    }

    public static string ApplicationDataPath(){
        return Application.dataPath;
    }

    public static string PersistentPath() {

        return Application.persistentDataPath;
    }

    public static bool IsFileExist(string fileAbsolutePath)
    {
        // File.Exists returns false for a null or invalid path, or one it can't access, rather
        // than throwing.
        return System.IO.File.Exists(fileAbsolutePath);
    }

    public static void Log(object info)
    {
        UnityEngine.Debug.Log(info);
    }

    public static void LogWarning(object info)
    {
        UnityEngine.Debug.LogWarning(info);
    }

    public static void LogError(object info)
    {
        UnityEngine.Debug.LogError(info);
    }

    /// <summary>
    /// 获取字符串所占宽度
    /// </summary>
    /// <param name="uiText"></param>
    /// <param name="str"></param>
    /// <returns></returns>
    public static float GetStrFontlenByText(UnityEngine.UI.Text uiText, string str)
    {
        // Glyphs must be requested in the font texture first, at this size and style; otherwise
        // GetCharacterInfo may find no glyph and give no advance.
        uiText.font.RequestCharactersInTexture(str, uiText.fontSize, uiText.fontStyle);
        CharacterInfo characterInfo;
        float fontLen = 0;
        for (int i = 0; i < str.Length; i++)
        {
            uiText.font.GetCharacterInfo(str[i], out characterInfo, uiText.fontSize, uiText.fontStyle);
            // Advance is the horizontal distance to the next glyph, so the sum is the string's
            // width; for example, advances of 10 and 12 for "ab" give 22.
            fontLen += characterInfo.advance;
        }
        return fontLen;
    }

	public static GameObject Instantiate(GameObject go)
    {
		return GameObject.Instantiate(go);
    }

    public static void Destroy(GameObject target)
    {
        UnityEngine.GameObject.Destroy(target);
    }

	public static void DestroyMono(UnityEngine.Object target)
    {
		UnityEngine.Object.Destroy(target);
    }

    public static void DestroyImmediate(GameObject target)
    {
        UnityEngine.GameObject.DestroyImmediate(target);
    }

    /// <summary>
    /// 清理拖尾光效
    /// </summary>
    /// <param name="target"></param>
    public static void ClearTrail(GameObject target)
    {
        // Passing true includes inactive children; Clear drops points already emitted, so a moved
        // object draws no streak from its old place.
        TrailRenderer[] renders = target.GetComponentsInChildren<TrailRenderer>(true);
        foreach (TrailRenderer t in renders)
        {
            t.Clear();
        }
    }

    /// <summary>
    /// 获取当前方向
    /// </summary>
    /// <param name="pos1"></param>
    /// <param name="pos2"></param>
    /// <returns></returns>
    public static float GetAngle(Vector3 pos1, Vector3 pos2)
    {
        // Only x and y go into Atan2, so z is ignored and the result is in degrees from -180 to
        // 180; for example, pos1 (0,0) and pos2 (0,1) give Atan2(1,0) = 90. Equal points give a
        // zero vector and 0.
        Vector3 dir = pos2 - pos1;
        dir.Normalize();
        //算出弧度 Atan2返回的是弧度制 用弧度数乘 180/Mathf.PI 得到对应的角度
        float angle = Mathf.Atan2(dir.y, dir.x) * (180 / Mathf.PI); //返回给定的 x 和 y 坐标的反正切值。
        return angle;
    }

    /// <summary>
    /// 获取目标角度
    /// </summary>
    /// <param name="self"></param>
    /// <param name="target"></param>
    /// <param name="dir"></param>
    /// <returns></returns>
    public static float GetAngleByDirection(Vector3 self,Vector3 target,Vector3 dir)
    {
        Vector3 targetDir = target - self;
        // Vector3.Angle is unsigned, from 0 to 180, so the sign comes from x alone: with dir
        // (0,1,0) and self at the origin, target (1,1,0) gives -45 and target (-1,1,0) gives 45.
        float angle = Vector3.Angle(dir, targetDir.normalized);
        if (target.x > self.x)
        {
            angle = -angle;
        }
        else
        {
            angle = +angle;
        }

        return angle;
    }
    /// <summary>
    /// 设置所有粒子延迟时间
    /// </summary>
    /// <param name="go"></param>
    /// <param name="delay"></param>
    public static void SetParticleSystemStartDelay(GameObject go,float delay)
    {
        if (go == null)
            return;
        // True includes inactive children, so disabled particle systems also get the delay.
        ParticleSystem[] particleSystem = go.GetComponentsInChildren<ParticleSystem>(true);
        foreach(ParticleSystem ps in particleSystem)
        {
            ps.startDelay = delay;
        }
    }

    /// <summary>
    /// 获的Animation clip长度
    /// </summary>
    /// <param name="anim"></param>
    /// <param name="clipName"></param>
    /// <returns></returns>
    public static float GetAnimationClipLength(Animation anim, string clipName)
    {
        if (anim == null)
        {
            return 0;
        }
        // Indexing by a missing name gives no state, so both a null Animation and an unknown clip
        // return 0; the length is the clip's own length in seconds, not scaled by speed.
        AnimationState state = anim[clipName];
        if (state)
        {
            return state.length;
        }
        return 0;
    }

    /// <summary>
    /// 获取当前播放的 Animation clip name
    /// </summary>
    /// <param name="anim"></param>
    /// <returns></returns>
    public static AnimationState GetAnimationCurrClipName(Animation anim)
    {
        // Enumerating an Animation yields its states, and the first one playing in that order is
        // returned, the state itself rather than its name; null means nothing is playing.
        foreach (AnimationState state in anim)
        {
            if (anim.IsPlaying(state.name))
            {
                return state;
            }
        }
        return null;
    }
    /// <summary>
    /// 通过clipname获得Animator中对应的clip长
    /// </summary>
    /// <param name="anim"></param>
    /// <param name="clipName"></param>
    /// <returns></returns>
    public static float GetAnimatorClipLength(Animator anim,string clipName)
    {
        float length = 0;
        // Every clip is checked with no early exit, so if several clips share the name the last
        // one wins; no match leaves 0.
        AnimationClip[] arr = anim.runtimeAnimatorController.animationClips;
        foreach(AnimationClip clip in arr)
        {
            if (clipName.Equals(clip.name))
                length = clip.length;
        }
        return length;
    }


    //FixDeltaTime
    public static void SetFixDeltaTime(float t)
    {
        // This is the interval between fixed physics steps; for example, 0.02 gives 50 steps per
        // second.
        UnityEngine.Time.fixedDeltaTime = t;
    }

    ///
    /// 水平和垂直切割线
    ///  | 
    ///  |
    ///--+-------
    ///  |
    ///  |
    /// <summary>
    /// 获取两线段的交点
    /// 支持直线交点
    /// 垂直直线所构成的斜率不存在，使用水平 进行切割, 水平则使用垂直 进行切割
    /// </summary>
    /// <param name="lineAStart"></param>
    /// <param name="lineAEnd"></param>
    /// <param name="lineBStart"></param>
    /// <param name="lineBEnd"></param>
    /// <returns></returns>
    public static Vector3 GetIntersection(Vector3 lineAStart, Vector3 lineAEnd, Vector3 lineBStart, Vector3 lineBEnd)
    {
        // Only x and y are used, so the segments are treated as 2D and a hit is returned with z =
        // 0; Vector3.zero is the result for every no-intersection case.
        float aX0 = lineAStart.x;
        float aY0 = lineAStart.y;

        float aX1 = lineAEnd.x;
        float aY1 = lineAEnd.y;

        float bX0 = lineBStart.x;
        float bY0 = lineBStart.y;

        float bX1 = lineBEnd.x;
        float bY1 = lineBEnd.y;

        //垂直线, 检测水平线
        if ((aX0 == aX1) && (bX0 == bX1) && (aX0 == bX0)) { return Vector3.zero; }

        // Both segments are horizontal on the same y, the same case as above.
        if ((aY0 == aY1) && (bY0 == bY1) && (aY0 == bY0)) { return Vector3.zero; }

        //垂直线
        if ((aX0 == aX1) && (bX0 == bX1)) { return Vector3.zero; }
        //水平线
        if ((aY0 == aY1) && (bY0 == bY1)) { return Vector3.zero; }

        float x;
        float y;

        //A 垂直线, B 向水平切割
        if (aX0 == aX1)
        {
            // A is vertical, so B's line y = bK*x + bB is read at x = aX0; for example, A
            // (2,0)-(2,10) and B (0,0)-(4,4) give bK 1, bB 0, and the point (2,2).
            float bK = (bY1 - bY0) / (bX1 - bX0);//b斜率
            float bB = -bK * bX0 + bY0;

            x = aX0;
            y = (bB + bK * aX0);
        }
        //B 垂直线, A 向水平切割
        else if (bX0 == bX1)
        {
            float aK = (aY1 - aY0) / (aX1 - aX0);//a斜率
            float aB = -aK * aX0 + aY0;

            x = bX0;
            y = (aB + aK * bX0);
        }
        else
        {
            float aK = (aY1 - aY0) / (aX1 - aX0);//a斜率
            float aB = -aK * aX0 + aY0;

            float bK = (bY1 - bY0) / (bX1 - bX0);//b斜率
            float bB = -bK * bX0 + bY0;

            // This solves aK*x + aB = bK*x + bB; for example, A (0,0)-(4,4) and B (0,4)-(4,0) give
            // x = (0-4)/(-1-1) = 2 and y = 4 - 2 = 2.
            x = (aB - bB) / (bK - aK);
            y = bB + bK * x;
        }
        // The lines cross even where the segments don't, so the point must lie within both
        // segments' bounds.
        if (IsInsideLine(lineAStart, lineAEnd, x, y) == true)
        {
            if (IsInsideLine(lineBStart, lineBEnd, x, y) == true)
            {
                return new Vector3(x, y, 0);
            }
        }

        return Vector3.zero;
    }

    private static bool IsInsideLine(Vector3 start, Vector3 end, float x, float y)
    {
        // Both orderings are tested, so endpoint order doesn't matter, and the bounds are
        // inclusive, so touching an endpoint counts.
        return ((x >= start.x && x <= end.x) || (x >= end.x && x <= start.x)) && ((y >= start.y && y <= end.y) || (y >= end.y && y <= start.y));
    }

    /// <summary>
    /// 点到直线的距离
    /// </summary>
    /// <param name="point">点</param>
    /// <param name="linePoint1">线上一点</param>
    /// <param name="linePoint2">线上另一点</param>
    /// <returns></returns>
    public static float DisPoint2Line(Vector3 point, Vector3 linePoint1, Vector3 linePoint2)
    {
        Vector3 vec1 = point - linePoint1;
        Vector3 vec2 = linePoint2 - linePoint1;
        // This is the distance to the infinite line, not the segment; for example, point (0,3) and
        // line (0,0)-(4,0) give a projection of zero and distance 3. Equal line points give a zero
        // projection, which yields the distance to that point.
        Vector3 sp = Vector3.Project(vec1, vec2);
        // Uses Pythagoras: the distance is the squared length minus the squared projection.
        // Rounding can make the difference slightly negative for a point on the line, so it is
        // clamped at zero.
        return Mathf.Sqrt(Mathf.Max(0, Mathf.Pow(Vector3.Magnitude(vec1), 2) - Mathf.Pow(Vector3.Magnitude(sp), 2)));
    }

    /// <summary>
    /// 绕点旋转
    /// </summary>
    /// <param name="position"></param>
    /// <param name="center"></param>
    /// <param name="axis"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static Vector3 RotateRound(Vector3 position, Vector3 center, Vector3 axis, float angle)
    {
        // The offset from center is rotated by angle degrees about axis, then moved back; for
        // example, (1,0,0) about the origin with axis up and angle 90 gives (0,0,-1).
        Vector3 point = Quaternion.AngleAxis(angle, axis) * (position - center);
        Vector3 resultVec3 = center + point;
        return resultVec3;
    }

    /// <summary>
    /// 设置一个Transform的目标方向
    /// </summary>
    /// <param name="tr"></param>
    /// <param name="v3"></param>
    public static void QuaternionLookRotation(Transform tr, Vector3 v3)
    {
        if (tr == null)
            return;
        // The transform's forward axis is turned along v3, with world up used for roll.
        tr.rotation = Quaternion.LookRotation(v3);
    }

    public static void SetMaterialAlpha(GameObject rootObj, float fAlpha)
    {
        if (rootObj != null)
        {
            // This uses only the root's SkinnedMeshRenderer; .materials gives this renderer its
            // own material copies, so others sharing them are unaffected.
            Material[] mats = rootObj.GetComponent<SkinnedMeshRenderer>().materials;
            Debug.Log("mats.Length = " + mats.Length);
            if (mats != null)
            {
                for (int i = 0; i < mats.Length; i++)
                {
                    // The tint becomes white with the given alpha, replacing any RGB tint; fAlpha
                    // 0.5 gives (1,1,1,0.5).
                    mats[i].SetColor("_Color", new Color(1, 1, 1, fAlpha));
                }
            }
        }
    }

    public static void SetObjectMaterial(GameObject go, Material mt)
    {
        if (go)
        {
            Material[] mt_array = new Material[1];
            mt_array[0] = mt;
            // GetComponentInChildren picks the first active Renderer on go or its children, and
            // its whole material array becomes this one material.
            go.GetComponentInChildren<Renderer>().materials = mt_array;
        }
    }

    public static void SetObjectMaterial2(GameObject go, Material mt1, Material mt2)
    {
        if (go)
        {
            Material[] mt_array = new Material[2];
            mt_array[0] = mt1;
            mt_array[1] = mt2;
            // The two materials fill the first renderer's slots in order, one per submesh.
            go.GetComponentInChildren<Renderer>().materials = mt_array;
        }
    }

    /// <summary>
    /// 是否进行碰撞
    /// </summary>
    /// <param name="layer1"></param>
    /// <param name="layer2"></param>
    public static void SetPhysic3DLayerCollision(int layer1, int layer2)
    {
        // Passing false turns collision between the two layers back on.
        Physics.IgnoreLayerCollision(layer1, layer2, false);
    }


    /// <summary>
    /// 设置Animation的速度
    /// </summary>
    /// <param name="ani"></param>
    /// <param name="name"></param>
    /// <param name="speed"></param>
    public static void SetAnimationSpeed(Animation ani,string name,float speed)
    {
        if (null == ani)
        {
            return;
        }
        AnimationState state = ani[name];
        if (state != null)
        {
            // A speed of 1 is normal, 0 freezes the animation and a negative value plays it
            // backward; a missing state is left alone.
            state.speed = speed;
        }
    }

    /// <summary>
    /// 设置材质渲染队列
    /// </summary>
    /// <param name="targetEffect"></param>
    /// <param name="renderQueue"></param>
    public static void SetRenderQueue(Transform targetEffect, int renderQueue)
    {
        if (targetEffect == null)
        {
            return;
        }
        Renderer[] renderers = targetEffect.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer render in renderers)
        {
            // .material gives each renderer its own copy of its first material, so the shared
            // asset keeps its queue; inactive children are included.
            render.material.renderQueue = renderQueue;
        }
    }

}
