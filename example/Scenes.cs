/*
 * Builds each scene's objects in code and registers the builders with Host, so a scene's index is
 * its place in Register: Intro 0, MainMenu 1, LevelSelection 2, Level1 to Level45 at 3 to 47,
 * CongratScene 48, and so on up to Credit at 56. When Host loads a scene, it runs that scene's
 * builder. The builder makes GameObjects through the helpers at the bottom and hands them to the
 * scene script's fields. Shown gives an object a position and a renderer, Button adds a box
 * collider the mouse can hit, and Label adds text. Sound and Clip add audio sources and
 * half-second turning clips.
 */
using UnityEngine;

// The game's scenes, built in code as Unity would load them, in build order, with blank placeholder
// textures and clips.
public static class Scenes
{
    public static void Register()
    {
        Host.AddScene("Intro", () => Shown("Logo", 10, 3, "logo").AddComponent<IntroScript>());
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("LevelSelection", LevelSelection);
        // All 45 level scenes run the same builder, so Level1 and Level45 differ only in their
        // name and build index.
        for (int n = 1; n <= 45; n++) Host.AddScene("Level" + n, Level);
        Host.AddScene("CongratScene", () => { Label("Congrat", "Congratulations!", 10, 3); Button<BackToMainMenuScript>("Back", 2, -4); });
        Host.AddScene("HowToPlay", () => { Shown("Guide", 10, 3, "howToPlay"); Button<BackToMainMenuScript>("Back", 2, -4); });
        Host.AddScene("TimeTrialLevelSelection", TrialSelection);
        Host.AddScene("TimeTrial_Easy", () => Trial(90));
        Host.AddScene("TimeTrial_Normal", () => Trial(60));
        Host.AddScene("TimeTrial_Hard", () => Trial(30));
        Host.AddScene("Result", Result);
        Host.AddScene("Extra", Extra);
        Host.AddScene("Credit", Credit);
    }

    static void MainMenu()
    {
        GameObject music = new GameObject("Music");
        Sound(music, "music");
        music.AddComponent<Music>();
        GameObject gear = Button("MenuGear", 10, 3);
        Sound(gear, "rotate");
        Sound(gear, "rotateDone");
        // One full-circle clip whose end sends ReachEnd to every script on the gear,
        // MainMenuScript among them.
        Clip(gear, "MenuGearTurn", 360, null, "ReachEnd");
        // The label is built here and only its GameObject is handed to MainMenuScript.
        gear.AddComponent<MainMenuScript>().pressAnyKeyLabel = Label("PressAnyKey", "Press any key", 10, 1).gameObject;
        Button<StoryModeButtonScript>("StoryMode", 4, -2);
        Button<TimeTrialScript>("TimeTrial", 8, -2);
        Button<HowToPlayScript>("HowToPlay", 12, -2);
        Button<ExitButtonScript>("Exit", 16, -2);
    }

    static void LevelSelection()
    {
        LevelScroll scroll = new GameObject("LevelScroll").AddComponent<LevelScroll>();
        // The lock is placed at (0, 20), but its renderer is switched off at once, so Screen
        // leaves it out until a script enables it again.
        scroll.lockObject = Shown("Lock", 0, 20, "lock");
        scroll.lockObject.renderer.enabled = false;
        for (int pack = 1; pack <= 5; pack++)
        {
            GameObject levelPack = new GameObject("LevelPack_" + pack);
            levelPack.transform.parent = scroll.transform;
            // Each pack holds nine levels, 9*pack-8 to 9*pack: pack 2 gets Level10 to Level18.
            for (int n = 9 * pack - 8; n <= 9 * pack; n++)
            {
                // A three-by-three grid per pack, packs 20 apart in x: Level14 has index 13,
                // column 13%3=1 and row 13%9/3=1, so x = 20+3 = 23 and y = 3.
                float x = (pack - 1) * 20 + (n - 1) % 3 * 3, y = (n - 1) % 9 / 3 * 3;
                GameObject level = Button<LevelSelectionScript>("Level" + n, x, y).gameObject;
                level.transform.parent = levelPack.transform;
                level.renderer.material.mainTexture = new Texture { name = "level" };
                // The number label sits on its button and is parented to it, so destroying the
                // button destroys the label too. Labels have no collider, so the mouse lands on
                // the button.
                Label("LevelNameLabel", n.ToString(), x, y).transform.parent = level.transform;
            }
            if (pack < 5)
            {
                // Two clips per neighbouring pair, one each way, eight in all. They turn nothing
                // and only fire FreezStart at the start and FreezEnd at the end. LevelScroll(1-2)
                // is added first, so Play with no name starts it.
                Clip(scroll.gameObject, "LevelScroll(" + pack + "-" + (pack + 1) + ")", 0, "FreezStart", "FreezEnd");
                Clip(scroll.gameObject, "LevelScroll(" + (pack + 1) + "-" + pack + ")", 0, "FreezStart", "FreezEnd");
            }
        }
        Button<LeftArrowScript>("LeftArrow", -3, -4).LevelScroll = scroll;
        Button<RightArrowScript>("RightArrow", 10, -4).LevelScroll = scroll;
        Button<BackToMainMenuScript>("Back", 2, -4);
    }

