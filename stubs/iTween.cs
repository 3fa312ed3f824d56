// Replacement for iTween, not iTween's code: only FadeTo, which this project calls.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    float alpha, time, delay, elapsed;
    Graphic[] graphics;
    float[] from;

    // Reads "alpha", "time" and "delay"; fades every Graphic under target from its alpha to
    // "alpha" over "time", then removes itself.
    public static void FadeTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.alpha = Convert.ToSingle(args["alpha"]);
        tween.time = Convert.ToSingle(args["time"]);
        tween.delay = Convert.ToSingle(args["delay"]);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (graphics == null)
        {
            graphics = GetComponentsInChildren<Graphic>(false);
            from = graphics.Select(g => g.color.a).ToArray();
        }
        float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
        for (int i = 0; i < graphics.Length; i++)
        {
            Color c = graphics[i].color;
            graphics[i].color = new Color(c.r, c.g, c.b, from[i] + (alpha - from[i]) * t);
        }
        if (t >= 1) Destroy(this);
    }
}
