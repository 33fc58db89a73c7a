using System;
using UnityEngine;
[Serializable]
public class Animal_AI : MonoBehaviour
{
    public Animator anim_;
    public GameObject player_;
    public float dist_max;
    public float speed;
    private Animation myanim;
    private AudioSource myaudio;

    public virtual void Start()
    {
        this.player_ = GameObject.FindWithTag("Player");
        // Gazelle, Giraffe, Boar and SHEEP use the legacy Animation clips. Every other animal uses
        // the Animator integer Action, where 1 is run and 0 is idle.
        if (((UnityEngine.Object)this.gameObject).name.Contains("Gazelle") || ((UnityEngine.Object)this.gameObject).name.Contains("Giraffe") || (((UnityEngine.Object)this.gameObject).name.Contains("Boar") || ((UnityEngine.Object)this.gameObject).name.Contains("SHEEP")))
            this.myanim = (Animation)((Component)this).GetComponent("Animation");
        this.myaudio = (AudioSource)((Component)this).GetComponent("AudioSource");
    }

    public virtual void Update()
    {
        // Player is looked up again each frame until found.
        if (!(bool)(UnityEngine.Object)this.player_)
        {
            this.player_ = GameObject.FindWithTag("Player");
        }
        else
        {
            float num = Vector3.Distance(((Component)this).gameObject.transform.position, this.player_.transform.position);
            // Run below dist_max, idle at dist_max + 15 or more, and keep the current state in
            // between. For example, with dist_max 30 the animal runs under 30, idles from 45, and
            // holds its state between 30 and 45.
            if ((double)num < (double)this.dist_max)
            {
                if (((UnityEngine.Object)this.gameObject).name.Contains("Giraffe"))
                {
                    if (!this.myanim.IsPlaying("Run"))
                        this.myanim.Play("Run", PlayMode.StopAll);
                }
                else if (((UnityEngine.Object)this.gameObject).name.Contains("Gazelle"))
                {
                    if (!this.myanim.IsPlaying("Run Fast"))
                        this.myanim.Play("Run Fast", PlayMode.StopAll);
                }
                else if (((UnityEngine.Object)this.gameObject).name.Contains("Boar"))
                {
                    if (!this.myanim.IsPlaying("walk"))
                        this.myanim.Play("walk", PlayMode.StopAll);
                }
                else if (((UnityEngine.Object)this.gameObject).name.Contains("SHEEP"))
                {
                    if (!this.myanim.IsPlaying("run"))
                        this.myanim.Play("run", PlayMode.StopAll);
                }
                else if (this.anim_.GetInteger("Action") != 1)
                    this.anim_.SetInteger("Action", 1);
                // Exact names are matched with Equals; Giraffe, Gazelle and Boar are matched by
                // name part. Any other animal plays no sound here.
                if (((UnityEngine.Object)this.gameObject).name.Equals("STANDARD_WOLF") || ((UnityEngine.Object)this.gameObject).name.Equals("RHINOCEROS") || (((UnityEngine.Object)this.gameObject).name.Equals("FOX") || ((UnityEngine.Object)this.gameObject).name.Equals("ZEBRA")) || (((UnityEngine.Object)this.gameObject).name.Equals("STAG") || ((UnityEngine.Object)this.gameObject).name.Equals("BEAR") || (((UnityEngine.Object)this.gameObject).name.Contains("Giraffe") || ((UnityEngine.Object)this.gameObject).name.Contains("Gazelle"))) || ((UnityEngine.Object)this.gameObject).name.Contains("Boar"))
                    if (!this.myaudio.isPlaying)
                        this.myaudio.Play();
            }
            else if ((double)num >= (double)this.dist_max + 15.0)
            {
                if (((UnityEngine.Object)this.gameObject).name.Contains("Giraffe"))
                {
                    if (!this.myanim.IsPlaying("Eating"))
                        this.myanim.Play("Eating", PlayMode.StopAll);
                }
                else if (((UnityEngine.Object)this.gameObject).name.Contains("Gazelle"))
                {
                    if (!this.myanim.IsPlaying("Idle"))
                        this.myanim.Play("Idle", PlayMode.StopAll);
                }
                else if (((UnityEngine.Object)this.gameObject).name.Contains("Boar"))
                {
                    if (!this.myanim.IsPlaying("idle1"))
                        this.myanim.Play("idle1", PlayMode.StopAll);
                }
                else if (((UnityEngine.Object)this.gameObject).name.Contains("SHEEP"))
                {
                    if (!this.myanim.IsPlaying("idle1"))
                        this.myanim.Play("idle1", PlayMode.StopAll);
                }
                else if (this.anim_.GetInteger("Action") != 0)
                    this.anim_.SetInteger("Action", 0);
                // Only this subset stops its sound on going idle. STANDARD_WOLF, RHINOCEROS, FOX
                // and BEAR are not stopped here.
                if (((UnityEngine.Object)this.gameObject).name.Equals("ZEBRA") || ((UnityEngine.Object)this.gameObject).name.Equals("STAG") || (((UnityEngine.Object)this.gameObject).name.Contains("Giraffe") || ((UnityEngine.Object)this.gameObject).name.Contains("Gazelle")) || ((UnityEngine.Object)this.gameObject).name.Contains("Boar"))
                    this.myaudio.Stop();
            }
            // BEAR never moves. It only turns to face the player around the vertical axis, with
            // pitch and roll zeroed so it stays upright.
            if (((UnityEngine.Object)this.gameObject).name.Equals("BEAR"))
            {
                ((Component)this).gameObject.transform.LookAt(this.player_.transform);
                ((Component)this).gameObject.transform.eulerAngles = new Vector3(0.0f, ((Component)this).gameObject.transform.eulerAngles.y, 0.0f);
            }
            else
            {
                if (((UnityEngine.Object)this.gameObject).name.Contains("Gazelle"))
                {
                    // An animal moves only while its idle clip is not playing, at speed units per
                    // second. Its height is then snapped to the terrain so it follows slopes.
                    if (!this.myanim.IsPlaying("Idle"))
                    {
                        ((Component)this).gameObject.transform.position = ((Component)this).gameObject.transform.position + ((Component)this).transform.forward * Time.deltaTime * this.speed;
                        float height = Terrain.activeTerrain.SampleHeight(((Component)this).transform.position);
                        Vector3 position = ((Component)this).transform.position;
                        position.y = height;
                        ((Component)this).transform.position = position;
                    }
                }
                else if (((UnityEngine.Object)this.gameObject).name.Contains("Giraffe"))
                {
                    if (!this.myanim.IsPlaying("Eating"))
                    {
                        ((Component)this).gameObject.transform.position = ((Component)this).gameObject.transform.position + ((Component)this).transform.forward * Time.deltaTime * this.speed;
                        float height = Terrain.activeTerrain.SampleHeight(((Component)this).transform.position);
                        Vector3 position = ((Component)this).transform.position;
                        position.y = height;
                        ((Component)this).transform.position = position;
                    }
                }
                else if (((UnityEngine.Object)this.gameObject).name.Contains("Boar"))
                {
                    if (!this.myanim.IsPlaying("idle1"))
                    {
                        ((Component)this).gameObject.transform.position = ((Component)this).gameObject.transform.position + ((Component)this).transform.forward * Time.deltaTime * this.speed;
                        float height = Terrain.activeTerrain.SampleHeight(((Component)this).transform.position);
                        Vector3 position = ((Component)this).transform.position;
                        position.y = height;
                        ((Component)this).transform.position = position;
                    }
                }
                else if (((UnityEngine.Object)this.gameObject).name.Contains("SHEEP"))
                {
                    if (!this.myanim.IsPlaying("idle1"))
                    {
                        ((Component)this).gameObject.transform.position = ((Component)this).gameObject.transform.position + ((Component)this).transform.forward * Time.deltaTime * this.speed;
                        float height = Terrain.activeTerrain.SampleHeight(((Component)this).transform.position);
                        Vector3 position = ((Component)this).transform.position;
                        position.y = height;
                        ((Component)this).transform.position = position;
                    }
                }
                else if (this.anim_.GetInteger("Action") != 0)
                    ((Component)this).gameObject.transform.position = ((Component)this).gameObject.transform.position + ((Component)this).transform.forward * Time.deltaTime * this.speed;
                // The ray starts 1 unit above the animal's position and looks 15 units ahead. On a
                // hit the animal turns 10 degrees per frame until the way is clear. Giraffe never
                // turns.
                RaycastHit hitInfo;
                if (!Physics.Raycast(new Vector3(((Component)this).transform.position.x, ((Component)this).transform.position.y + 1f, ((Component)this).transform.position.z), ((Component)this).transform.forward, out hitInfo, 15f) || ((UnityEngine.Object)this.gameObject).name.Contains("Giraffe"))
                    return;
                ((Component)this).transform.Rotate(0.0f, 10f, 0.0f);
            }
        }
    }
}
