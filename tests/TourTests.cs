/*
 * Runs the tour's player, checkpoints and animal behaviours in scenes built with the Scenes
 * helpers. Time is stepped with Host.Run and Host.Frame, then positions, angles, animator values,
 * pause state and Host.log lines are read. The Mod and Mission prefs, set before a scene starts,
 * pick jeep or walking tour and the mission. SendMessage with pause and resume stands in for the
 * tour stopping. Ranges in the asserts bracket when an event falls between two time steps.
 */
using UnityEngine;
using Xunit;

public class TourTests : SceneTest
{
    private static Vector3 Point(float x, float z)
    {
        return new Vector3(x, 0f, z);
    }

    [Fact]
    public void PlayerDrivesAlongItsWaypointsAndHoldsWhilePaused()
    {
        // At 5 units a second the 20-unit path takes 4 s, and after 1 s z lies between 4.5 and 5.
        waypoint_player player = Scenes.Player("Player", 5f, Scenes.Path(Point(0f, 0f), Point(0f, 10f), Point(10f, 10f)));
        Host.Run(1f);
        Assert.InRange(player.transform.position.z, 4.5f, 5f);
        player.gameObject.SendMessage("pause");
        float held = player.transform.position.z;
        Host.Run(1f);
        Assert.Equal(held, player.transform.position.z);
        player.gameObject.SendMessage("resume");
        // The remaining 15 units take 3 s, so 4 s reaches (10, 10) with time to spare, at yaw 90,
        // facing +x along the last leg.
        Host.Run(4f);
        Assert.Equal(0f, Vector3.Distance(Point(10f, 10f), player.transform.position), 3);
        Assert.Equal(90f, player.transform.eulerAngles.y, 3);
    }

    // Mission 1, a checkpoint for the boar at z 20 that holds the tour for 3 s.
    private static waypoint_player DriveFourSecondsTowardTheBoar(int mod, string player)
    {
        PlayerPrefs.SetInt("Mod", mod);
        PlayerPrefs.SetInt("Mission", 1);
        // At 4 units a second the player is near z 15 after 4 s, where the callers find it.
        waypoint_player drive = Scenes.Player(player, 4f, Scenes.Path(Point(0f, 0f), Point(0f, 40f)));
        Scenes.Check(11, Point(0f, 20f), 3f);
        Host.Run(4f);
        return drive;
    }

    [Fact]
    public void CheckpointShowsTheInfoPausesTheTourAndPlaysTheBoarWhenTheJeepEnters()
    {
        waypoint_player jeep = DriveFourSecondsTowardTheBoar(1, "landrover_01_veh_env2");
        Assert.True(jeep.paused);
        Assert.InRange(jeep.transform.position.z, 15f, 15.2f);
        Assert.NotNull(GameObject.Find("Info_Boar"));
        Assert.Null(GameObject.Find("Info_Sheep"));
        // Still paused 2.6 s later and free by 2.9 s; the boar then sounds between 6.9 s and 7.4 s
        // into the run, after the hold has ended.
        Host.Run(2.6f);
        Assert.True(jeep.paused);
        Host.Run(0.3f);
        Assert.False(jeep.paused);
        Assert.DoesNotContain("BoarAudio sounds boar", Host.log);
        Host.Run(0.5f);
        Assert.Contains("BoarAudio sounds boar", Host.log);
    }

    [Fact]
    public void GiraffeSoundsSixSecondsAfterTheJeepEntersAndSheepAtOnce()
    {
        PlayerPrefs.SetInt("Mod", 1);
        // The jeep named with "(1)" sits on the checkpoint at x 100 and sets off the sheep within
        // 0.5 s. The player at z 10 stays outside the checkpoint at the origin until it is moved
        // to z 1.
        Scenes.Check(8, Point(0f, 0f), 3f);
        Scenes.Check(12, Point(100f, 0f), 3f);
        StandingPlayer("landrover_01_veh_env2", Point(0f, 10f));
        Scenes.Make("landrover_01_veh_env2 (1)", Point(100f, 0f), 1f);
        Host.Run(0.5f);
        Assert.Contains("SheepAudio sounds sheep", Host.log);
        GameObject.FindWithTag("Player").transform.position = Point(0f, 1f);
        // The giraffe sounds between 5.8 s and 6.2 s after the move into its checkpoint.
        Host.Run(5.8f);
        Assert.DoesNotContain("GiraffeAudio sounds giraffe", Host.log);
        Host.Run(0.4f);
        Assert.Contains("GiraffeAudio sounds giraffe", Host.log);
    }

