/*
 * Plays the attached AudioSource first after start seconds and then every repeat seconds, and each
 * frame turns to face the Player-tagged object.
 */
using System;
using UnityEngine;
[Serializable]
public class soundRepeat : MonoBehaviour
{
    public float start;
    public float repeat;
    public GameObject player;

    public soundRepeat()
    {
        this.start = 8f;
        this.repeat = 6f;
    }

    public virtual void Start()
    {
        // InvokeRepeating takes start and repeat as they are at Start; later changes to them have
        // no effect.
        this.InvokeRepeating("Sound", this.start, this.repeat);
        this.player = GameObject.FindWithTag("Player");
    }

    public virtual void Update()
    {
        ((Component)this).transform.LookAt(this.player.transform);
    }

    public virtual void Sound()
    {
        ((Component)this).GetComponent<AudioSource>().Play();
    }
}
