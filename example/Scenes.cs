// The game's two scenes, built in code as the host's part: Unity would load them from its scene
// files, which are not here. Every model, text and sound is a blank placeholder with a name.
using UnityEngine;

/// <summary>
/// Make's constructor call registers the object in Host.objects, so it is live from the next frame
/// and GameObject.Find can see it while it is active.
/// </summary>
public static class Scenes
{
    public static GameObject Make(string name, Vector3 position, float radius = 0f)
    {
        GameObject made = new GameObject(name);
        made.transform.position = position;
        // Only an object given a radius gets a Collider, so only such objects take part in the
        // host's overlap test. A radius of 0 or less gives none.
        if (radius > 0f)
            made.AddComponent<Collider>().radius = radius;
        return made;
    }

    public static AudioClip Clip(string name, float length = 1f)
    {
        // A clip lasts 1 second unless a length is given. Nothing is loaded: the name is what the
        // log prints when it plays.
        return new AudioClip { name = name, length = length };
    }

    public static AudioSource Sound(GameObject owner, string clip)
    {
        AudioSource source = owner.AddComponent<AudioSource>();
        source.clip = Clip(clip);
        return source;
    }

    // The menu: the VR camera with its gaze reticle, the two tour buttons on the UI layer, the ads
    // and the touch menu with its panels.
    public static void Menu()
    {
        GameObject camera = Make("Main Camera", new Vector3(0f, 1f, 0f));
        camera.tag = "MainCamera";
        Controller controller = camera.AddComponent<Controller>();
        controller.point_ = Make("point", Vector3.zero);
        controller.point_.SetActive(false);
        // Bit 5, that is 32, is the layer the two buttons below are put on. No other object built
        // here leaves layer 0.
        controller.mask = 1 << 5;
        controller.loading = new Texture { name = "loading" };
        Make("Jeep_tour_Menu", new Vector3(-3f, 1f, 10f), 1f).layer = 5;
        Make("Walk_tour_Menu", new Vector3(3f, 1f, 10f), 1f).layer = 5;
        Make("Ads", Vector3.zero).AddComponent<AdStandIn>();
        MainUI menu = Make("MainUI", Vector3.zero).AddComponent<MainUI>();
        menu.quitPanel = Make("QuitPanel", Vector3.zero);
        menu.menuPanel = Make("MenuPanel", Vector3.zero);
        menu.adObj = Make("AdObject", Vector3.zero);
        menu.loading = controller.loading;
    }

    public static void Gaze(string target)
    {
        // From the camera at (0, 1, 0) to the jeep button at (-3, 1, 10), LookAt gives a yaw of
        // atan2(-3, 10), about -16.7 degrees, stored as 343.3, and a pitch of 0.
        GameObject.Find("Main Camera").transform.LookAt(GameObject.Find(target).transform);
    }

    // Ground that rises 1 unit every 50 along z, from x -50 and z -10.
    public static void Ground()
    {
        Terrain terrain = Make("Terrain", new Vector3(-50f, 0f, -10f)).AddComponent<Terrain>();
        // Only the second index sets the height, j * 0.02: 0 at j 0 and 2 at j 100. The first
        // index changes nothing.
        terrain.heights = new float[101, 101];
        for (int i = 0; i < 101; i++)
            for (int j = 0; j < 101; j++)
                terrain.heights[i, j] = j * 0.02f;
    }

    // A point on the ground.
    public static Vector3 At(float x, float z)
    {
        // With no active terrain the height is 0, so Tour builds the ground before it asks for any
        // point.
        return new Vector3(x, Terrain.activeTerrain ? Terrain.activeTerrain.SampleHeight(new Vector3(x, 0f, z)) : 0f, z);
    }

    public static Transform[] Path(params Vector3[] points)
    {
        Transform[] path = new Transform[points.Length];
        for (int i = 0; i < points.Length; i++)
            path[i] = Make("Waypoint", points[i]).transform;
        return path;
    }

