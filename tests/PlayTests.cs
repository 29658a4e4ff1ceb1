/*
 * Opens scene 1, the play scene, and checks its parts: sound clips printed as [sound] lines, the
 * countdown timer, the minimap following the player car, the path gizmos, and the AI car's respawn
 * and sensor flags. Host.Do moves time forward with wait, raises collisions with enter or exit
 * followed by two object names, and draws gizmos. The results are read from fields and from the
 * captured output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void SoundsPlayWhileVehicleSoundIsOnAndTheListenerRuns()
    {
        Host.Open(1);
        string[] buttons = { "PlayButtonClickSound", "playBackSound", "playOnCheckPointSound", "PlayStartEngineSound", "PlayLevlComptSound", "PlayHornSound", "PlayStarsSound" };
        foreach (string button in buttons)
        {
            Host.Do(button);
        }
        string[] clips = { "BtnSound", "BackSound", "CheckPointSound", "EngineSound", "LevComptSound", "HornSound", "BtnSound" };
        // Each button plays its own clip, except PlayStarsSound, which also plays BtnSound.
        Assert.Equal(clips.Select(c => "[sound] " + c), output.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("[sound]")));

        output.GetStringBuilder().Clear();
        // VSound 1 silences the horn. With VSound back at 0, a paused listener also silences it,
        // so no [sound] line is printed.
        PlayerPrefs.SetInt("VSound", 1);
        Host.Do("PlayHornSound");
        PlayerPrefs.SetInt("VSound", 0);
        AudioListener.pause = true;
        Host.Do("PlayHornSound");
        Assert.DoesNotContain("[sound]", output.ToString());
    }

    [Fact]
    public void CountdownRunsOnceTheLevelStartsRollsOverAndStopsAtZero()
    {
        Host.Open(1);
        TimerShow timer = Find<TimerShow>();
        // The countdown shows 01:59 but does not run while isReadytoGo is false.
        Assert.Equal("01:59", timer._text.text);
        LevelManager.StaticInstance.isReadytoGo = false;
        Host.Do("wait 2");
        Assert.Equal("01:59", timer._text.text);
        LevelManager.StaticInstance.isReadytoGo = true;
        Host.Do("wait 2");
        Assert.Equal("01:57", timer._text.text);
        // Counting down, 59 s less 0.3 s shows as 58 with the fraction dropped.
        timer.seconds = 59;
        Host.Do("wait 0.3");
        Assert.Equal("01:58", timer._text.text);
        // When the seconds run out, the timer borrows a minute: 1 minute becomes 0 and the seconds
        // restart at 59.
        timer.seconds = 0.01f;
        Host.Do("wait 0.5");
        Assert.Equal("00:59", timer._text.text);

        timer.minutes = 0;
        timer.seconds = 1;
        // From 0:01, two seconds stop the timer at 00:00, with both fields at zero and not below.
        Host.Do("wait 2");
        Assert.Equal("00:00", timer._text.text);
        Assert.Equal((0f, 0f), (timer.minutes, timer.seconds));
    }

    [Fact]
    public void MinimapFollowsThePlayerCar()
    {
        Host.Open(1);
        MinimapSR minimap = Find<MinimapSR>();
        minimap.playerCar.position = new Vector3(10, 0, 20);
        minimap.playerCar.eulerAngles = new Vector3(0, 30, 0);
        Host.Do("wait 0.03");
        // The minimap sits 50, 100 and 50 off the car on each axis, so a car at (10, 0, 20) gives
        // (60, 100, 70). The map UI turns on z by the car's 30-degree yaw.
        Assert.Equal(new Vector3(60, 100, 70), minimap.transform.position);
        Assert.Equal(new Vector3(0, 0, 30), minimap.minimapUIObj.eulerAngles);
    }

    [Fact]
    public void PathGizmosJoinTheChildrenInTheColourOfTheName()
    {
        Host.Open(1);
        PathScripts paths = Find<PathScripts>();
        Host.Do("gizmos");
        // The AI car uses this same path list. Three lines join its points, drawn red for the
        // default name, green for Paths2 and blue for Paths5.
        Assert.Equal(Find<AICarScript>().path, paths.path);
        Assert.Equal(Color.red, Gizmos.color);
        Assert.Equal(3, output.ToString().Split("[gizmo] line").Length - 1);
        paths.gameObject.name = "Paths2";
        Host.Do("gizmos");
        Assert.Equal(Color.green, Gizmos.color);
        paths.gameObject.name = "Paths5";
        Host.Do("gizmos");
        Assert.Equal(Color.blue, Gizmos.color);
    }

    [Fact]
    public void AiCarRespawnsAtItsWaypointWrapsToTheStartAndIgnoresItsOwnPartsAndOtherTags()
    {
        Host.Open(1);
        AICarScript aiCar = Find<AICarScript>();
        aiCar.reversing = true;
        aiCar.respawnCounter = 3;
        // When the player car hits Top, the AI car moves to path[0] and aims at waypoint 1, and it
        // clears reversing and respawnCounter. isreadytospawn then stays set for about 5 s: it is
        // still true at 4.9 s and false by 5.1 s.
        Host.Do("enter Top PlayerCar");
        Assert.Equal(1, aiCar.currentPathObj);
        Assert.Equal(aiCar.path[0].position, aiCar.transform.position);
        Assert.False(aiCar.reversing);
        Assert.Equal(0, aiCar.respawnCounter);
        Assert.True(PathScripts.isreadytospawn);
        Host.Do("wait 4.9");
        Assert.True(PathScripts.isreadytospawn);
        Host.Do("wait 0.2");
        Assert.False(PathScripts.isreadytospawn);

        aiCar.currentPathObj = 3;
        // From waypoint 3 the index wraps to 0, the car is placed at path[3], and it faces a y
        // angle of 270.
        Host.Do("enter Top PlayerCar");
        Assert.Equal(0, aiCar.currentPathObj);
        Assert.Equal(aiCar.path[3].position, aiCar.transform.position);
        Assert.Equal(270, aiCar.transform.localEulerAngles.y);

        // Hits from AICar or Obstacle tags leave the waypoint unchanged.
        Host.Do("enter Top AICar");
        Host.Do("enter Top Obstacle");
        Assert.Equal(0, aiCar.currentPathObj);
    }

    [Fact]
    public void EachSensorSetsAndClearsItsFlagAndIgnoresRoadAiSensorsAndItsOwnCar()
    {
        Host.Open(1);
        AICarScript aiCar = Find<AICarScript>();
        // Sensors and flags are paired by index. Each flag is read by reflection, so every sensor
        // needs a public field with that exact name.
        string[] sensors = { "BRSensor", "FSRSensor", "FSLSensor", "FARSensor", "FALSensor", "RSSensor", "LSLSensor", "FMLSensor" };
        string[] flags = { "isBreakFront", "isfrontSTRTsensor", "isfrontSTLtsensor", "isfrontstRTANsensor", "isfrontstLFANsensor", "isrightside", "isLestside", "isFrontMidSensor" };
        bool Flag(int i) => (bool)typeof(AICarScript).GetField(flags[i]).GetValue(aiCar);
        for (int i = 0; i < sensors.Length; i++)
        {
            Host.Do("enter " + sensors[i] + " Obstacle");
            Assert.True(Flag(i), flags[i]);
            Host.Do("exit " + sensors[i] + " Obstacle");
            Assert.False(Flag(i), flags[i]);
        }

        // The player car tagged road, AI or sensor, and the car's own Top, all leave the
        // front-middle flag unset.
        foreach (string tag in new[] { "road", "AI", "sensor" })
        {
            Find<MinimapSR>().playerCar.gameObject.tag = tag;
            Host.Do("enter FMLSensor PlayerCar");
        }
        Host.Do("enter FMLSensor Top");
        Assert.False(aiCar.isFrontMidSensor);
    }
}
