// Stand-in for iTween (outside code): MoveTo and MoveFrom, straight and at an even pace, with
// the keys "x", "position", "time" (1 s when absent) and "ignoretimescale". The move runs as a
// component on the object; a new move of the object replaces the one it is running.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed, lastRealtime;
    bool ignoreTimeScale;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Move(target, args, false);

    public static void MoveFrom(GameObject target, Hashtable args) => Move(target, args, true);

    static void Move(GameObject target, Hashtable args, bool backwards)
    {
        Vector3 here = target.transform.position;
        Vector3 there = args["position"] is Vector3 position ? position : here;
        if (args.ContainsKey("x"))
            there.x = Convert.ToSingle(args["x"]);
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = backwards ? there : here;
        tween.to = backwards ? here : there;
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.ignoreTimeScale = args["ignoretimescale"] is true;
        tween.elapsed = 0f;
        tween.lastRealtime = Time.realtimeSinceStartup;
        tween.enabled = true;
        target.transform.position = tween.from;
    }

    void Update()
    {
        elapsed += ignoreTimeScale ? Time.realtimeSinceStartup - lastRealtime : Time.deltaTime;
        lastRealtime = Time.realtimeSinceStartup;
        transform.position = Vector3.Lerp(from, to, elapsed / duration);
        enabled = elapsed < duration;
    }
}