    public static waypoint_player Player(string name, float speed, Transform[] road)
    {
        // The player starts on the first waypoint. On its first unpaused Update the distance is 0,
        // so it snaps there and heads for the second.
        GameObject player = Make(name, road[0].position, 1.5f);
        // Tour makes two players and hides both. FindWithTag skips inactive objects, so Program
        // gets the first one that is shown afterwards.
        player.tag = "Player";
        waypoint_player drive = player.AddComponent<waypoint_player>();
        drive.waypoints = road;
        drive.speed = speed;
        return drive;
    }

    // A checkpoint for animal num, with the canvas that shows the animals' info and the three
    // animal sounds it can play.
    public static CheckPoint Check(int num, Vector3 position, float stayTime)
    {
        InfoText text = Make("Canvas", Vector3.zero).AddComponent<InfoText>();
        // Thirteen slots cover animal numbers 0 to 12. Only 8, 11 and 12 are filled, and InfoText
        // skips the empty ones.
        text.info = new GameObject[13];
        foreach ((int animal, string info) in new[] { (8, "Info_Giraffe"), (11, "Info_Boar"), (12, "Info_Sheep") })
        {
            text.info[animal] = Make(info, Vector3.zero);
            text.info[animal].SetActive(false);
        }
        GameObject point = Make("CheckPoint", position, 3f);
        // The host raises OnTriggerEnter only when one collider of a pair is a trigger. With radii
        // 3 and 1.5, the player enters once the centres are less than 4.5 apart.
        point.GetComponent<Collider>().isTrigger = true;
        CheckPoint check = point.AddComponent<CheckPoint>();
        check.animal_num = num;
        check.stay_time = stayTime;
        check.canvas = text.gameObject;
        check.giraffeaudio = Sound(Make("GiraffeAudio", position), "giraffe").gameObject;
        check.boaraudio = Sound(Make("BoarAudio", position), "boar").gameObject;
        check.sheepaudio = Sound(Make("SheepAudio", position), "sheep").gameObject;
        return check;
    }

    // An animal facing yaw degrees, with both kinds of animation (the scripts pick one by name)
    // and its call.
    public static GameObject Animal(string name, Vector3 position, float yaw)
    {
        GameObject animal = Make(name, position, 1f);
        // The angle is wrapped into 0 to 360. A yaw of 90 turns forward from +z to +x.
        animal.transform.eulerAngles = new Vector3(0f, yaw, 0f);
        animal.AddComponent<Animation>();
        animal.AddComponent<Animator>();
        Sound(animal, name + " call");
        return animal;
    }

    public static Animal_AI Roam(GameObject animal, float distMax, float speed)
    {
        Animal_AI roam = animal.AddComponent<Animal_AI>();
        roam.anim_ = animal.GetComponent<Animator>();
        roam.dist_max = distMax;
        roam.speed = speed;
        return roam;
    }

    public static AI_CheckPoint Approach(GameObject animal, float range, float stayDist, float speed)
    {
        AI_CheckPoint approach = animal.AddComponent<AI_CheckPoint>();
        // GetComponent gives null unless Roam ran first on this animal. Tour nests
        // Approach(Roam(Animal(...))), so both the Animal_AI and the Animator are already there.
        approach.animal_ai = animal.GetComponent<Animal_AI>();
        approach.anim_ = animal.GetComponent<Animator>();
        approach.range = range;
        approach.stay_Dist = stayDist;
        approach.speed = speed;
        // The howl clip is made here but is not put on any AudioSource.
        approach.howlSound = Clip(animal.name + " howl");
        return approach;
    }

    // The animal's own waypoint follower, off until a script starts it.
    public static waypoint2 Route(GameObject animal, float speed, Transform[] path)
    {
        waypoint2 route = animal.AddComponent<waypoint2>();
        route.waypoints = path;
        route.speed = speed;
        // AddComponent has already woken the script on the active animal (Awake, then OnEnable).
        // Turning it off here keeps the host from starting or updating it until something enables
        // it.
        route.enabled = false;
        return route;
    }

