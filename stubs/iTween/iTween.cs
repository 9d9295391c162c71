// Stand-in for iTween: ValueTo runs a number from one value to another over a time, plainly (linear), handing it to the
// onupdate method each frame; Stop ends the tweens of a type on an object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    string type;
    float from, to, time, elapsed;
    string onupdate;

    public static void ValueTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.type = "value";
        tween.from = Convert.ToSingle(args["from"]);
        tween.to = Convert.ToSingle(args["to"]);
        tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.onupdate = args["onupdate"] as string;
    }

    public static void Stop(GameObject target, string type)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            if (tween.type == type)
            {
                // Disabled at once, so it sends nothing more this frame.
                tween.enabled = false;
                Destroy(tween);
            }
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
        if (onupdate != null)
        {
            gameObject.SendMessage(onupdate, Mathf.Lerp(from, to, t));
        }
        if (t >= 1f)
        {
            enabled = false;
            Destroy(this);
        }
    }
}