    [Fact]
    public void OnTheWalkingTourTheCheckpointNeitherShowsNorPauses()
    {
        // The walker is named "Player", and Mod 0 makes it the walking tour.
        waypoint_player walker = DriveFourSecondsTowardTheBoar(0, "Player");
        Assert.False(walker.paused);
        Assert.Null(GameObject.Find("Info_Boar"));
    }

    [Fact]
    public void AnimatorAnimalRunsNearHoldsBetweenAndIdlesFar()
    {
        StandingPlayer("Player", Point(0f, -5f));
        Animal_AI zebra = Scenes.Roam(Scenes.Animal("ZEBRA", Point(0f, 0f), 0f), 10f, 5f);
        Animator animator = zebra.GetComponent<Animator>();
        // With the player 5 behind, the zebra runs about 5 units ahead in 1 s with Action 1 and
        // one call. It is still running at 3 s, back to Action 0 by 5 s, and motionless after
        // that.
        Host.Run(1f);
        Assert.Equal(1, animator.GetInteger("Action"));
        Assert.InRange(zebra.transform.position.z, 4.5f, 5f);
        Assert.Equal(1, Count("ZEBRA sounds ZEBRA call"));
        Host.Run(2f);
        Assert.Equal(1, animator.GetInteger("Action"));
        Host.Run(2f);
        Assert.Equal(0, animator.GetInteger("Action"));
        float stopped = zebra.transform.position.z;
        Host.Run(1f);
        Assert.Equal(stopped, zebra.transform.position.z);
    }

    [Fact]
    public void GazelleRunsItsOwnClipOverTheGround()
    {
        Scenes.Ground();
        StandingPlayer("Player", Scenes.At(0f, 0f));
        Animal_AI gazelle = Scenes.Roam(Scenes.Animal("Gazelle", Scenes.At(0f, 5f), 0f), 10f, 5f);
        // From z 5 the gazelle covers about 5 units in 1 s on its "Run Fast" Animation clip,
        // keeping y on the terrain while its Animator's Action stays 0.
        Host.Run(1f);
        Assert.True(gazelle.GetComponent<Animation>().IsPlaying("Run Fast"));
        Assert.InRange(gazelle.transform.position.z, 9.5f, 10.5f);
        Assert.Equal(Terrain.activeTerrain.SampleHeight(gazelle.transform.position), gazelle.transform.position.y);
        Assert.Equal(0, gazelle.GetComponent<Animator>().GetInteger("Action"));
    }

    [Fact]
    public void BearOnlyTurnsUprightToFaceThePlayer()
    {
        StandingPlayer("Player", new Vector3(10f, 10f, 0f));
        Animal_AI bear = Scenes.Roam(Scenes.Animal("BEAR", Point(0f, 0f), 0f), 20f, 5f);
        // The player is 10 to the side and 10 above; the bear stays put and turns only its yaw to
        // 90, with pitch and roll left at 0.
        Host.Run(1f);
        Assert.Equal(Point(0f, 0f), bear.transform.position);
        Assert.Equal(new Vector3(0f, 90f, 0f), bear.transform.eulerAngles);
    }

    [Fact]
    public void AnimalTurnsAtAnObstacleAheadButTheGiraffeDoesNot()
    {
        StandingPlayer("Player", Point(50f, 50f));
        Animal_AI zebra = Scenes.Roam(Scenes.Animal("ZEBRA", Point(0f, 0f), 0f), 10f, 0f);
        Animal_AI giraffe = Scenes.Roam(Scenes.Animal("Giraffe", Point(20f, 0f), 0f), 10f, 0f);
        Scenes.Make("Rock", new Vector3(0f, 1f, 10f), 2f);
        Scenes.Make("Tree", new Vector3(20f, 1f, 10f), 2f);
        // The rock and the tree sit 10 ahead with radius 2; after one frame the zebra has turned
        // 10 degrees of yaw and the giraffe has not turned.
        Host.Frame(0.1f);
        Assert.Equal(10f, zebra.transform.eulerAngles.y, 3);
        Assert.Equal(0f, giraffe.transform.eulerAngles.y, 3);
    }