    // Every level shares one layout: Gear1 turns Gear2 with it.
    static void Level()
    {
        GameObject manager = new GameObject("SceneManager");
        Sound(manager, "solved");
        LevelScript level = manager.AddComponent<LevelScript>();
        level.gridSize = 12;
        level.backButton = Button("Back", 2, -4);
        level.restartButton = Button("Restart", 6, -4);
        level.NextLevelButton = Button("Next", 14, -4);
        level.scoreLabel = Label("MoveLabel", "Move:0", 4, 8);
        level.bestScoreLabel = Label("BestLabel", "Best:0", 10, 8);
        level.hintLabel = Label("HintLabel", "Noob Mode : Off", 16, 8);
        // Label gives no collider, so this one is added for the mouse to reach the hint label.
        level.hintLabel.gameObject.AddComponent<Collider>();
        level.gearsArray = new[] { Gear<GearsBehaviour>("Gear1"), Gear<GearsBehaviour>("Gear2"), Gear<GearsBehaviour>("Gear3") };
        // Only Gear3 gets a start rotation; the other two keep the field's default.
        level.gearsArray[2].gearStartRotation = 90;
        foreach (GearsBehaviour gear in level.gearsArray)
        {
            gear.sceneManager = level;
            // Every gear gets an empty array first so none is left null, and then Gear1's is
            // replaced below.
            gear.otherGearsArray = new GearsBehaviour[0];
        }
        level.gearsArray[0].otherGearsArray = new[] { level.gearsArray[1] };
    }

    static void TrialSelection()
    {
        TrialLevelSelectionScript selection = new GameObject("TrialSelection").AddComponent<TrialLevelSelectionScript>();
        // Each call returns the button's transform and fills the matching score label through out.
        selection.easyTrial = TrialButton("Easy", 4, out selection.easyScore);
        selection.normalTrial = TrialButton("Normal", 10, out selection.normalScore);
        selection.hardTrial = TrialButton("Hard", 16, out selection.hardScore);
        Button<BackToMainMenuScript>("Back", 2, -4);
    }

    // Locked, a trial shows only its *_Unlock overlay.
    static Transform TrialButton(string trial, float x, out TextMesh score)
    {
        GameObject button = Button("Trial" + trial, x, 3);
        // The button's own renderer is off, so the trial shows as the lock overlay, a child at the
        // same place.
        button.renderer.enabled = false;
        Shown("Trial" + trial + "_Unlock", x, 3, "lock").transform.parent = button.transform;
        // Names come from the first letter: E_ScoreLabel, N_ScoreLabel, H_ScoreLabel. Each starts
        // empty and hidden under its button.
        score = Label(trial.Substring(0, 1) + "_ScoreLabel", "", x, 1);
        score.renderer.enabled = false;
        score.transform.parent = button.transform;
        return button.transform;
    }

    // Each trial has the same gears and formulas (start turns of each gear), and its own time.
    static void Trial(float levelTime)
    {
        TimeTrialLevelScript trial = new GameObject("SceneManager").AddComponent<TimeTrialLevelScript>();
        trial.gridSize = 12;
        trial.levelTime = levelTime;
        // Back goes through BackToTriallevelSelectionScript here, and the field takes its
        // GameObject, not the script.
        trial.backButton = Button<BackToTriallevelSelectionScript>("Back", 2, -4).gameObject;
        trial.restartButton = Button("Restart", 6, -4);
        trial.nextLevelButton = Button("Next", 14, -4);
        trial.TimerLabel = Label("TimerLabel", "", 4, 8);
        trial.SolvedNum = Label("SolvedLabel", "Solved : 0", 10, 8);
        trial.HintLabel = Label("HintLabel", "Noob Mode : Off", 16, 8);
        trial.HintLabel.gameObject.AddComponent<Collider>();
        trial.gearsArray = new[] { Gear<GearsTrial>("Gear1"), Gear<GearsTrial>("Gear2"), Gear<GearsTrial>("Gear3") };
        // Each gear holds three start turns, all multiples of 90, the step the quarter-turn clips
        // give.
        trial.gearsArray[0].formulaAray = new[] { 0, 90, 270 };
        trial.gearsArray[1].formulaAray = new[] { 90, 0, 180 };
        trial.gearsArray[2].formulaAray = new[] { 0, 270, 90 };
        foreach (GearsTrial gear in trial.gearsArray)
        {
            gear.sceneManager = trial;
            gear.otherGearsArray = new GearsTrial[0];
        }
        trial.gearsArray[0].otherGearsArray = new[] { trial.gearsArray[1] };
    }