    public static Fox_AI Fox(Vector3 start, Vector3 jump, Vector3 howl, float range)
    {
        GameObject fox = Make("FOX", start, 1f);
        // The indexer creates the howl1 state, and its length is set to 2 seconds instead of the
        // default 1.
        fox.AddComponent<Animation>()["howl1"].length = 2f;
        fox.AddComponent<AudioSource>();
        Fox_AI ai = fox.AddComponent<Fox_AI>();
        ai.start_pos = Make("FoxStart", start).transform;
        ai.jump_position = Make("FoxJump", jump).transform;
        ai.howl_position = Make("FoxHowl", howl).transform;
        ai.range = range;
        ai.stay_Dist = 0.3f;
        ai.speed = 2f;
        ai.howlSound = Clip("fox howl");
        return ai;
    }

    // The tour: ModSet puts the walker (Mod 0) or the jeep on the road; a checkpoint at the boar,
    // the animals with each of their scripts, the fox and the props.
    public static void Tour()
    {
        Ground();
        // At speed 4 the jeep needs about 10 s for the 40-unit first leg and about 10.6 s for the
        // 42.4-unit diagonal, before any pause. The walker, at speed 2, needs twice that.
        Transform[] road = Path(At(0f, 0f), At(0f, 40f), At(30f, 70f));
        GameObject walker = Player("Player", 2f, road).gameObject;
        GameObject jeep = Player("landrover_01_veh_env2", 4f, road).gameObject;
        // Both players start hidden, so neither moves nor touches a trigger until one is shown.
        walker.SetActive(false);
        jeep.SetActive(false);
        GameObject modes = Make("ModSet", Vector3.zero);
        // The object stays inactive while ModSet is added, so ModSet's Awake and OnEnable run only
        // at SetActive(true), after p1 and p2 are set. On an active object, AddComponent would
        // wake it at once with both fields still null.
        modes.SetActive(false);
        ModSet modSet = modes.AddComponent<ModSet>();
        modSet.p1 = walker;
        modSet.p2 = jeep;
        modes.SetActive(true);
        Check(11, At(0f, 20f), 10f);
        Approach(Roam(Animal("Gazelle", At(12f, 20f), 90f), 8f, 0.5f).gameObject, 20f, 4f, 6f);
        Roam(Animal("ZEBRA", At(-10f, 30f), 0f), 20f, 3f);
        Make("Rock", At(-10f, 42f), 2f);
        Roam(Animal("BEAR", At(10f, 45f), 0f), 10f, 0f);
        GameObject wolf = Animal("STANDARD_WOLF", At(-6f, 35f), 0f);
        AnimalChase_AI chase = wolf.AddComponent<AnimalChase_AI>();
        chase.dist_max = 12f;
        // The wolf's route starts disabled and is handed to the chase script as its script field.
        chase.script = Route(wolf, 5f, Path(At(-6f, 50f), At(10f, 65f)));
        GameObject elephant = Animal("ELEPHANT", At(5f, 30f), 0f);
        Route(elephant, 6f, Path(At(3f, 40f), At(25f, 75f)));
        MoveBehind behind = elephant.AddComponent<MoveBehind>();
        behind.anim_ = elephant.GetComponent<Animator>();
        behind.min_dist = 10f;
        behind.setplayer_speed = 6f;
        Fox(At(-6f, 18f), At(-4f, 17f), At(-3f, 16f), 12f);
        // Host.Clear removed the menu's camera, so this is the only object tagged MainCamera in
        // the tour.
        Make("Camera", At(0f, 0f)).AddComponent<CameraInfo1>().gameObject.tag = "MainCamera";
        Sound(Make("Birds", At(-20f, 10f)), "birds").gameObject.AddComponent<soundRepeat>();
        Sound(Make("Radio", At(0f, 0f)), "radio").gameObject.AddComponent<soundRepeat_Main>();
        Make("Windmill", At(20f, 20f)).AddComponent<ObjectRotator>().z = 2f;
        Make("River", At(-30f, 0f)).AddComponent<Renderer>().gameObject.AddComponent<TextureScrollX>();
        Make("Waterfall", At(-30f, 60f)).AddComponent<Renderer>().gameObject.AddComponent<TextureScrollY>();
    }
}
