// The console host: it does the engine's part for the game's scripts. It builds the menu and play
// scenes' objects in code, as their scene files would, steps the frames, and passes on the button
// presses, keys and triggers that the user types, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// All state lives in static fields and in Engine, so Open can be called again to start over:
/// Build, handed to Engine.buildScene, recreates every object of a scene each time it loads.
/// </summary>
public static class Host
{
    /// <summary>
    /// Each command's frame advances Time.time by this length times Time.timeScale, so "wait 2"
    /// steps 60 frames of about 0.033 s.
    /// </summary>
    public const float FrameLength = 1f / 30;
    /// <summary>
    /// The panels, buttons and prompts made through Ui, in creation order; Build clears it on every
    /// scene load because the previous scene's objects are gone, and Show prints those active in
    /// the hierarchy.
    /// </summary>
    static readonly List<GameObject> shown = new List<GameObject>();

    public static void Main()
    {
        // Running one frame here lets the menu's Awake and Start calls happen before the first
        // Show.
        Open(0);
        Show();
        string line;
        // The loop ends at the end of input or once Application.Quit has set Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Echoing the command keeps each block of output next to the line that caused it.
            Console.WriteLine("> " + line);
            // A failing command, such as an unknown object name, an index out of range or a number
            // that will not parse, is printed and the loop goes on; frames that command had not
            // yet stepped are skipped.
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            // Shown after every line, including one that failed.
            Show();
        }
    }

    /// <summary>
    /// Loads the scene with that build index (0 the menu, 1 the play scene) and runs its first frame.
    /// </summary>
    public static void Open(int buildIndex)
    {
        // Index 0 names the menu scene and 1 the play scene; Engine.Load refuses any name not in
        // this list.
        Engine.scenes = new[] { "Menu", "Play2" };
        // Engine.Load calls Build after unloading the old scene, so every load builds fresh
        // objects.
        Engine.buildScene = Build;
        SceneManager.LoadScene(buildIndex);
        // This frame sends Awake, Start and the first Update to the new scene's components.
        Engine.Step(FrameLength);
    }

    public static void Do(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless and a blank line returns
        // without stepping a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // Every command except gizmos and prefs (no frame) and wait (its own count) is followed by
        // one frame.
        int frames = 1;
        switch (words[0])
        {
            case "escape":
                // Engine.Step clears the released keys at the end of each frame, so GetKeyUp sees
                // Escape during exactly the one frame stepped below.
                Engine.Release(KeyCode.Escape);
                break;
            case "press":
                // The level number counts from 1: "press 3" takes ArrivalLevels[2]; "press 0" or
                // "press 21" throws. In the play scene no LevelSelect is found and the null access
                // throws as well.
                GameObject button = Object.FindObjectOfType<LevelSelect>().ArrivalLevels[int.Parse(words[1]) - 1];
                // A hidden button is only reported, though the one frame is still stepped.
                if (button.activeInHierarchy)
                {
                    // Only the press is sent; this command sends no OnPointerUp.
                    button.GetComponent<UIButtonsPressed>().OnPointerDown(new PointerEventData());
                }
                else
                {
                    Console.WriteLine(button.name + " is not shown");
                }
                break;
            case "enter":
            case "exit":
                // "enter A B" sends OnTriggerEnter to every component on the first object named A,
                // passing the Collider on the first object named B; either name missing makes Find
                // throw.
                Find(words[1]).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(words[2]).GetComponent<Collider>());
                break;
            case "gizmos":
                // The list is copied first so objects created while drawing do not change the
                // collection being walked; drawing gizmos advances no time.
                foreach (GameObject gameObject in Engine.objects.Where(o => o.activeInHierarchy).ToList())
                {
                    gameObject.SendMessage("OnDrawGizmos");
                }
                frames = 0;
                break;
            case "wait":
                // Seconds become frames: "wait 1.5" gives 1.5 / (1/30) = 45 frames, and "wait
                // 0.01" rounds 0.3 down to none. The invariant culture reads "1.5" the same under
                // any locale.
                frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength);
                break;
            case "prefs":
                foreach (string key in words.Skip(1))
                {
                    string text = PlayerPrefs.GetString(key);
                    float number = PlayerPrefs.GetFloat(key);
                    // The first non-empty reading wins: a string if one is stored, else a non-zero
                    // float, else the int, which is 0 for a missing key, so a float stored as 0
                    // prints as the int 0.
                    Console.WriteLine(key + " = " + (text != "" ? text : number != 0 ? number.ToString(CultureInfo.InvariantCulture) : PlayerPrefs.GetInt(key).ToString()));
                }
                frames = 0;
                break;
            default:
                // Any other first word is taken as a button's method, with the second word, if
                // any, as its argument.
                Press(words[0], words.Length > 1 ? words[1] : null);
                break;
        }
        // Stepping stops early once a frame has quit the application.
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            Engine.Step(FrameLength);
        }
    }

    /// <summary>
    /// A button's On Click: the public method of that name on the loaded scene's component that has it,
    /// or on the component named before it, as in LevelSelect.LoadLevel.
    /// </summary>
    static void Press(string method, string argument)
    {
        // "LevelSelect.LoadLevel" splits into a class name and a method name; a bare "Play" leaves
        // only the method name.
        string[] names = method.Split('.');
        // The search covers every object, active or not, in creation order, and the first
        // component that matches is the one called.
        foreach (MonoBehaviour behaviour in Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            // DeclaredOnly keeps to methods written on the component's own class, so inherited
            // ones such as Invoke or StartCoroutine never match.
            MethodInfo click = behaviour.GetType().GetMethod(names.Last(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            // With a class prefix, components whose type name differs are skipped even if they
            // declare the method.
            if (names.Length > 1 && behaviour.GetType().Name != names[0])
            {
                continue;
            }
            if (click != null)
            {
                // Every parameter receives the same argument, converted to its type:
                // "LevelSelect.LoadLevel 3" passes the int 3. A value-type parameter given no
                // argument makes ChangeType throw, and Main prints the error.
                object[] args = click.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                // DoNotWrapExceptions lets an exception from the game's method reach Main with its
                // own message rather than wrapped in a TargetInvocationException.
                click.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
                return;
            }
        }
        // Reached only when no component qualifies, including a class prefix that matches no
        // component type.
        Console.WriteLine("no button calls " + method);
    }

    /// <summary>
    /// What a player would now see.
    /// </summary>
    public static void Show()
    {
        // A panel is listed only when it and all its parents are active.
        Console.WriteLine("shown: " + string.Join(", ", shown.Where(o => o.activeInHierarchy).Select(o => o.name)));
        LevelSelect levelSelect = Object.FindObjectOfType<LevelSelect>();
        // The play scene has no LevelSelect, so nothing is excluded there.
        Text[] bestTimes = levelSelect?.ArrivalbestTime ?? new Text[0];
        // The level buttons' best-time texts are left out here because the levels line prints each
        // one beside its button.
        IEnumerable<Text> texts = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>()).Where(t => t != null && !bestTimes.Contains(t));
        Console.WriteLine("texts: " + string.Join(" | ", texts.Select(t => t.name + " " + t.text)));
        if (levelSelect != null && levelSelect.LoadingMenuObj.activeInHierarchy)
        {
            // fillAmount runs from 0 to 1, so 0.45 prints as 45%.
            Console.WriteLine("loading: " + Math.Round(levelSelect.fillImage.fillAmount * 100) + "%");
        }
        if (levelSelect != null && levelSelect.ArrivalLevel.activeInHierarchy)
        {
            // Children are read by the order BuildMenu creates them: 1 is Unlocked, 4 Best and 6
            // to 8 the three stars. A level whose Unlocked child is shown reads, for example,
            // "Level2 open 2* best 1:05"; a scale above 1 on x is printed as pressed.
            Console.WriteLine("levels: " + string.Join(", ", levelSelect.ArrivalLevels.Select((b, i) => b.name
                + (b.transform.GetChild(1).gameObject.activeSelf ? " open " + Enumerable.Range(6, 3).Count(c => b.transform.GetChild(c).gameObject.activeSelf) + "* best " + bestTimes[i].text : " locked")
                + (b.transform.localScale.x > 1 ? " (pressed)" : ""))));
        }
        // Only the play scene builds an AI car, so this block runs there alone.
        AICarScript aiCar = Object.FindObjectOfType<AICarScript>();
        if (aiCar != null)
        {
            // When an AI car is found, an active MinimapSR is expected too; without one this line
            // throws.
            Console.WriteLine("minimap camera at " + Object.FindObjectOfType<MinimapSR>().transform.position);
            // Lists the names of the car's public bool fields that are true, for example
            // "reversing, isrightside".
            IEnumerable<string> flags = typeof(AICarScript).GetFields().Where(f => f.FieldType == typeof(bool) && (bool)f.GetValue(aiCar)).Select(f => f.Name);
            Console.WriteLine("AI car at " + aiCar.transform.position + ", waypoint " + aiCar.currentPathObj + ", set: " + string.Join(", ", flags));
        }
    }

    static GameObject Find(string name)
    {
        // Inactive objects are searched too; with duplicate names the first created wins, and a
        // missing name throws InvalidOperationException.
        return Engine.objects.First(o => o.name == name);
    }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        // A null parent leaves the new object at the root.
        child.transform.parent = parent?.transform;
        return child;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // Each component gets its own new object, named as given.
        return Child(name, parent).AddComponent<T>();
    }

    // A panel, button or prompt whose showing the player sees.
    static GameObject Ui(string name, GameObject parent, bool active = false)
    {
        // Unless asked otherwise the element starts hidden, as a closed panel would.
        GameObject ui = Child(name, parent);
        ui.SetActive(active);
        shown.Add(ui);
        return ui;
    }

    static DOTweenAnimation[] Tweens(string name, int count)
    {
        // Tweens("HomeTween", 2) gives HomeTween0 and HomeTween1, each on its own root object.
        return Enumerable.Range(0, count).Select(i => Add<DOTweenAnimation>(name + i)).ToArray();
    }

    static void Build(string scene)
    {
        shown.Clear();
        var sound = Add<SoundController>("SoundController");
        // Every public AudioClip field gets a clip named after the field, so a played sound prints
        // the field's name.
        foreach (FieldInfo clip in typeof(SoundController).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            clip.SetValue(sound, new AudioClip { name = clip.Name });
        }
        sound.audioSources = new[] { Add<AudioSource>("SoundEffects") };
        // Any name other than "Play2" builds the menu.
        if (scene == "Play2")
        {
            BuildPlay();
        }
        else
        {
            BuildMenu();
        }
    }

    static void BuildMenu()
    {
        // Engine.Step sends Awake, Start and Update in creation order, so these ad components
        // receive each before MainMenu does.
        Add<UnityAdsExample>("UnityAds");
        Add<chart_Ads>("ChartAds");
        var menu = Add<MainMenu>("MainMenu");
        var levelSelect = Add<LevelSelect>("LevelSelect");
        var store = Add<Purchaser>("Purchaser");
        GameObject canvas = Child("Canvas", null);
        // Of the top-level panels only Home starts shown.
        GameObject home = menu.MainMenuObj = Ui("Home", canvas, true);
        GameObject garage = menu.SelectionMenuObj = Ui("Garage", canvas);
        menu.ModeMenuObj = Ui("Modes", canvas);
        GameObject levels = menu.LevelPageObj = Ui("Levels", canvas);
        menu.CashStoreObj = Ui("CashStore", canvas);
        GameObject settings = menu.SettingMenuObj = Ui("Settings", canvas);
        menu.InfomenuObj = Ui("Info", canvas);
        menu.ExitMenuObj = Ui("Exit", canvas);
        menu.homemenuObj = Ui("HomeButtons", home);
        menu.colorListObj = Ui("Colors", garage);
        // Each on/off pair of settings buttons starts with exactly one of the two shown.
        menu.MusicON = Ui("MusicOn", settings, true);
        menu.MusicOFF = Ui("MusicOff", settings);
        menu.vehicleON = Ui("VehicleSoundOn", settings, true);
        menu.vehicleOFF = Ui("VehicleSoundOff", settings);
        menu.VibrationON = Ui("VibrationOn", settings, true);
        menu.VibrationOFF = Ui("VibrationOff", settings);
        menu.wheelSteerOFF = Ui("WheelSteerOff", settings, true);
        menu.wheelSteerON = Ui("WheelSteerOn", settings);
        menu.ArrowSteerOFF = Ui("ArrowSteerOff", settings);
        menu.ArrowSteerON = Ui("ArrowSteerOn", settings, true);
        menu.unlockeverythingsonStart = Ui("UnlockEverythingOffer", home);
        menu.unlockallvehicleonStart = Ui("UnlockVehiclesOffer", garage);
        menu.unlockalllevelsonStart = Ui("UnlockLevelsOffer", levels);
        menu.spacialofferBtn = Ui("SpecialOfferButton", home, true);
        menu.spacialofferMenu = Ui("SpecialOffer", canvas);
        menu.spacialofferSuccess = Ui("SpecialOfferBought", canvas);
        menu.successCoinPromptObj = Ui("CoinsBought", canvas);
        menu.successPromptUnlockObj = Ui("VehiclesUnlocked", canvas);
        menu.UnlockAll = Ui("UnlockVehiclesButton", garage, true);
        menu.UnlockAllLevels = Ui("UnlockLevelsButton", levels, true);
        menu.removeadsbuyObj = Ui("RemoveAdsButton", home, true);
        menu.fulladsbuyObj = Ui("FullGameButton", home, true);
        menu.noadsObj = Ui("NoAdsButton", home, true);
        menu.logo1 = Ui("Logo", home, true);
        menu.HomeusernameTxt = Add<Text>("HomeName", home);
        menu.GaragusernameTxt = Add<Text>("GarageName", garage);
        menu.levelnotxt = Add<Text>("LevelLabel", levels);
        menu.profileIMG = Add<Image>("Profile", home);
        menu.profileIMG2 = Add<Image>("Profile2", garage);
        menu.profileSP = new Sprite { name = "Profile" };
        menu.exitBg = Add<Image>("ExitBackground", menu.ExitMenuObj);
        // Five exit sprites, Exit1 to Exit5.
        menu.exitSp = Enumerable.Range(1, 5).Select(i => new Sprite { name = "Exit" + i }).ToArray();
        menu.musicSource = Add<AudioSource>("Music");
        menu.homeAnim = Tweens("HomeTween", 2);
        menu.carSelAnim = Tweens("GarageTween", 2);
        menu.modeSelAnim = Tweens("ModesTween", 2);
        menu.levelAnim = Tweens("LevelsTween", 2);
        menu.cashStoreAnim = Tweens("CashStoreTween", 2);
        menu.settingdAnim = Tweens("SettingsTween", 2);
        menu.exitAnim = Add<DOTweenAnimation>("ExitTween");
        menu.infoMenuAnim = Add<DOTweenAnimation>("InfoTween");
        levelSelect.mainmenuSR = menu;
        levelSelect.LevelAnim = Tweens("LevelTween", 2);
        levelSelect.ArrivalLevel = Ui("ArrivalLevels", levels, true);
        levelSelect.LoadingMenuObj = Ui("Loading", canvas);
        levelSelect.fillImage = Add<Image>("LoadingBar", levelSelect.LoadingMenuObj);
        levelSelect.freegiftObj = Ui("FreeGift", levels);
        // Twenty level buttons, each with a best-time text at the same index.
        levelSelect.ArrivalLevels = new GameObject[20];
        levelSelect.ArrivalbestTime = new Text[20];
        for (int i = 0; i < 20; i++)
        {
            GameObject button = levelSelect.ArrivalLevels[i] = Child("Level" + (i + 1), levelSelect.ArrivalLevel);
            button.AddComponent<UIButtonsPressed>();
            foreach (string part in new[] { "Frame", "Unlocked", "Lock", "Number", "Best", "Shine", "Star1", "Star2", "Star3" })
            {
                // Unlocked and the three stars start hidden, so every level is built looking
                // locked until a script shows them.
                Child(button.name + part, button).SetActive(part != "Unlocked" && !part.StartsWith("Star"));
            }
            // The Best child, index 4, carries the level's best-time text.
            levelSelect.ArrivalbestTime[i] = button.transform.GetChild(4).gameObject.AddComponent<Text>();
        }
        store.mainmenuObj = menu;
        store.levelselectObj = levelSelect;
        store.restoreBtnObj = Ui("RestoreButton", menu.CashStoreObj, true);
        store.toHideMenu = menu.CashStoreObj;
        // The music starts while the scene is built, before any Awake or Start has run.
        menu.musicSource.Play();
    }

    static void BuildPlay()
    {
        Add<LevelManager>("LevelManager");
        var timer = Add<TimerShow>("Timer");
        // The race timer is set to two minutes.
        timer.minutes = 2;
        timer._text = Add<Text>("TimerText");
        timer._text2 = Add<Text>("TimerFraction");
        // A bare object with a Collider and the "playercollider" tag is enough to play the
        // player's car in trigger commands.
        GameObject player = Add<Collider>("PlayerCar").gameObject;
        player.tag = "playercollider";
        var minimap = Add<MinimapSR>("MinimapCamera");
        // The minimap camera starts 100 units above the origin.
        minimap.transform.position = new Vector3(0, 100, 0);
        minimap.playerCar = player.transform;
        minimap.minimapUIObj = Child("MinimapUI", null).transform;
        GameObject paths = Add<PathScripts>("Paths").gameObject;
        var aiCar = Add<AICarScript>("AICar");
        aiCar.tag = "AI";
        aiCar.gameObject.AddComponent<Collider>();
        // This start point lies on the path's first edge, between waypoints 0 and 1.
        aiCar.transform.position = new Vector3(0, 0, 30);
        aiCar.path = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // A square of side 100, turning 90 degrees at each corner.
            aiCar.path[i] = Child("Waypoint" + i, paths).transform;
            // Integer division gives the corners (0,0,0), (0,0,100), (100,0,100) and (100,0,0),
            // with headings 0, 90, 180 and 270.
            aiCar.path[i].position = new Vector3(i / 2 * 100, 0, (i + 1) % 4 / 2 * 100);
            aiCar.path[i].eulerAngles = new Vector3(0, i * 90, 0);
        }
        // A child of the AI car, tagged "top", with a Respawn component and its own Collider.
        GameObject top = Add<Respawn>("Top", aiCar.gameObject).gameObject;
        top.tag = "top";
        top.AddComponent<Collider>();
        // Eight sensor children, each with a SensorSR, the "sensor" tag and a Collider, so each
        // can be named in enter and exit commands.
        foreach (string name in new[] { "BRSensor", "FSRSensor", "FSLSensor", "FARSensor", "FALSensor", "RSSensor", "LSLSensor", "FMLSensor" })
        {
            GameObject sensor = Add<SensorSR>(name, aiCar.gameObject).gameObject;
            sensor.tag = "sensor";
            sensor.AddComponent<Collider>();
        }
        // Placed 20 units ahead of the AI car on the same edge; its Collider is what a command
        // such as "enter FMLSensor Obstacle" passes.
        Add<Collider>("Obstacle").transform.position = new Vector3(0, 0, 50);
    }
}
