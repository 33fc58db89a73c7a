/*
 * Drives an animal toward the player and then holds it near them, taking turns with the separate
 * Animal_AI component. Start caches the audio and animation components, finds the Player-tagged
 * object and its waypoint_player, and switches this component on or off from the "Mod" preference.
 * Each frame in range, Update counts time; after a random delay it disables animal_ai, runs at the
 * player along the terrain surface, and on arrival plays idle or look-around and clears
 * can_follow. After that, reset_script is scheduled 4 to 7 seconds later; it restores can_follow
 * and usually re-enables animal_ai. When "Mission" is 1, following also needs the
 * waypoint_player's paused flag.
 */
using System;
using UnityEngine;

[Serializable]
public class AI_CheckPoint : MonoBehaviour
{
    public virtual void Start()
    {
        this.once = false;
        // Integer Random.Range excludes its upper bound, so the delay is a whole number of seconds
        // from 0 to 7.
        this.delay = (float)global::UnityEngine.Random.Range(0, 8);
        this.myaudio = (AudioSource)this.GetComponent(typeof(AudioSource));
        // Gazelles use the legacy Animation component, while every other animal is driven through
        // the anim_ Animator parameters.
        if (this.gameObject.name.Contains("Gazelle"))
        {
            this.myanim = (Animation)this.GetComponent(typeof(Animation));
        }
        this.can_follow = true;
        this.player = GameObject.FindWithTag("Player");
        if (this.player)
        {
            this.waypoint = (waypoint_player)this.player.GetComponent(typeof(waypoint_player));
        }
        // "Mod" 0 disables this component and 1 enables it, while any other value leaves its
        // enabled state unchanged.
        if (PlayerPrefs.GetInt("Mod", 0) == 0)
        {
            ((AI_CheckPoint)((Transform)this.gameObject.transform).GetComponent(typeof(AI_CheckPoint))).enabled = false;
        }
        else
        {
            if (PlayerPrefs.GetInt("Mod", 0) == 1)
            {
                ((AI_CheckPoint)((Transform)this.gameObject.transform).GetComponent(typeof(AI_CheckPoint))).enabled = true;
            }
        }
    }