    // Mission 1 of the jeep tour: a zebra 15 units up the ground that comes within 3 of the tour.
    private static Animal_AI ApproachingZebra()
    {
        PlayerPrefs.SetInt("Mod", 1);
        PlayerPrefs.SetInt("Mission", 1);
        Scenes.Ground();
        GameObject zebra = Scenes.Animal("ZEBRA", Scenes.At(0f, 15f), 0f);
        Animal_AI roam = Scenes.Roam(zebra, 1f, 0f);
        Scenes.Approach(zebra, 20f, 3f, 6f);
        return roam;
    }

    [Fact]
    public void AnimalRunsToThePausedTourCallsThereAndRoamsAgainAfterItGoesOn()
    {
        Animal_AI roam = ApproachingZebra();
        GameObject zebra = roam.gameObject;
        waypoint_player player = StandingPlayer("Player", Scenes.At(0f, 0f));
        player.gameObject.SendMessage("pause");
        // Within 9.5 s of the paused tour, the zebra leaves z 15 and stops 2.5 to 3.1 from the
        // player with roaming off. It stands on the terrain with Action 0 and Look_Around 1, and
        // its howl is logged.
        Host.Run(9.5f);
        Assert.False(roam.enabled);
        Assert.InRange(Vector3.Distance(zebra.transform.position, player.transform.position), 2.5f, 3.1f);
        Assert.Equal(Terrain.activeTerrain.SampleHeight(zebra.transform.position), zebra.transform.position.y);
        Animator animator = zebra.GetComponent<Animator>();
        Assert.Equal(0, animator.GetInteger("Action"));
        Assert.Equal(1, animator.GetInteger("Look_Around"));
        Assert.Contains("ZEBRA sounds ZEBRA howl", Host.log);
        player.gameObject.SendMessage("resume");
        // Checks both ends of the wait counted from the resume: still off after 3.9 s, back on
        // after 7.1 s.
        Host.Run(3.9f);
        Assert.False(roam.enabled);
        Host.Run(3.2f);
        Assert.True(roam.enabled);
        // A second approach at the next stop also ends in roaming.
        player.transform.position = Scenes.At(0f, -10f);
        // The player is moved to a new stop 10 behind; the zebra stops roaming within 3 s of the
        // pause and roams again within 7.1 s of the resume.
        player.gameObject.SendMessage("pause");
        Host.Run(3f);
        Assert.False(roam.enabled);
        player.gameObject.SendMessage("resume");
        Host.Run(7.1f);
        Assert.True(roam.enabled);
    }

    [Fact]
    public void AnimalFindsAPlayerThatComesAfterItStarts()
    {
        Animal_AI roam = ApproachingZebra();
        GameObject zebra = roam.gameObject;
        Host.Run(1f);
        // The player arrives 1 s after the zebra starts and is already paused.
        StandingPlayer("Player", Scenes.At(0f, 0f)).gameObject.SendMessage("pause");
        Host.Run(9.5f);
        Assert.False(roam.enabled);
        Assert.InRange(zebra.transform.position.z, 2.5f, 3.1f);
    }

    [Fact]
    public void AnimalWaitsForThePausedTourOnlyInMissionOne()
    {
        Animal_AI roam = ApproachingZebra();
        GameObject zebra = roam.gameObject;
        StandingPlayer("Player", Scenes.At(0f, 0f));
        // In mission 1, with the tour never paused, the zebra stays at z 15 and keeps roaming.
        // Switching Mission to 0 while the scene runs lets it approach without a pause.
        Host.Run(9.5f);
        Assert.True(roam.enabled);
        Assert.Equal(15f, zebra.transform.position.z);
        PlayerPrefs.SetInt("Mission", 0);
        Host.Run(9.5f);
        // Roaming may already be back on by now: the wait after arrival is 4 to 7 s.
        Assert.Contains("ZEBRA Animal_AI off", Host.log);
        Assert.InRange(zebra.transform.position.z, 2.5f, 3.1f);
    }

