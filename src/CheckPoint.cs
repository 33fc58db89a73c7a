/*
 * A tour checkpoint. While the Player is within 5 units and moving is true, it sends "active_text"
 * with animal_num to the canvas. When Mission is 1, it also pauses the player once, sets the
 * shared playerpaused flag, and sends "resume" after stay_time; ReEnable re-arms it. A trigger
 * entered by the vehicle collider plays an animal-specific sound. Start disables the component
 * when the stored Mod is 0.
 */
using System;
using UnityEngine;
[Serializable]
public class CheckPoint : MonoBehaviour
{
    public bool moving;
    public float stay_time;
    public GameObject player;
    public GameObject canvas;
    [NonSerialized]
    public static bool playerpaused;
    /// <summary>
    /// Selects the sound in OnTriggerEnter: 8 plays the giraffe audio after 6 seconds, 12 the sheep
    /// audio and 11 the boar audio.
    /// </summary>
    public int animal_num;
    public GameObject sheepaudio;
    public GameObject boaraudio;
    public GameObject giraffeaudio;
    public bool enableBool;

    public virtual void Start()
    {
        this.moving = true;
        this.enableBool = false;
        this.player = GameObject.FindWithTag("Player");
        // Only Mod 0 or 1 changes the enabled state; other values leave it as set in the scene.
        if (PlayerPrefs.GetInt("Mod", 0) == 0)
            ((CheckPoint)(gameObject.transform).GetComponent("CheckPoint")).enabled = false;
        else if (PlayerPrefs.GetInt("Mod", 0) == 1)
            ((CheckPoint)(gameObject.transform).GetComponent("CheckPoint")).enabled = true;
        CheckPoint.playerpaused = false;
    }

    public virtual void OnEnable()
    {
        // A resume is scheduled on enable only when enableBool was set beforehand; the flag is
        // cleared, so each set causes one resume.
        if (!this.enableBool)
            return;
        this.enableBool = false;
        this.Invoke("call_resume", this.stay_time);
    }

    public virtual void Update()
    {
        if (!this.player)
        {
            this.player = GameObject.FindWithTag("Player");
        }
        else
        {
            // When Mission is not 1, moving stays true, so the text message is sent on every frame
            // the player is in range.
            if (Vector3.Distance(this.gameObject.transform.position, this.player.transform.position) > 5.0 || !this.moving)
                return;
            this.canvas.SendMessage("active_text", this.animal_num);
            if (PlayerPrefs.GetInt("Mission") != 1)
                return;
            // Clearing moving makes the pause happen once, until ReEnable sets it again.
            this.moving = false;
            this.player.SendMessage("pause");
            CheckPoint.playerpaused = true;
            this.Invoke("call_resume", this.stay_time);
        }
    }

    public virtual void call_resume()
    {
        this.player.SendMessage("resume");
        CheckPoint.playerpaused = false;
    }

    public virtual void ReEnable()
    {
        this.moving = true;
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (!col.gameObject.name.Contains("landrover_01_veh_env2"))
            return;
        if (this.animal_num == 8)
            this.Invoke("playsound", 6f);
        else if (this.animal_num == 12)
            ((AudioSource)this.sheepaudio.GetComponent("AudioSource")).Play();
        else if (this.animal_num == 11)
            ((AudioSource)this.boaraudio.GetComponent("AudioSource")).Play();
    }

    public virtual void playsound()
    {
        print("playing");
        ((AudioSource)this.giraffeaudio.GetComponent("AudioSource")).Play();
    }
}
