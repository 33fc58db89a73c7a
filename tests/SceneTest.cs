using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a new run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        Controller.show = false;
    }

    protected static int Count(string line)
    {
        return Host.log.FindAll(l => l == line).Count;
    }

    // A player that stands at position until it is given a speed.
    protected static waypoint_player StandingPlayer(string name, Vector3 position)
    {
        return Scenes.Player(name, 0f, Scenes.Path(position, new Vector3(position.x, position.y, position.z + 50f)));
    }
}
