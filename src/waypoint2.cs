using System;
using UnityEngine;
[Serializable]
public class waypoint2 : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed;
    private int current;

    public virtual void Update()
    {
        // Heads for each waypoint in turn at speed units per second, facing it, and stops at the
        // last one.
        if (this.current >= this.waypoints.Length)
            return;
        Transform target = this.waypoints[this.current];
        float step = Time.deltaTime * this.speed;
        if (Vector3.Distance(this.transform.position, target.position) <= step)
        {
            this.transform.position = target.position;
            this.current++;
            return;
        }
        this.transform.LookAt(target);
        this.transform.position = this.transform.position + this.transform.forward * step;
    }
}
