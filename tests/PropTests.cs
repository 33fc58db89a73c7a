/*
 * Checks small scene props one at a time: tour choice from the Mod pref, sounds that face a target
 * and repeat, per-frame rotation and texture scrolling, and a component that brings a camera with
 * it. Each test builds objects with the Scenes helpers, advances host time and reads transforms,
 * texture offsets or Host.log lines.
 */
using UnityEngine;
using Xunit;

public class PropTests : SceneTest
{
    [Fact]
    public void ModSetActivatesTheWalkerOnModZeroAndTheJeepOtherwise()
    {
        foreach (int mod in new[] { 0, 1 })
        {
            PlayerPrefs.SetInt("Mod", mod);
            GameObject walker = Scenes.Make("Walker", Vector3.zero), jeep = Scenes.Make("Jeep", Vector3.zero);
            // All three objects stay inactive until ModSet's fields are filled in, so activating
            // the holder is the moment its choice is checked; each pass makes new objects without
            // a reset.
            walker.SetActive(false);
            jeep.SetActive(false);
            GameObject holder = Scenes.Make("ModSet", Vector3.zero);
            holder.SetActive(false);
            ModSet modSet = holder.AddComponent<ModSet>();
            modSet.p1 = walker;
            modSet.p2 = jeep;
            holder.SetActive(true);
            Assert.Equal(mod == 0, walker.active);
            Assert.Equal(mod != 0, jeep.active);
        }
    }

    [Fact]
    public void RepeatingSoundsFaceTheirTargetAndPlayAfterStartThenEveryRepeat()
    {
        // With the player on +x and the camera on -z, the two sounds get different yaws: 90 for
        // birds facing the player, 180 for the radio facing the main camera.
        StandingPlayer("Player", new Vector3(10f, 0f, 0f));
        Scenes.Make("Main Camera", new Vector3(0f, 0f, -10f)).tag = "MainCamera";
        soundRepeat birds = Scenes.Sound(Scenes.Make("Birds", Vector3.zero), "birds").gameObject.AddComponent<soundRepeat>();
        soundRepeat_Main radio = Scenes.Sound(Scenes.Make("Radio", Vector3.zero), "radio").gameObject.AddComponent<soundRepeat_Main>();
        // No birds line at 7.9 s but one at 8.1 s places the first play near 8 s; a second line by
        // 14.1 s shows it repeats.
        Host.Run(7.9f);
        Assert.Equal(90f, birds.transform.eulerAngles.y, 3);
        Assert.Equal(180f, radio.transform.eulerAngles.y, 3);
        Assert.Equal(0, Count("Birds sounds birds"));
        Host.Run(0.2f);
        Assert.Equal(1, Count("Birds sounds birds"));
        Assert.Equal(1, Count("Radio sounds radio"));
        Host.Run(6f);
        Assert.Equal(2, Count("Birds sounds birds"));
    }

    [Fact]
    public void RotatorTurnsAndTexturesScrollEveryFrame()
    {
        ObjectRotator windmill = Scenes.Make("Windmill", Vector3.zero).AddComponent<ObjectRotator>();
        windmill.x = 1f;
        windmill.y = 2f;
        windmill.z = 3f;
        Renderer river = Scenes.Make("River", Vector3.zero).AddComponent<Renderer>();
        river.gameObject.AddComponent<TextureScrollX>();
        Renderer waterfall = Scenes.Make("Waterfall", Vector3.zero).AddComponent<Renderer>();
        waterfall.gameObject.AddComponent<TextureScrollY>();
        // Ten frames of 0.1 s make 1 s. The angles come out at ten times x, y and z, the river's
        // offset reaches +0.05 on x and the waterfall's reaches -0.05 on y.
        for (int frame = 0; frame < 10; frame++)
            Host.Frame(0.1f);
        Assert.Equal(10f, windmill.transform.eulerAngles.x, 3);
        Assert.Equal(20f, windmill.transform.eulerAngles.y, 3);
        Assert.Equal(30f, windmill.transform.eulerAngles.z, 3);
        Assert.Equal(0.05f, river.material.mainTextureOffset.x, 4);
        Assert.Equal(-0.05f, waterfall.material.mainTextureOffset.y, 4);
    }

    [Fact]
    public void CameraInfoBringsACamera()
    {
        Assert.NotNull(Scenes.Make("Camera", Vector3.zero).AddComponent<CameraInfo1>().GetComponent<Camera>());
    }
}
