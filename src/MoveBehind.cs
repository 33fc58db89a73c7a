/*
 * Makes an animal run behind the tour once the Player comes within min_dist. It enables this
 * object's waypoint2, then every frame sets the player's waypoint_player speed to setplayer_speed,
 * sets the Animator's Action to 1 and keeps its AudioSource playing. Start sets Action to 0 for
 * ELEPHANT and STAG names and disables the component unless Mod is 1.
 */
using System;
using UnityEngine;
[Serializable]
public class MoveBehind : MonoBehaviour
{
    public Animator anim_;
    public waypoint2 wayPoint;
    public GameObject player_;
    public bool can_move;
    public float min_dist;
    public AudioClip runnig_sound;
    public float setplayer_speed;

    public virtual void Start()
    {
        this.wayPoint = (waypoint2)((Component)this.transform).GetComponent("waypoint2");
        this.player_ = GameObject.FindWithTag("Player");
        if (((UnityEngine.Object)this.transform).name.Contains("ELEPHANT") || ((UnityEngine.Object)this.transform).name.Contains("STAG"))
            this.anim_.SetInteger("Action", 0);
        if (PlayerPrefs.GetInt("Mod", 0) == 0)
            ((MoveBehind)(gameObject.transform).GetComponent("MoveBehind")).enabled = false;
        else if (PlayerPrefs.GetInt("Mod", 0) == 1)
            ((MoveBehind)(gameObject.transform).GetComponent("MoveBehind")).enabled = true;
    }

    public virtual void Update()
    {
        // The player lookup is retried every frame until it succeeds.
        if (!(bool)(UnityEngine.Object)this.player_)
        {
            this.player_ = GameObject.FindWithTag("Player");
        }
        else
        {
            float num = Vector3.Distance(((Component)this).gameObject.transform.position, this.player_.transform.position);
            // can_move is never cleared, so once triggered the animal keeps following even if the
            // player moves away.
            if ((double)num <= (double)this.min_dist && !this.can_move)
            {
                this.can_move = true;
                this.wayPoint.enabled = true;
            }
            if (!this.can_move)
                return;
            ((waypoint_player)((Component)this.player_.transform).GetComponent("waypoint_player")).speed = this.setplayer_speed;
            this.anim_.SetInteger("Action", 1);
            // The sound is restarted only when it has stopped, so it effectively loops while
            // following.
            if (((Component)this).GetComponent<AudioSource>().isPlaying)
                return;
            ((Component)this).GetComponent<AudioSource>().Play();
        }
    }
}
