// Stand-in for the iTween library: MoveTo moves an object in a straight line toward "position" at
// "speed" units a second, then sends it the "oncomplete" message. Only linear easing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Vector3 destination;
    float speed;
    string oncomplete;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.destination = (Vector3)args["position"];
        tween.speed = Convert.ToSingle(args["speed"]);
        tween.oncomplete = args["oncomplete"] as string;
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, destination) > 0.001f) return;
        enabled = false;
        Destroy(this);
        if (oncomplete != null) gameObject.SendMessage(oncomplete);
    }
}
