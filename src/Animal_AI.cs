/*
 * Drives ambient animals by their GameObject name. When the Player is within dist_max, the animal
 * switches to a run clip and, for some names, starts its audio. Gazelle, Giraffe, Boar and SHEEP
 * use the legacy Animation component; every other name sets the Animator integer "Action" to 1.
 * Beyond dist_max + 15 it switches to idle clips (or Action 0) and stops audio for a smaller set
 * of names. Between the two thresholds nothing changes. Each frame BEAR only turns toward the
 * player. The other animals walk forward while not idle, stay on the terrain, and turn away from
 * obstacles ahead.
 */
using System;
using UnityEngine;
[Serializable]
public class Animal_AI : MonoBehaviour
{
    /// <summary>
    /// Used only for names that match none of the four legacy-animation names; "Action" is 1 while
    /// running and 0 while idle.
    /// </summary>
    public Animator anim_;
    public GameObject player_;
    /// <summary>
    /// Running starts below this distance, and idling only from dist_max + 15 upward.
    /// </summary>
    public float dist_max;
    /// <summary>
    /// Forward speed in units per second, scaled by Time.deltaTime.
    /// </summary>
    public float speed;
    /// <summary>
    /// Assigned only for the four legacy-animation names and otherwise left unassigned; every read
    /// is behind the same name checks.
    /// </summary>
    private Animation myanim;
    private AudioSource myaudio;

    public virtual void Start()
    {
        this.player_ = GameObject.FindWithTag("Player");
        // Contains is used, so names such as "Gazelle_02" also match.
        if (this.gameObject.name.Contains("Gazelle") || this.gameObject.name.Contains("Giraffe") || this.gameObject.name.Contains("Boar") || this.gameObject.name.Contains("SHEEP"))
            this.myanim = (Animation)this.GetComponent("Animation");
        this.myaudio = (AudioSource)this.GetComponent("AudioSource");
    }

