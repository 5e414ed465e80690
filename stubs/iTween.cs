// Replacement for iTween, outside code that no registry serves: MoveTo with the keys the scripts
// pass (position, time, easetype, islocal), run as a component on the engine's frames. The easing
// curves are written here from their names.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBack, spring }

    Vector3 from, to;
    float time, elapsed;
    EaseType easetype;
    bool islocal;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves target to "position" over "time" seconds; it ends exactly on the position.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.islocal = (bool)args["islocal"];
        tween.from = tween.islocal ? target.transform.localPosition : target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = (float)args["time"];
        tween.easetype = (EaseType)args["easetype"];
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float p = Math.Min(1f, elapsed / time);
        Vector3 at = p >= 1f ? to : from + (to - from) * Ease(easetype, p);
        if (islocal) transform.localPosition = at; else transform.position = at;
        if (p >= 1f) enabled = false;
    }

    /// <summary>Share of the way covered at p (0 to 1) of the time; 0 at the start, 1 at the end.</summary>
    static float Ease(EaseType type, float p)
    {
        switch (type)
        {
            case EaseType.easeInOutBack:
                // Backs off a little before setting out, and runs past the end before settling.
                float s = 2.6f, u = p * 2f;
                if (u < 1f) return 0.5f * u * u * ((s + 1f) * u - s);
                u -= 2f;
                return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
            case EaseType.spring:
                // Shoots past the end and swings back, each swing smaller.
                return 1f - (1f - p) * (1f - p) * (float)Math.Cos(p * Math.PI * 2.5);
            default:
                return p;
        }
    }
}