    static void Result()
    {
        ResultScene result = new GameObject("Result").AddComponent<ResultScene>();
        result.scoreLabel = Label("ScoreLabel", "", 10, 6);
        result.bestScoreLabel = Label("BestScoreLabel", "", 10, 4);
        result.restartButton = Button("Restart", 6, -4);
        result.menuButton = Button("Menu", 14, -4);
    }

    static void Extra()
    {
        // Gear places every gear at the origin, so ResetGear is moved afterwards.
        Gear<ExtraGearScript>("ResetGear").transform.position = new Vector3(10, 3, 0);
        Button<ExtraLinkScript>("Link", 14, -4).url = "https://example.com/gears";
        Button<ExtraBackScript>("Back", 2, -4);
    }

    static void Credit()
    {
        CREDITScript credits = Shown("Credits", 10, 3, "credit1").AddComponent<CREDITScript>();
        // Four textures, credit1 to credit4. The first matches the texture the Credits object
        // starts with.
        credits.creditTex = new Texture[4];
        for (int i = 0; i < 4; i++) credits.creditTex[i] = new Texture { name = "credit" + (i + 1) };
        Button<CreditScript>("Back", 2, -4);
    }

    // A gear: two sounds (turning, done), the quarter turns c0..c3 that end in ChangeState, FullRotate.
    static T Gear<T>(string name) where T : MonoBehaviour, new()
    {
        // Built as a Button at the origin, so every gear has a one-unit box collider. It gets the
        // gear texture after Shown gave it none.
        GameObject gear = Button(name, 0, 0);
        gear.renderer.material.mainTexture = new Texture { name = "gear" };
        Sound(gear, "rotate");
        Sound(gear, "rotateDone");
        // Clips land in order c0 to c3, then FullRotate, all on one Animation, so c0 is what Play
        // with no name starts. FullRotate turns a whole circle and fires no event.
        for (int state = 0; state < 4; state++) Clip(gear, "c" + state, 90, null, "ChangeState");
        Clip(gear, "FullRotate", 360, null, null);
        return gear.AddComponent<T>();
    }

    static GameObject Shown(string name, float x, float y, string texture)
    {
        GameObject shown = new GameObject(name);
        shown.transform.position = new Vector3(x, y, 0);
        // A null texture leaves mainTexture null, so Screen prints no bracket for plain buttons
        // and labels.
        shown.AddComponent<Renderer>().material.mainTexture = texture == null ? null : new Texture { name = texture };
        return shown;
    }

    static GameObject Button(string name, float x, float y)
    {
        GameObject button = Shown(name, x, y, null);
        // ObjectUnderMouse tests only colliders, so without this an object never gets hover or
        // click messages.
        button.AddComponent<Collider>();
        return button;
    }

    static T Button<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        return Button(name, x, y).AddComponent<T>();
    }

    static TextMesh Label(string name, string text, float x, float y)
    {
        TextMesh label = Shown(name, x, y, null).AddComponent<TextMesh>();
        label.text = text;
        return label;
    }

    static void Sound(GameObject owner, string clip)
    {
        // Each call adds another AudioSource, but audio and GetComponent return only the first. On
        // a gear that is rotate, and the later sources are reached through GetComponents.
        owner.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
    }

    // A half-second clip that turns its object about y by the end, with events at its start and end.
    static void Clip(GameObject owner, string name, float turn, string atStart, string atEnd)
    {
        // An existing Animation is reused so all of an object's clips sit on one component, the
        // one the animation property returns.
        Animation animation = owner.GetComponent<Animation>() ?? owner.AddComponent<Animation>();
        // At Game's 0.1-second step a clip ends on its fifth frame. There Advance applies the
        // whole turn at once and then sends the end event placed at length, both on that same
        // frame.
        AnimationClip clip = new AnimationClip { length = 0.5f, rotation = new Vector3(0, turn, 0) };
        if (atStart != null) clip.AddEvent(new AnimationEvent { functionName = atStart, time = 0 });
        if (atEnd != null) clip.AddEvent(new AnimationEvent { functionName = atEnd, time = clip.length });
        animation.AddClip(clip, name);
    }
}