    public virtual void Update()
    {
        // The player lookup is retried every frame until it succeeds; the animal does nothing
        // before that.
        if (!this.player_)
        {
            this.player_ = GameObject.FindWithTag("Player");
        }
        else
        {
            // Example with dist_max 20: at distance 19 the animal runs; at 30 nothing changes,
            // because 20 ≤ 30 < 35; at 35 or more it goes idle.
            float distance = Vector3.Distance(this.gameObject.transform.position, this.player_.transform.position);
            if (distance < this.dist_max)
            {
                // Each clip is started only when it is not already playing, so calling this every
                // frame does not restart it.
                if (this.gameObject.name.Contains("Giraffe"))
                {
                    if (!this.myanim.IsPlaying("Run"))
                        this.myanim.Play("Run", PlayMode.StopAll);
                }
                else if (this.gameObject.name.Contains("Gazelle"))
                {
                    if (!this.myanim.IsPlaying("Run Fast"))
                        this.myanim.Play("Run Fast", PlayMode.StopAll);
                }
                else if (this.gameObject.name.Contains("Boar"))
                {
                    if (!this.myanim.IsPlaying("walk"))
                        this.myanim.Play("walk", PlayMode.StopAll);
                }
                else if (this.gameObject.name.Contains("SHEEP"))
                {
                    if (!this.myanim.IsPlaying("run"))
                        this.myanim.Play("run", PlayMode.StopAll);
                }
                else if (this.anim_.GetInteger("Action") != 1)
                    this.anim_.SetInteger("Action", 1);
                // The uppercase names are compared with Equals and need an exact match, while
                // Giraffe, Gazelle and Boar use Contains; SHEEP is in neither list, so it plays no
                // audio here.
                if (this.gameObject.name.Equals("STANDARD_WOLF") || this.gameObject.name.Equals("RHINOCEROS") || this.gameObject.name.Equals("FOX") || this.gameObject.name.Equals("ZEBRA") || this.gameObject.name.Equals("STAG") || this.gameObject.name.Equals("BEAR") || this.gameObject.name.Contains("Giraffe") || this.gameObject.name.Contains("Gazelle") || this.gameObject.name.Contains("Boar"))
                    if (!this.myaudio.isPlaying)
                        this.myaudio.Play();
            }
            else if (distance >= this.dist_max + 15.0)
            {
                if (this.gameObject.name.Contains("Giraffe"))
                {
                    if (!this.myanim.IsPlaying("Eating"))
                        this.myanim.Play("Eating", PlayMode.StopAll);
                }
                else if (this.gameObject.name.Contains("Gazelle"))
                {
                    if (!this.myanim.IsPlaying("Idle"))
                        this.myanim.Play("Idle", PlayMode.StopAll);
                }
                else if (this.gameObject.name.Contains("Boar"))
                {
                    if (!this.myanim.IsPlaying("idle1"))
                        this.myanim.Play("idle1", PlayMode.StopAll);
                }
                else if (this.gameObject.name.Contains("SHEEP"))
                {
                    if (!this.myanim.IsPlaying("idle1"))
                        this.myanim.Play("idle1", PlayMode.StopAll);
                }
                else if (this.anim_.GetInteger("Action") != 0)
                    this.anim_.SetInteger("Action", 0);
                // The stop list is shorter than the start list: STANDARD_WOLF, RHINOCEROS, FOX and
                // BEAR keep playing their audio once started.
                if (this.gameObject.name.Equals("ZEBRA") || this.gameObject.name.Equals("STAG") || this.gameObject.name.Contains("Giraffe") || this.gameObject.name.Contains("Gazelle") || this.gameObject.name.Contains("Boar"))
                    this.myaudio.Stop();
            }
            // This branch runs at every distance, so a BEAR never moves and only turns to face the
            // player.
            if (this.gameObject.name.Equals("BEAR"))
            {
                this.gameObject.transform.LookAt(this.player_.transform);
                // X and Z rotation are zeroed after LookAt, so the bear turns only around the
                // vertical axis and stays upright even when the player is higher or lower.
                this.gameObject.transform.eulerAngles = new Vector3(0.0f, this.gameObject.transform.eulerAngles.y, 0.0f);
            }
            else
            {
                // Movement is gated on the idle clip not playing, so the animal stops once the far
                // threshold switches it to idle.
                if (this.gameObject.name.Contains("Gazelle"))
                {
                    if (!this.myanim.IsPlaying("Idle"))
                    {
                        this.gameObject.transform.position = this.gameObject.transform.position + this.transform.forward * Time.deltaTime * this.speed;
                        // The terrain height sampled at the new x,z is written directly into y,
                        // which keeps the animal on the active terrain's surface.
                        float height = Terrain.activeTerrain.SampleHeight(this.transform.position);
                        Vector3 position = this.transform.position;
                        position.y = height;
                        this.transform.position = position;
                    }
                }
                else if (this.gameObject.name.Contains("Giraffe"))
                {
                    if (!this.myanim.IsPlaying("Eating"))
                    {
                        this.gameObject.transform.position = this.gameObject.transform.position + this.transform.forward * Time.deltaTime * this.speed;
                        float height = Terrain.activeTerrain.SampleHeight(this.transform.position);
                        Vector3 position = this.transform.position;
                        position.y = height;
                        this.transform.position = position;
                    }
                }
                else if (this.gameObject.name.Contains("Boar"))
                {
                    if (!this.myanim.IsPlaying("idle1"))
                    {
                        this.gameObject.transform.position = this.gameObject.transform.position + this.transform.forward * Time.deltaTime * this.speed;
                        float height = Terrain.activeTerrain.SampleHeight(this.transform.position);
                        Vector3 position = this.transform.position;
                        position.y = height;
                        this.transform.position = position;
                    }
                }
                else if (this.gameObject.name.Contains("SHEEP"))
                {
                    if (!this.myanim.IsPlaying("idle1"))
                    {
                        this.gameObject.transform.position = this.gameObject.transform.position + this.transform.forward * Time.deltaTime * this.speed;
                        float height = Terrain.activeTerrain.SampleHeight(this.transform.position);
                        Vector3 position = this.transform.position;
                        position.y = height;
                        this.transform.position = position;
                    }
                }
                else if (this.anim_.GetInteger("Action") != 0)
                    this.gameObject.transform.position = this.gameObject.transform.position + this.transform.forward * Time.deltaTime * this.speed;
                // Animator-driven animals have already moved while Action is not 0, without
                // terrain snapping, before this obstacle check.
                RaycastHit hitInfo;
                // The ray starts 1 unit above the pivot so the ground under the animal does not
                // count as a hit. Any hit within 15 units ahead turns the animal 10 degrees this
                // frame, and it keeps turning on later frames until the path is clear. Giraffes
                // never turn.
                if (!Physics.Raycast(new Vector3(this.transform.position.x, this.transform.position.y + 1f, this.transform.position.z), this.transform.forward, out hitInfo, 15f) || this.gameObject.name.Contains("Giraffe"))
                    return;
                // The turn is a fixed 10 degrees per frame and is not scaled by time.
                this.transform.Rotate(0.0f, 10f, 0.0f);
            }
        }
    }
}