    [Fact]
    public void PlayerWithinReachStartsTheChaseAlongTheAnimalsWaypoints()
    {
        waypoint_player player = StandingPlayer("Player", Point(0f, -20f));
        GameObject wolf = Scenes.Animal("STANDARD_WOLF", Point(0f, 0f), 0f);
        AnimalChase_AI chase = wolf.AddComponent<AnimalChase_AI>();
        chase.dist_max = 10f;
        chase.script = Scenes.Route(wolf, 5f, Scenes.Path(Point(0f, 10f), Point(10f, 10f)));
        // At 20 away the player is beyond dist_max 10 and the wolf stays at the origin. At 5 away
        // the chase starts, and the 10 + 10 unit route at 5 a second takes 4 s, so the wolf
        // reaches (10, 10) within 5 s and the chase is off.
        Host.Run(1f);
        Assert.Equal(Point(0f, 0f), wolf.transform.position);
        player.transform.position = Point(0f, -5f);
        Host.Run(5f);
        Assert.False(chase.enabled);
        Assert.Equal(Point(10f, 10f), wolf.transform.position);
    }

    [Fact]
    public void AnimalRunsBehindTheJeepAndSetsItsSpeedOnlyOnTheJeepTour()
    {
        foreach (int mod in new[] { 1, 0 })
        {
            // Each pass needs its own Host.Reset, since the base constructor resets only once per
            // test.
            Host.Reset();
            PlayerPrefs.SetInt("Mod", mod);
            waypoint_player player = StandingPlayer("Player", Point(0f, -5f));
            GameObject elephant = Scenes.Animal("ELEPHANT", Point(0f, 0f), 0f);
            Animator animator = elephant.GetComponent<Animator>();
            animator.SetInteger("Action", 1);
            waypoint2 route = Scenes.Route(elephant, 5f, Scenes.Path(Point(0f, 20f)));
            MoveBehind behind = elephant.AddComponent<MoveBehind>();
            behind.anim_ = animator;
            behind.min_dist = 10f;
            behind.setplayer_speed = 7f;
            // On the jeep tour the route turns on, the player's speed becomes 7, Action stays 1
            // and one call sounds. On the walking tour the route stays off, the speed stays 0,
            // Action goes from 1 to 0 and no call sounds.
            Host.Frame(0.1f);
            Assert.Equal(mod == 1, route.enabled);
            Assert.Equal(mod == 1 ? 7f : 0f, player.speed);
            Assert.Equal(mod, animator.GetInteger("Action"));
            Assert.Equal(mod, Count("ELEPHANT sounds ELEPHANT call"));
        }
    }

    [Fact]
    public void FoxJumpsHowlsAndGoesBackNearThePausedTour()
    {
        PlayerPrefs.SetInt("Mod", 1);
        PlayerPrefs.SetInt("Mission", 1);
        waypoint_player player = StandingPlayer("Player", Point(0f, 0f));
        Fox_AI fox = Scenes.Fox(Point(5f, 0f), Point(3f, 0f), Point(2f, 1f), 10f);
        // While the tour moves, the fox holds its start for 1 s.
        Host.Run(1f);
        Assert.Equal(Point(5f, 0f), fox.transform.position);
        player.gameObject.SendMessage("pause");
        // After the pause the fox is at (3, 0) by 0.2 s with no howl, then at (2, 1) with the howl
        // by 0.6 s. It holds there past 3.9 s, and by 6.4 s it is back within 0.3 of its start
        // while the tour is still paused, then stays put.
        Host.Run(0.2f);
        Assert.Equal(Point(3f, 0f), fox.transform.position);
        Assert.DoesNotContain("FOX sounds fox howl", Host.log);
        Host.Run(0.4f);
        Assert.Equal(Point(2f, 1f), fox.transform.position);
        Assert.Contains("FOX sounds fox howl", Host.log);
        Host.Run(3.3f);
        Assert.Equal(Point(2f, 1f), fox.transform.position);
        Host.Run(2.5f);
        Assert.InRange(Vector3.Distance(Point(5f, 0f), fox.transform.position), 0f, 0.3f);
        Vector3 back = fox.transform.position;
        Host.Run(1f);
        Assert.Equal(back, fox.transform.position);
    }
}