    public virtual void Update()
    {
        // Until a Player-tagged object exists, the lookup is retried every frame and nothing else
        // runs.
        if (!this.player)
        {
            this.player = GameObject.FindWithTag("Player");
            if (this.player)
            {
                this.waypoint = (waypoint_player)this.player.GetComponent(typeof(waypoint_player));
            }
        }
        else
        {
            // Mission mode needs the player to carry a waypoint_player, because paused is copied
            // from it every frame.
            if (PlayerPrefs.GetInt("Mission") == 1)
            {
                this.paused = this.waypoint.paused;
            }
            float distance = Vector3.Distance(this.gameObject.transform.position, this.player.transform.position);
            if (PlayerPrefs.GetInt("Mission") == 1)
            {
                // The timer only advances on frames where the animal is within range, paused is
                // set and following is allowed.
                if (!(distance > this.range) && this.paused && this.can_follow)
                {
                    this.time += Time.deltaTime;
                    // Chasing starts only when the animal is farther than stay_Dist and the
                    // accumulated time exceeds delay. For example, with delay 3 at 60 frames per
                    // second, that takes about 180 qualifying frames.
                    if (!(distance <= this.stay_Dist) && !(this.time <= this.delay))
                    {
                        // Turning off animal_ai keeps it from moving the animal at the same time
                        // as this chase.
                        this.animal_ai.enabled = false;
                        if (!this.gameObject.name.Contains("Gazelle"))
                        {
                            if (this.anim_.GetInteger("Action") != 1)
                            {
                                this.anim_.SetInteger("Action", 1);
                            }
                        }
                        else
                        {
                            if (!this.myanim.IsPlaying("Run Fast"))
                            {
                                this.myanim.Play("Run Fast", PlayMode.StopAll);
                            }
                        }
                        this.gameObject.transform.LookAt(this.player.transform.position);
                        // LookAt first, so forward points at the player, and the step is speed
                        // units per second. For example, speed 4 at deltaTime 0.02 moves the
                        // animal 0.08 units.
                        this.gameObject.transform.position = this.gameObject.transform.position + this.transform.forward * Time.deltaTime * this.speed;
                        // The height is snapped to the active terrain, so the animal stays on the
                        // ground even when LookAt tilts forward toward a higher or lower player.
                        float groundHeight = Terrain.activeTerrain.SampleHeight(this.transform.position);
                        Vector3 position = this.gameObject.transform.position;
                        position.y = groundHeight;
                        this.gameObject.transform.position = position;
                        // Only STAG and Gazelle objects howl while chasing. playOnce is set to
                        // false only in the constructor, so this sound plays at most once over the
                        // component's life.
                        if (this.transform.name.Contains("STAG") || this.gameObject.name.Contains("Gazelle"))
                        {
                            if (!this.myaudio.isPlaying && !this.playOnce)
                            {
                                this.playOnce = true;
                                this.myaudio.PlayOneShot(this.howlSound);
                            }
                        }
                    }
                    else
                    {
                        // Arrival means being within stay_Dist. If the animal is still farther but
                        // the delay has not passed, the frame does nothing.
                        if (!(distance > this.stay_Dist))
                        {
                            if (this.transform.name.Contains("STAG") || this.gameObject.name.Contains("Gazelle"))
                            {
                                // STAG and Gazelle audio is cut off on arrival before the one-shot
                                // check below.
                                this.myaudio.Stop();
                            }
                            if (!this.myaudio.isPlaying && !this.playOnce)
                            {
                                this.playOnce = true;
                                this.myaudio.PlayOneShot(this.howlSound);
                            }
                            if (!this.gameObject.name.Contains("Gazelle"))
                            {
                                this.anim_.SetInteger("Action", 0);
                                if (this.anim_.GetInteger("Look_Around") != 1)
                                {
                                    this.anim_.SetInteger("Look_Around", 1);
                                }
                            }
                            else
                            {
                                // Idle is restarted on every arrival frame. The IsPlaying check
                                // after it only plays Idle again if that first call did not start
                                // it.
                                this.myanim.Play("Idle", PlayMode.StopAll);
                                if (!this.myanim.IsPlaying("Idle"))
                                {
                                    this.myanim.Play("Idle", PlayMode.StopAll);
                                }
                            }
                            // Clearing can_follow sends every later frame to the else branch below
                            // until reset_script runs.
                            this.can_follow = false;
                            this.gameObject.transform.LookAt(this.player.transform.position);
                        }
                    }
                }
                else
                {
                    // In mission mode the reset waits until the waypoint_player is no longer
                    // paused, and the animal keeps facing the player until then.
                    if (!this.paused && !this.can_follow)
                    {
                        this.gameObject.transform.LookAt(this.player.transform.position);
                        if (!this.once)
                        {
                            this.once = true;
                            // once keeps a single Invoke pending. reset_script then fires after a
                            // whole number of seconds from 4 to 7.
                            this.Invoke("reset_script", (float)global::UnityEngine.Random.Range(4, 8));
                        }
                    }
                }
            }
            else
            {
                // This branch repeats the mission logic without the paused condition.
                if (!(distance > this.range) && this.can_follow)
                {
                    this.time += Time.deltaTime;
                    if (!(distance <= this.stay_Dist) && !(this.time <= this.delay))
                    {
                        this.animal_ai.enabled = false;
                        if (!this.gameObject.name.Contains("Gazelle"))
                        {
                            if (this.anim_.GetInteger("Action") != 1)
                            {
                                this.anim_.SetInteger("Action", 1);
                            }
                        }
                        else
                        {
                            if (!this.myanim.IsPlaying("Run Fast"))
                            {
                                this.myanim.Play("Run Fast", PlayMode.StopAll);
                            }
                        }
                        this.gameObject.transform.LookAt(this.player.transform.position);
                        this.gameObject.transform.position = this.gameObject.transform.position + this.transform.forward * Time.deltaTime * this.speed;
                        float groundHeight = Terrain.activeTerrain.SampleHeight(this.transform.position);
                        Vector3 position = this.gameObject.transform.position;
                        position.y = groundHeight;
                        this.gameObject.transform.position = position;
                        if (this.transform.name.Contains("STAG") || this.gameObject.name.Contains("Gazelle"))
                        {
                            if (!this.myaudio.isPlaying && !this.playOnce)
                            {
                                this.playOnce = true;
                                this.myaudio.PlayOneShot(this.howlSound);
                            }
                        }
                    }
                    else
                    {
                        if (!(distance > this.stay_Dist))
                        {
                            if (this.transform.name.Contains("STAG") || this.gameObject.name.Contains("Gazelle"))
                            {
                                this.myaudio.Stop();
                            }
                            if (!this.myaudio.isPlaying && !this.playOnce)
                            {
                                this.playOnce = true;
                                this.myaudio.PlayOneShot(this.howlSound);
                            }
                            if (!this.gameObject.name.Contains("Gazelle"))
                            {
                                this.anim_.SetInteger("Action", 0);
                                if (this.anim_.GetInteger("Look_Around") != 1)
                                {
                                    this.anim_.SetInteger("Look_Around", 1);
                                }
                            }
                            else
                            {
                                this.myanim.Play("Idle", PlayMode.StopAll);
                                if (!this.myanim.IsPlaying("Idle"))
                                {
                                    this.myanim.Play("Idle", PlayMode.StopAll);
                                }
                            }
                            this.can_follow = false;
                            this.gameObject.transform.LookAt(this.player.transform.position);
                        }
                    }
                }
                else
                {
                    // With can_follow cleared on arrival, this branch is taken on the next frame
                    // whether or not the player is still in range. So the animal waits 4 to 7
                    // seconds and then resumes.
                    if (!this.can_follow)
                    {
                        this.gameObject.transform.LookAt(this.player.transform.position);
                        if (!this.once)
                        {
                            this.once = true;
                            this.Invoke("reset_script", (float)global::UnityEngine.Random.Range(4, 8));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming this method would stop the scheduled reset.
    /// </summary>
    public virtual void reset_script()
    {
        this.can_follow = true;
        this.once = false;
        // RHINOCEROS and ELEPHANT must match exactly. For them only Look_Around is set, and
        // animal_ai is not re-enabled here.
        if (this.gameObject.name.Equals("RHINOCEROS") || this.gameObject.name.Equals("ELEPHANT"))
        {
            this.anim_.SetInteger("Look_Around", 1);
        }
        else
        {
            if (!this.gameObject.name.Contains("Gazelle"))
            {
                if (this.anim_.GetInteger("Action") != 1)
                {
                    this.anim_.SetInteger("Action", 1);
                }
                this.anim_.SetInteger("Look_Around", 0);
            }
            else
            {
                if (!this.myanim.IsPlaying("Run Fast"))
                {
                    this.myanim.Play("Run Fast", PlayMode.StopAll);
                }
            }
            // This hands movement back to animal_ai until the next chase disables it again.
            this.animal_ai.enabled = true;
        }
    }

    public AI_CheckPoint()
    {
        this.once = false;
        this.time = 0f;
        this.playOnce = false;
        this.myaudio = null;
        this.myanim = null;
    }

    /// <summary>
    /// Source of the paused flag when "Mission" is 1.
    /// </summary>
    public waypoint_player waypoint;

    /// <summary>
    /// Disabled while chasing and re-enabled by reset_script for most animals.
    /// </summary>
    public Animal_AI animal_ai;

    public GameObject player;

    public bool paused;

    /// <summary>
    /// True while a chase or approach is allowed. Cleared on arrival and restored by reset_script.
    /// </summary>
    public bool can_follow;

    public Animator anim_;

    public float speed;

    /// <summary>
    /// Guards against scheduling more than one reset_script at a time.
    /// </summary>
    public bool once;

    /// <summary>
    /// Seconds of in-range time needed before the first chase. Set randomly in Start.
    /// </summary>
    public float delay;

    /// <summary>
    /// Accumulated in-range time compared against delay. Nothing here resets it after Start.
    /// </summary>
    public float time;

    /// <summary>
    /// Distance at which the animal stops and idles.
    /// </summary>
    public float stay_Dist;

    /// <summary>
    /// Maximum distance from the player at which following can begin.
    /// </summary>
    public float range;

    /// <summary>
    /// Ensures howlSound is played only once.
    /// </summary>
    public bool playOnce;

    public AudioClip howlSound;

    private AudioSource myaudio;

    private Animation myanim;
}
