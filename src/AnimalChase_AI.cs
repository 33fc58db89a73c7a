/*
 * Once the Player-tagged object comes closer than dist_max, this component enables the assigned
 * waypoint2 and switches itself off, so the hand-off happens only once.
 */
using System;
using UnityEngine;
[Serializable]
public class AnimalChase_AI : MonoBehaviour
{
    public GameObject player_;
    public float dist_max;
    public waypoint2 script;

    public virtual void Start()
    {
        this.player_ = GameObject.FindWithTag("Player");
    }

    public virtual void Update()
    {
        // A distance equal to dist_max still returns, so the hand-off needs a strictly smaller
        // distance.
        if (Vector3.Distance(this.gameObject.transform.position, this.player_.transform.position) >= this.dist_max)
            return;
        this.script.enabled = true;
        this.enabled = false;
    }
}
