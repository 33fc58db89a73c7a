using System;
using UnityEngine;
[Serializable]
public class waypoint_player : waypoint2
{
    public bool paused;

    public override void Update()
    {
        // The tour holds still while a checkpoint has paused it.
        if (!this.paused)
            base.Update();
    }

    public virtual void pause()
    {
        this.paused = true;
    }

    public virtual void resume()
    {
        this.paused = false;
    }
}
