/*
 * Builds the game's objects in code, then plays it one command at a time. The constructor ends any
 * game still running and resets Engine with the prefs file. It then routes requests for
 * GameServer.ADDRESS to one shared GameServer, builds the scene, and calls Engine.Load followed by
 * a focus broadcast. Run hands each command to Tap, Select, TypeText, a key press, a wait or a
 * pause cycle, each of which steps Engine frames; it then ends the game if a quit was requested
 * and returns Describe's text. Describe reads Main's header texts, the pet, the HUD button, form
 * and hint lists that BuildScene fills, and the lines gathered in Engine.Output. End can be called
 * any number of times, but only its first call broadcasts OnApplicationQuit and saves the prefs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game's scripts: builds the scene they expect in code, with blank
/// placeholder art, starts it as Unity would, turns typed commands into taps and keys, runs the
/// frames and says what the screen shows.
/// </summary>
public class Game
{
    /// <summary>
    /// Length of every stepped frame. Wait turns seconds into a frame count with it, e.g. 2 seconds
    /// gives 60 frames.
    /// </summary>
    public const float FRAME = 1f / 30f;

    /// <summary>
    /// One GameServer for the whole process. Every Game registers this same instance's Answer for
    /// GameServer.ADDRESS, so successive games in one run talk to the same server object.
    /// </summary>
    private static readonly GameServer server = new GameServer();
    /// <summary>
    /// The game built last. The next constructor calls End on it before resetting Engine.
    /// </summary>
    private static Game running;

    /// <summary>
    /// Placeholder textures cached by name, so one name always yields the same Texture2D. For
    /// example, "button_coins_disable" is given to both the avatar form and the store, and both
    /// hold one object.
    /// </summary>
    private readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
    /// <summary>
    /// Every object made by Form, plus the purchases' loading sign. Describe lists the active ones
    /// in this order, and Main.forms is a copy of the first part of this list.
    /// </summary>
    private readonly List<GameObject> screenForms = new List<GameObject>();
    /// <summary>
    /// Header and bottom-bar buttons, in the order Describe prints the visible ones.
    /// </summary>
    private readonly List<GameObject> hudButtons = new List<GameObject>();
    /// <summary>
    /// The tutorial hands and the fading reward hint that Describe reports.
    /// </summary>
    private readonly List<GameObject> hints = new List<GameObject>();
    /// <summary>
    /// Counts the Tappables made so far, giving each one its own x position.
    /// </summary>
    private int tappables;
    /// <summary>
    /// Set by End's first call. Program stops reading input once it is true.
    /// </summary>
    private bool ended;

    /// <summary>A new game on the prefs in that file (null: prefs in memory only).</summary>
    public Game(string prefsFile)
    {
        // The previous game's OnApplicationQuit and prefs save happen before Engine is reset for
        // this one.
        running?.End();
        running = this;
        // Dates in the prefs are written and read the same on every machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset(prefsFile);
        // Registered before BuildScene and Load, so a web request made while the scripts start up
        // already gets GameServer's answers.
        WWW.Serve(GameServer.ADDRESS, server.Answer);

        BuildScene();

        // Load comes only after BuildScene has assigned every reference the components read. The
        // focus broadcast that follows matches an app gaining focus at launch.
        Engine.Load();
        Engine.Broadcast("OnApplicationFocus", true);
    }

    public Main Main { get; private set; }

    public bool Ended => ended;

    /// <summary>One command; returns what the screen shows after it.</summary>
    public string Run(string line)
    {
        // Only the first space splits, so "type Input_X hello world" gives the command "type" and
        // the arg "Input_X hello world". TypeText then splits that arg again.
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1].Trim() : "";
        string note = null;
        switch (words[0])
        {
            case "tap":
                note = Tap(arg, 1);
                break;
            case "tap2":
                note = Tap(arg, 2);
                break;
            case "select":
                note = Select(arg);
                break;
            case "type":
                note = TypeText(arg);
                break;
            case "back":
                Engine.PressKey(KeyCode.Escape);
                Settle();
                break;
            // The guard means "wait" with no number or with text such as "wait soon" falls through
            // to the usage note. Parsing is invariant, so "0.5" is read as half a second on any
            // machine.
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                Wait(seconds);
                break;
            // Sends focus loss, pause, resume and focus regain back to back with no frame between
            // them, then settles, as when the app is briefly sent to the background.
            case "pause":
                Engine.Broadcast("OnApplicationFocus", false);
                Engine.Broadcast("OnApplicationPause", true);
                Engine.Broadcast("OnApplicationPause", false);
                Engine.Broadcast("OnApplicationFocus", true);
                Settle();
                break;
            default:
                note = "commands: tap NAME, tap2 NAME, select NAME, type NAME TEXT, back, wait SECONDS, pause";
                break;
        }
        // Checked after every command, the usage note included. A quit requested during the
        // command's frames therefore ends the game before Describe runs, and Describe then appends
        // "the game has quit".
        if (Engine.QuitRequested)
        {
            End();
        }
        return Describe(note);
    }

    /// <summary>The application quits: OnApplicationQuit, then the prefs are written, as in Unity.</summary>
    public void End()
    {
        // Program calls End after its loop even when Run has already ended the game. This guard
        // keeps the quit broadcast and the save to one time each.
        if (ended)
        {
            return;
        }
        ended = true;
        // Quit handlers run before Save, so prefs they set are included in what is written.
        Engine.Broadcast("OnApplicationQuit");
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Builds the screen text in a fixed order: note, header, pet, HUD buttons, active forms,
    /// visible hints, gathered output, and the quit line. Program calls it once with no note at
    /// start-up, and Run calls it after each command.
    /// </summary>
    public string Describe(string note = null)
    {
        var s = new StringBuilder();
        if (note != null)
        {
            s.AppendLine(note);
        }
        // Find uses First, so the header line throws if the power-up timer text or the level GUI
        // is missing. Header y starts at ResizeHeaderComponents.GUI_Y, as set in BuildScene, and
        // shows any later move of the level GUI.
        s.AppendLine(string.Format(CultureInfo.InvariantCulture, "level {0} | xp {1} | coins {2} | diamonds {3} | x2 timer {4} | header y {5:0.000}",
            Main.texLevel.text, Main.textXP.text, Main.textCoins.text, Main.textDiamonds.text,
            Find("Text_Power_Up_Timer").GetComponent<TextMesh>().text, Find(MainPrefs.LEVEL_GUI).transform.position.y));
        // The first active pet in SELECT_ index order, or null when none is shown.
        var pet = Main.gameObjCharacters.FirstOrDefault(c => c.activeSelf);
        // The last selected pet's name without its "Character_" prefix, e.g. "Character_X" gives
        // "X". LastSelectedAvatar must lie within the 21 slots of gameObjCharacters.
        var selected = Main.gameObjCharacters[Main.selectAvatar.LastSelectedAvatar].name.Substring("Character_".Length);
        // An active egg takes precedence: it is reported with the pet it will hatch into.
        // Otherwise the first active pet is shown with its x scale, or "none".
        s.AppendLine("pet: " + (Main.egg.activeSelf ? "egg (" + selected + ")" : pet == null ? "none"
            : string.Format(CultureInfo.InvariantCulture, "{0} (size {1:0.000})", pet.name.Substring("Character_".Length), pet.transform.localScale.x)));
        // activeInHierarchy, so a button hidden by itself or by a parent is left out.
        s.AppendLine("buttons: " + string.Join(" ", hudButtons.Where(b => b.activeInHierarchy).Select(b => b.name)));
        foreach (var form in screenForms.Where(f => f.activeInHierarchy))
        {
            s.AppendLine("form " + form.name + ": " + string.Join(", ", Contents(form.transform)));
        }
        foreach (var hint in hints.Where(h => h.activeInHierarchy))
        {
            // Only main.hint carries HintFadeOut. The tutorial hands have none, so they count as
            // fully opaque and print by name alone.
            var fade = hint.GetComponent<HintFadeOut>();
            // The fade's alpha is not clamped; above 1 it shows as opaque.
            var alpha = fade == null ? 1f : Math.Min(fade.objRenderer[0].material.color.a, 1f);
            // An active hint whose alpha has faded to 0 or below is left out, so it disappears
            // from the output before it is deactivated.
            if (alpha > 0f)
            {
                s.AppendLine("hint " + hint.name + (fade == null ? "" : string.Format(CultureInfo.InvariantCulture, " \"{0}\" [{1}] (alpha {2:0.0})",
                    fade.textHint.text, fade.rendererIcon.material.mainTexture.name, alpha)));
            }
        }
        // Lines gathered since the last Describe are printed, then cleared, so each appears only
        // once.
        foreach (var line in Engine.Output)
        {
            s.AppendLine(line);
        }
        Engine.Output.Clear();
        if (ended)
        {
            s.AppendLine("the game has quit");
        }
        return s.ToString();
    }

    /// <summary>What an object and its active children show: texts, textures and buttons.</summary>
    private IEnumerable<string> Contents(Transform t)
    {
        // This check runs again at every level of the recursion, so an inactive child and its
        // whole subtree are skipped.
        if (!t.gameObject.activeInHierarchy)
        {
            yield break;
        }
        var go = t.gameObject;
        // Placeholder textures carry names, so the name shows which texture a script assigned,
        // e.g. "[button_free]".
        var texture = go.GetComponent<Renderer>()?.material.mainTexture;
        // The first text found among TextMesh, TextMeshPro and InputField is used. A button with a
        // TextMesh added, such as the avatar price button, shows both its texture and its text.
        var text = go.GetComponent<TextMesh>()?.text ?? go.GetComponent<TextMeshPro>()?.text ?? go.GetComponent<InputField>()?.text;
        // An object with no texture, no text and no collider is not listed, but the loop below
        // still visits its children. Row panels are omitted this way while their buttons still
        // appear.
        if (texture != null || text != null || go.GetComponent<Collider>() != null)
        {
            // Newlines are escaped, so "A\nB" prints as A\nB and each form stays on one output
            // line.
            yield return go.name + (texture == null ? "" : " [" + texture.name + "]") + (text == null ? "" : " \"" + text.Replace("\n", "\\n") + "\"");
        }
        foreach (var child in t.children)
        {
            foreach (var item in Contents(child))
            {
                yield return item;
            }
        }
    }

    private string Tap(string name, int fingers)
    {
        // An unknown name gives a note instead of an exception, and no frame is run.
        var target = GameObject.Find(name);
        if (target == null)
        {
            return name + " is not on screen";
        }
        var collider = target.GetComponent<Collider>();
        if (collider == null)
        {
            return name + " can't be tapped";
        }
        // Every Tappable sits at its own x, so tapping at the collider's position reaches this
        // object and no other. The fingers value is 2 for tap2.
        Engine.Tap(collider.transform.position, fingers);
        // One frame delivers the tap. Then up to 300 more frames (10 seconds at 30 fps) run while
        // the button's click effect is still playing, so its action has fired before Settle.
        Engine.Frame(FRAME);
        var button = target.GetComponent<ClickEffectButtonAction>();
        for (int i = 0; i < 300 && button != null && button.isClicked; i++)
        {
            Engine.Frame(FRAME);
        }
        Settle();
        return null;
    }

    private string Select(string name)
    {
        // Calls OnSelected directly with no tap, on an object found by name that carries
        // ScrollerItemSelected.
        var item = GameObject.Find(name)?.GetComponent<ScrollerItemSelected>();
        if (item == null)
        {
            return name + " is not on screen";
        }
        item.OnSelected();
        Settle();
        return null;
    }

    private string TypeText(string arg)
    {
        // "Input_X a b" gives the field "Input_X" and the text "a b". With no text after the name,
        // the field is set to "".
        var words = arg.Split(' ', 2);
        var field = GameObject.Find(words[0])?.GetComponent<InputField>();
        if (field == null)
        {
            return words[0] + " is not on screen";
        }
        // The text is assigned directly. Settle then lets the scripts run a frame before the
        // screen is described.
        field.text = words.Length > 1 ? words[1] : "";
        Settle();
        return null;
    }

    private void Wait(float seconds)
    {
        // Rounds the time to whole frames: 1 second gives 30 frames, while 0.01 seconds rounds to
        // 0 frames and runs none, as does a negative time. The loop stops early once a quit is
        // requested.
        for (int i = (int)Math.Round(seconds / FRAME); i > 0 && !Engine.QuitRequested; i--)
        {
            Engine.Frame(FRAME);
        }
    }

    /// <summary>A frame, then more while coroutines still wait (a web answer, the exit's second).</summary>
    private void Settle()
    {
        Engine.Frame(FRAME);
        // The 300-frame cap returns control even if a coroutine never finishes. The quit check
        // stops stepping once the game asks to exit.
        for (int i = 0; i < 300 && Engine.HasRoutines && !Engine.QuitRequested; i++)
        {
            Engine.Frame(FRAME);
        }
    }

    /*****************************/
    /*          Scene            */
    /*****************************/

    private static GameObject Find(string name)
    {
        // The first object in Engine.objects with that name. First throws when there is none, so
        // this is used only for names that BuildScene creates.
        return Engine.objects.First(go => go.name == name);
    }

    private Texture2D Texture(string name)
    {
        if (!textures.TryGetValue(name, out var texture))
        {
            // A 1x1 texture whose name is the only thing Describe can show about it.
            textures[name] = texture = new Texture2D(1, 1) { name = name };
        }
        return texture;
    }

    /// <summary>
    /// A null parent makes a root object. Passing false is how forms, prefabs and hidden parts
    /// start out hidden.
    /// </summary>
    private static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>Every tappable object has its own place on the screen.</summary>
    private GameObject Tappable(string name, Transform parent)
    {
        var go = Obj(name, parent);
        // The counter is raised before use, so tappables sit at x 3, 6, 9 and so on, with y and z
        // at 0 and no two sharing a point.
        go.transform.position = new Vector3(3 * ++tappables, 0, 0);
        go.AddComponent<Collider>();
        return go;
    }

    /// <summary>
    /// A tappable with a Renderer for textures and a ClickEffectButtonAction, whose isClicked flag
    /// Tap waits on.
    /// </summary>
    private GameObject Button(string name, Transform parent)
    {
        var go = Tappable(name, parent);
        go.AddComponent<Renderer>();
        go.AddComponent<ClickEffectButtonAction>();
        return go;
    }

    private static TextMesh TextMesh(string name, Transform parent, string text = "")
    {
        var mesh = Obj(name, parent).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    private static TextMeshPro Tmp(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<TextMeshPro>();
    }

    /// <summary>
    /// An empty AnimationClip registered under the name the scripts play.
    /// </summary>
    private static void Clip(Animation animation, string name)
    {
        animation.AddClip(new AnimationClip(), name);
    }

    private static AudioClip[] Clips(params string[] names)
    {
        // Named clips with no sound data, in the order given.
        return names.Select(n => new AudioClip { name = n }).ToArray();
    }

    /// <summary>
    /// A form starts hidden at the root with its AnimationForm clip, and holds its buttons as
    /// children. Adding it to screenForms is what lets Describe list it once shown.
    /// </summary>
    private GameObject Form(string name, params string[] buttons)
    {
        var form = Obj(name, null, false);
        Clip(form.AddComponent<Animation>(), "AnimationForm");
        foreach (var button in buttons)
        {
            Button(button, form.transform);
        }
        screenForms.Add(form);
        return form;
    }

    private void BuildScene()
    {
        // The camera holds Main and every form and feature component, so one object carries the
        // game's script state.
        var camera = Obj(MainPrefs.MAIN_CAMERA, null);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<Player>();
        camera.AddComponent<SelectAvatar>();
        // Also kept in the Main property, which Describe reads.
        var main = Main = camera.AddComponent<Main>();
        var statistics = camera.AddComponent<ComponentsFormStatistics>();
        var bonus = camera.AddComponent<ComponentsFormBonus>();
        var store = camera.AddComponent<ComponentsFormStore>();
        var powerUps = camera.AddComponent<ComponentsPowerUp>();
        var level = camera.AddComponent<ComponentsFormLevel>();
        var capacity = camera.AddComponent<ComponentsFormCapacity>();
        var avatar = camera.AddComponent<ComponentsFormAvatar>();
        camera.AddComponent<ComponentsFormStory>();
        var hintHands = camera.AddComponent<HintHands>();
        camera.AddComponent<FBFriends>();
        camera.AddComponent<SaveGameProgress>();
        var header = camera.AddComponent<ResizeHeaderComponents>();
        camera.AddComponent<NeverSleep>();

        Obj(MainPrefs.DIRECTIONAL_LIGHT, null).AddComponent<Light>();
        var sounds = Obj(MainPrefs.SOUNDS, null);
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<Sounds>().sounds = Clips("avatar_click", "menu_click", "buy_item", "x2_click_use");
        var soundsAsync = Obj(MainPrefs.SOUNDS_ASYNC, null);
        soundsAsync.AddComponent<AudioSource>();
        soundsAsync.AddComponent<SoundsAsync>().sounds = Clips("level_up", "coin_pick_up", "diamond_pick_up");
        var ads = Obj(MainPrefs.ADS, null);
        ads.AddComponent<AdMobInterstitialAd>();
        ads.AddComponent<VideoAdShow>();
        ads.AddComponent<ShowAds>();
        ads.AddComponent<iOSLocalNotification>();
        Obj(MainPrefs.LEADERBOARD, null).AddComponent<GameAchievements>();

        // Header: level, coins, diamonds and the bonus icon, at the heights without a banner.
        var levelGUI = Button(MainPrefs.LEVEL_GUI, null);
        // Keeps the x given by Tappable but moves y to GUI_Y, the start value that Describe
        // reports as header y.
        levelGUI.transform.position = new Vector3(levelGUI.transform.position.x, ResizeHeaderComponents.GUI_Y, 0);
        Obj(MainPrefs.LEVEL_RED_PANEL_GUI, null).transform.position = new Vector3(0, ResizeHeaderComponents.RED_PANEL_Y, 0);
        main.texLevel = TextMesh(MainPrefs.LEVEL_GUI_TEXT, null);
        main.texLevel.transform.position = new Vector3(0, ResizeHeaderComponents.TEXT_LEVEL_Y, 0);
        main.textXP = Tmp(MainPrefs.LEVEL_GUI_TEXT_XP, null);
        main.textXP.transform.position = new Vector3(0, ResizeHeaderComponents.TEXT_Y, 0);
        header.coinsGUI = Button(MainPrefs.MONEY_GUI, null).transform;
        main.textCoins = Tmp(MainPrefs.MONEY_GUI_TEXT, null);
        header.coinsGUIText = main.textCoins.transform;
        header.coinsGUIPlus = Obj(MainPrefs.MONEY_GUI_PLUS, null).transform;
        header.diamondsGUI = Button(MainPrefs.DIAMONDS_GUI, null).transform;
        main.textDiamonds = Tmp(MainPrefs.DIAMONDS_GUI_TEXT, null);
        header.diamondsGUIText = main.textDiamonds.transform;
        header.diamondsGUIPlus = Obj(MainPrefs.DIAMONDS_GUI_PLUS, null).transform;
        header.bonusIcon = Button(MainPrefs.BUTTON_BONUS, null).transform;
        // The header buttons go first in hudButtons, then the bottom-bar buttons added below,
        // which fixes Describe's order.
        hudButtons.AddRange(new[] { levelGUI, header.coinsGUI.gameObject, header.diamondsGUI.gameObject, header.bonusIcon.gameObject });

        foreach (var name in new[] { MainPrefs.BUTTON_RATE_STAR, MainPrefs.BUTTON_CAPACITY, MainPrefs.BUTTON_POWER_UPS, MainPrefs.BUTTON_FRIENDS,
            MainPrefs.BUTTON_STATISTICS, MainPrefs.BUTTON_STORE, MainPrefs.BUTTON_AVATARS, MainPrefs.BUTTON_STORY })
        {
            hudButtons.Add(Button(name, null));
        }
        // Looked up after creation so the PowerUpTimer and its panel and "00:00:00" text can be
        // attached to the button already made.
        var powerUpsButton = Find(MainPrefs.BUTTON_POWER_UPS);
        powerUpsButton.AddComponent<PowerUpTimer>();
        Obj(MainPrefs.BUTTON_POWER_UPS_PANEL, powerUpsButton.transform);
        TextMesh(MainPrefs.BUTTON_POWER_UPS_TEXT, powerUpsButton.transform, "00:00:00");

        // Scenery that plays its own animation when tapped, and the tap colliders.
        foreach (var prop in new[] { new[] { MainPrefs.HOUSE_OBJECT, MainPrefs.HOUSE_ANIMATION }, new[] { MainPrefs.TREE_OBJECT, MainPrefs.TREE_ANIMATION },
            new[] { MainPrefs.BARREL_BIG_OBJECT, MainPrefs.BARREL_BIG_ANIMATION }, new[] { MainPrefs.BARREL_SMALL_OBJECT, MainPrefs.BARREL_SMALL_ANIMATION },
            new[] { MainPrefs.BENCH_OBJECT, MainPrefs.BENCH_ANIMATION } })
        {
            // prop[0] names the scenery object and prop[1] the clip it plays.
            Clip(Obj(prop[0], null).AddComponent<Animation>(), prop[1]);
        }
        foreach (var name in new[] { MainPrefs.AVATAR_COLLIDER, MainPrefs.HOUSE_COLLIDER, MainPrefs.TREE_COLLIDER,
            MainPrefs.BARREL_BIG_COLLIDER, MainPrefs.BARREL_SMALL_COLLIDER, MainPrefs.BENCH_COLLIDER })
        {
            // Each collider is its own tappable at its own x, separate from the scenery it stands
            // for.
            Tappable(name, null);
        }

        // The egg, its hatch effect and the pets, in gameObjCharacters by the SELECT_ indices.
        main.egg = Obj(MainPrefs.EGG, null);
        main.eggClickAnimation = main.egg.AddComponent<Animator>();
        // The hatch effect starts hidden.
        main.eggDestroy = Obj("Egg_Destroy", null, false);
        main.eggDestroy.AddComponent<Egg>();
        Clip(main.eggDestroy.AddComponent<Animation>(), "AnimationEggDestroy");
        // Each pet's name, in the order of Main.CurrentAvatar's shop items, with its SELECT_ index.
        var pets = new[]
        {
            (ScrollerItemSelected.CHICKEN, ScrollerItemSelected.SELECT_CHICKEN), (ScrollerItemSelected.BEAR_NINJA, ScrollerItemSelected.SELECT_BEAR_NINJA),
            (ScrollerItemSelected.BEAR_ZOMBIE, ScrollerItemSelected.SELECT_BEAR_ZOMBIE), (ScrollerItemSelected.PENGUIN_BOY, ScrollerItemSelected.SELECT_PENGUIN_BOY),
            (ScrollerItemSelected.OWL, ScrollerItemSelected.SELECT_OWL), (ScrollerItemSelected.PENGUIN_UGLY, ScrollerItemSelected.SELECT_PENGUIN_UGLY),
            (ScrollerItemSelected.MONKEY, ScrollerItemSelected.SELECT_MONKEY), (ScrollerItemSelected.BEAR_STUDENT, ScrollerItemSelected.SELECT_BEAR_STUDENT),
            (ScrollerItemSelected.RHINO, ScrollerItemSelected.SELECT_RHINO), (ScrollerItemSelected.FOX, ScrollerItemSelected.SELECT_FOX),
            (ScrollerItemSelected.TIGER, ScrollerItemSelected.SELECT_TIGER), (ScrollerItemSelected.BEAVER, ScrollerItemSelected.SELECT_BEAVER),
            (ScrollerItemSelected.SKUNK, ScrollerItemSelected.SELECT_SKUNK), (ScrollerItemSelected.LION, ScrollerItemSelected.SELECT_LION),
            (ScrollerItemSelected.POLAR_BEAR, ScrollerItemSelected.SELECT_POLAR_BEAR), (ScrollerItemSelected.CROCODILE, ScrollerItemSelected.SELECT_CROCODILE),
            (ScrollerItemSelected.BUNNY, ScrollerItemSelected.SELECT_BUNNY), (ScrollerItemSelected.BULL, ScrollerItemSelected.SELECT_BULL),
            (ScrollerItemSelected.KITTY, ScrollerItemSelected.SELECT_KITTY), (ScrollerItemSelected.PENGUIN_LADY, ScrollerItemSelected.SELECT_PENGUIN_LADY),
            (ScrollerItemSelected.TURTLE, ScrollerItemSelected.SELECT_TURTLE)
        };
        // Sized by the pet count (21) and filled by SELECT_ index, not by list order, so the
        // SELECT_ values must cover 0 to 20, each once.
        main.gameObjCharacters = new GameObject[pets.Length];
        foreach (var (pet, index) in pets)
        {
            main.gameObjCharacters[index] = Obj("Character_" + pet, null);
            main.gameObjCharacters[index].AddComponent<Animator>();
        }

        // Floating numbers, coins and diamonds are cloned from prefabs that stay off the screen.
        var prefabs = Obj("Prefabs", null, false).transform;
        // Under an inactive root, so the originals stay hidden while their copies appear.
        main.prefabXP = Obj("XP_1", prefabs);
        main.prefab2XP = Obj("XP_2", prefabs);
        main.prefab4XP = Obj("XP_4", prefabs);
        main.prefabCoin = Obj("Coin", prefabs);
        main.prefabDiamond = Obj("Diamond", prefabs);
        main.prefabDiamondAnim = Obj("Diamond_Anim", prefabs);
        capacity.prefabClicks = Tmp("Clicks", prefabs).gameObject;

        // The forms, in the order of Main.FORM_*.
        var characters = Form(MainPrefs.FORM_CHARACTERS, MainPrefs.BUTTON_CHARACTERS_PRICE, MainPrefs.BUTTON_CHARACTERS_LEADERBOARD,
            MainPrefs.BUTTON_CHARACTERS_ACHIEVEMENTS, MainPrefs.FORM_CHARACTERS_ABOUT, MainPrefs.FORM_CHARACTERS_X);
        main.shopTextName = Tmp("Text_Avatar_Name", characters.transform);
        main.shopTextLevel = Tmp("Text_Avatar_Level", characters.transform);
        // The price button gets a TextMesh for its price and keeps the Renderer from Button, whose
        // texture the avatar form swaps among the six button textures below.
        var price = Find(MainPrefs.BUTTON_CHARACTERS_PRICE);
        avatar.textPrice = price.AddComponent<TextMesh>();
        avatar.rendererButton = price.GetComponent<Renderer>();
        avatar.textureButtonSelected = Texture("button_selected");
        avatar.textureButtonFree = Texture("button_free");
        avatar.textureButtonCoins = Texture("button_coins");
        avatar.textureButtonCoinsDisable = Texture("button_coins_disable");
        avatar.textureButtonDiamonds = Texture("button_diamonds");
        avatar.textureButtonDiamondsDisable = Texture("button_diamonds_disable");
        // shopItems follows the pets list order. The objects named after each pet carry
        // ScrollerItemSelected, which is what the select command finds.
        main.shopItems = pets.Select(p => Obj("Shop_" + p.Item1, characters.transform)).ToArray();
        foreach (var (pet, _) in pets)
        {
            Obj(pet, characters.transform).AddComponent<ScrollerItemSelected>();
        }

        var levelUp = Form("Form_Level_Up", MainPrefs.FORM_LEVEL_UP_X, MainPrefs.BUTTON_FB_SHARE);
        level.textLevel = Tmp("Text_Level_Up_Level", levelUp.transform);
        level.textCoins = Tmp("Text_Level_Up_Coins", levelUp.transform);
        level.textDiamonds = Tmp("Text_Level_Up_Diamonds", levelUp.transform);
        // Kept as a GameObject with the fixed text "+ SIZE".
        level.textAvatarSize = TextMesh("Text_Avatar_Size", levelUp.transform, "+ SIZE").gameObject;

        Form("Form_Statistics", MainPrefs.BUTTON_STATISTICS_ALL_CLICKS, MainPrefs.BUTTON_STATISTICS_ALL_LOGIN_TIME, MainPrefs.BUTTON_STATISTICS_ALL_COINS,
            MainPrefs.BUTTON_STATISTICS_ALL_DIAMONDS, MainPrefs.BUTTON_STATISTICS_ALL_FB_FRIENDS, MainPrefs.FORM_STATISTICS_BUTTON_OK, MainPrefs.FORM_STATISTICS_X);
        // The statistics counts are TextMeshPro texts on the statistic buttons themselves.
        statistics.textAllClicksCount = Find(MainPrefs.BUTTON_STATISTICS_ALL_CLICKS).AddComponent<TextMeshPro>();
        statistics.textAllLoginTimeCount = Find(MainPrefs.BUTTON_STATISTICS_ALL_LOGIN_TIME).AddComponent<TextMeshPro>();
        statistics.textAllCoinsCount = Find(MainPrefs.BUTTON_STATISTICS_ALL_COINS).AddComponent<TextMeshPro>();
        statistics.textAllDiamondsCount = Find(MainPrefs.BUTTON_STATISTICS_ALL_DIAMONDS).AddComponent<TextMeshPro>();
        statistics.textAllFBInvitesCount = Find(MainPrefs.BUTTON_STATISTICS_ALL_FB_FRIENDS).AddComponent<TextMeshPro>();

        Form("Form_Power_Ups", MainPrefs.USE_BUTTON_DOUBLE_CLICK_10_SECONDS, MainPrefs.USE_BUTTON_DOUBLE_CLICK_30_SECONDS, MainPrefs.USE_BUTTON_DOUBLE_CLICK_1_MINUTE,
            MainPrefs.USE_BUTTON_DOUBLE_CLICK_1_HOUR, MainPrefs.USE_BUTTON_DOUBLE_CLICK_12_HOURS, MainPrefs.USE_BUTTON_DOUBLE_CLICK_FREE, MainPrefs.FORM_POWER_UPS_X);
        powerUps.textCountDoubleCoins10sec = Find(MainPrefs.USE_BUTTON_DOUBLE_CLICK_10_SECONDS).AddComponent<TextMesh>();
        powerUps.textCountDoubleCoins30sec = Find(MainPrefs.USE_BUTTON_DOUBLE_CLICK_30_SECONDS).AddComponent<TextMesh>();
        powerUps.textCountDoubleCoins1min = Find(MainPrefs.USE_BUTTON_DOUBLE_CLICK_1_MINUTE).AddComponent<TextMesh>();
        powerUps.textCountDoubleCoins1hour = Find(MainPrefs.USE_BUTTON_DOUBLE_CLICK_1_HOUR).AddComponent<TextMesh>();
        powerUps.textCountDoubleCoins12hours = Find(MainPrefs.USE_BUTTON_DOUBLE_CLICK_12_HOURS).AddComponent<TextMesh>();

        var bonusForm = Form("Form_Bonus", MainPrefs.FORM_BONUS_X);
        // Sixteen days, named from 1: day index 0 makes Day_1, Checkbox_1 and Rays_1. The
        // checkboxes and rays start hidden.
        bonus.checkboxes = new GameObject[16];
        bonus.rays = new GameObject[16];
        for (int day = 0; day < 16; day++)
        {
            var dayBox = Obj("Day_" + (day + 1), bonusForm.transform);
            bonus.checkboxes[day] = Obj("Checkbox_" + (day + 1), dayBox.transform, false);
            bonus.checkboxes[day].AddComponent<Renderer>().material.mainTexture = Texture("checkbox");
            bonus.rays[day] = Obj("Rays_" + (day + 1), dayBox.transform, false);
            bonus.rays[day].AddComponent<Renderer>().material.mainTexture = Texture("rays");
            bonus.rays[day].AddComponent<RaysRotation>();
        }

        BuildStore(Form("Form_Store", MainPrefs.FORM_STORE_X), store);

        var capacityForm = Form("Form_Capacity", MainPrefs.BUTTON_CAPACITY_COLLECT, MainPrefs.BUTTON_UPGRADE_BOX, MainPrefs.FORM_CAPACITY_X);
        capacity.textClicksCollect = Tmp("Text_Clicks_Collect", capacityForm.transform);
        capacity.textMaxCapacity = Tmp("Text_Max_Capacity", capacityForm.transform);

        Form("Form_Friends", MainPrefs.BUTTON_FRIENDS_INVITE, MainPrefs.BUTTON_FRIENDS_LOG_OUT, MainPrefs.BUTTON_FRIENDS_X);
        Form("Form_Exit", MainPrefs.BUTTON_EXIT_YES, MainPrefs.BUTTON_EXIT_X);
        Form(MainPrefs.FORM_ABOUT, MainPrefs.ABOUT_GP_LOGOUT, MainPrefs.ABOUT_FB_LOGOUT, MainPrefs.ABOUT_MORE_GAMES, MainPrefs.ABOUT_FACEBOOK,
            MainPrefs.ABOUT_GOOGLE_PLUS, MainPrefs.ABOUT_MY_BABY, MainPrefs.FORM_ABOUT_X);
        Find(MainPrefs.ABOUT_GP_LOGOUT).AddComponent<TextMesh>();
        Form("Form_Rate", MainPrefs.BUTTON_RATE, MainPrefs.BUTTON_RATE_CANCEL, MainPrefs.FORM_RATE_X);

        var purchases = Obj(MainPrefs.PURCHASES, null).AddComponent<GameInAppPurchases>();
        // The coin form is both in screenForms and kept in main.formCoins, and it holds a
        // restore-purchases panel.
        main.formCoins = Form("Form_Coins", MainPrefs.BUY_COINS_FREE, MainPrefs.BUY_COINS_1_99, MainPrefs.BUY_DOUBLE_COINS_3_99, MainPrefs.BUY_COINS_4_99,
            MainPrefs.BUY_COINS_19_99, MainPrefs.BUY_COINS_79_99, MainPrefs.FORM_COINS_X);
        purchases.restorePurchasesPanelCoins = Obj("Panel_Restore_Purchases_Coins", main.formCoins.transform);
        // The same button name is used under both restore panels, so a tap by that name reaches
        // whichever one GameObject.Find returns.
        Button(MainPrefs.BUTTON_RESTORE_PURCHASES, purchases.restorePurchasesPanelCoins.transform);
        main.formDiamonds = Form("Form_Diamonds", MainPrefs.BUY_DIAMONDS_FREE, MainPrefs.BUY_DIAMONDS_1_99, MainPrefs.BUY_DOUBLE_DIAMONDS_3_99,
            MainPrefs.BUY_DIAMONDS_4_99, MainPrefs.BUY_DIAMONDS_19_99, MainPrefs.BUY_DIAMONDS_79_99, MainPrefs.FORM_DIAMONDS_X);
        purchases.restorePurchasesPanelDiamonds = Obj("Panel_Restore_Purchases_Diamonds", main.formDiamonds.transform);
        Button(MainPrefs.BUTTON_RESTORE_PURCHASES, purchases.restorePurchasesPanelDiamonds.transform);
        Form("Form_Story", MainPrefs.FORM_STORY_X);
        // A snapshot of the forms made so far. The forms and loading sign added after this line
        // are not in Main.forms.
        main.forms = screenForms.ToArray();

        // The purchases' e-mail forms and loading sign, outside Main.forms.
        purchases.formSavePurchases = Form("Form_Save_Purchases", MainPrefs.BUTTON_SAVE_PURCHASES_OK, MainPrefs.BUTTON_SAVE_PURCHASES_X,
            MainPrefs.BUTTON_PURCHASES_PRIVACY_POLICY);
        purchases.inputSavePurchasesEmail = Obj("Input_Save_Purchases_Email", purchases.formSavePurchases.transform).AddComponent<InputField>();
        purchases.textSavePurchasesInvalidEmail = Tmp("Text_Save_Purchases_Error", purchases.formSavePurchases.transform);
        purchases.formRestorePurchases = Form("Form_Restore_Purchases", MainPrefs.BUTTON_RESTORE_PURCHASES_OK, MainPrefs.BUTTON_RESTORE_PURCHASES_X);
        purchases.inputRestorePurchasesEmail = Obj("Input_Restore_Purchases_Email", purchases.formRestorePurchases.transform).AddComponent<InputField>();
        purchases.textRestorePurchasesInvalidEmail = Tmp("Text_Restore_Purchases_Error", purchases.formRestorePurchases.transform);
        purchases.loadingPurchases = Obj("Loading_Purchases", null, false);
        purchases.loadingPurchases.AddComponent<Renderer>().material.mainTexture = Texture("loading");
        purchases.loadingPurchases.AddComponent<LoadingRotation>();
        // Added to screenForms even though it is not a Form, so Describe lists it when it shows.
        screenForms.Add(purchases.loadingPurchases);

        // The tutorial hands, in the order of HintHands.HINT_*, and the fading reward hint.
        hintHands.hints = new[] { "Hint_Hand_Egg", "Hint_Hand_Store", "Hint_Hand_Buy_Power_Ups_1_Min", "Hint_Hand_Power_Ups", "Hint_Hand_Use_Power_Ups_1_Min" }
            .Select(n => Obj(n, null)).ToArray();
        // The hands keep the HINT_ order in hintHands.hints. They are active from the start and
        // have no fade component.
        hints.AddRange(hintHands.hints);
        main.hint = Obj("Hint", null, false);
        var fade = main.hint.AddComponent<HintFadeOut>();
        var icon = Obj("Hint_Icon", main.hint.transform).AddComponent<Renderer>();
        // The hint's own Renderer goes first, because Describe reads the fade alpha from
        // objRenderer[0].
        fade.objRenderer = new[] { main.hint.AddComponent<Renderer>(), icon };
        fade.rendererIcon = icon;
        fade.textHint = TextMesh("Hint_Text", main.hint.transform);
        fade.iconCoins = Texture("icon_coins");
        fade.iconDiamonds = Texture("icon_diamonds");
        fade.iconX2Click = Texture("icon_x2_click");
        fade.iconNoVideo = Texture("icon_no_video");
        // Added last, so Describe prints it after the tutorial hands.
        hints.Add(main.hint);
    }

    /// <summary>The store's three tabs, each a panel of rows in the order that ComponentsFormStore indexes them.</summary>
    private void BuildStore(GameObject form, ComponentsFormStore store)
    {
        // Store textures from the shared cache, so the button_coins_disable here is the same
        // object as the avatar form's.
        store.textureTabSelected = Texture("tab_selected");
        store.textureTabDeselected = Texture("tab_deselected");
        store.textureButtonOwned = Texture("button_owned");
        store.textureButtonCoinsEnable = Texture("button_coins_enable");
        store.textureButtonCoinsDisable = Texture("button_coins_disable");
        store.textureButtonEnable = Texture("button_enable");
        store.textureButtonDisable = Texture("button_disable");

        string[] tabs = { MainPrefs.TAB_X2_CLICK, MainPrefs.TAB_CLICK_PER_MINUTE, MainPrefs.TAB_CAPACITY };
        // Tab buttons and their panels are built from one array, so index i of rendererTabs and
        // objTabList belong to the same tab, matching the TAB_ constants.
        store.rendererTabs = tabs.Select(t => Button(t, form.transform).GetComponent<Renderer>()).ToArray();
        store.objTabList = tabs.Select(t => Obj("Panel_" + t, form.transform)).ToArray();

        // The x2 tab's panel holds the forever and free buttons and the five timed buttons.
        var x2 = store.objTabList[ComponentsFormStore.TAB_1_X2_CLICK].transform;
        store.rendererDoubleCoinsForever = Button(MainPrefs.BUTTON_DOUBLE_CLICK_FOREVER, x2).GetComponent<Renderer>();
        store.textDoubleCoinsForever = TextMesh("Text_Double_Click_FOREVER_Price", store.rendererDoubleCoinsForever.transform, "USD").gameObject;
        store.rendererDoubleCoinsFree = Button(MainPrefs.BUTTON_DOUBLE_CLICK_FREE, x2).GetComponent<Renderer>();
        // The timed buttons in duration order; indices 0 to 4 below pick 10 seconds through 12
        // hours.
        var timed = new[] { MainPrefs.BUTTON_DOUBLE_CLICK_10_SECONDS, MainPrefs.BUTTON_DOUBLE_CLICK_30_SECONDS, MainPrefs.BUTTON_DOUBLE_CLICK_1_MINUTE,
            MainPrefs.BUTTON_DOUBLE_CLICK_1_HOUR, MainPrefs.BUTTON_DOUBLE_CLICK_12_HOURS }.Select(b => Button(b, x2)).ToArray();
        store.rendererDoubleCoins10sec = timed[0].GetComponent<Renderer>();
        store.rendererDoubleCoins30sec = timed[1].GetComponent<Renderer>();
        store.rendererDoubleCoins1min = timed[2].GetComponent<Renderer>();
        store.rendererDoubleCoins1hour = timed[3].GetComponent<Renderer>();
        store.rendererDoubleCoins12hours = timed[4].GetComponent<Renderer>();
        // Each timed button also carries the TextMesh for its count.
        store.textCountDoubleCoins10sec = timed[0].AddComponent<TextMesh>();
        store.textCountDoubleCoins30sec = timed[1].AddComponent<TextMesh>();
        store.textCountDoubleCoins1min = timed[2].AddComponent<TextMesh>();
        store.textCountDoubleCoins1hour = timed[3].AddComponent<TextMesh>();
        store.textCountDoubleCoins12hours = timed[4].AddComponent<TextMesh>();

        // Each row is a panel holding its buy button, which holds its price text.
        GameObject[][] Rows(Transform tab, string[] buttons, int[] prices)
        {
            // One panel per button, one buy button inside each panel, and one price text inside
            // each button, all sharing index i.
            var panels = buttons.Select(b => Obj("Panel_" + b, tab)).ToArray();
            var rowButtons = buttons.Select((b, i) => Button(b, panels[i].transform)).ToArray();
            // A negative price shows "USD" and any other shows its number, e.g. -1 gives "USD" and
            // 500 gives "500". The culture is invariant from the constructor on.
            var texts = buttons.Select((b, i) => TextMesh("Text_" + b + "_Price", rowButtons[i].transform, prices[i] < 0 ? "USD" : prices[i].ToString()).gameObject).ToArray();
            // Returned as buttons, texts and panels, read below as [0], [1] and [2].
            return new[] { rowButtons, texts, panels };
        }

        var perMinute = Rows(store.objTabList[ComponentsFormStore.TAB_2_CLICK_PER_MINUTE].transform,
            new[] { MainPrefs.BUTTON_CLICK_PER_MINUTE_2_CLICKS, MainPrefs.BUTTON_CLICK_PER_MINUTE_3_CLICKS, MainPrefs.BUTTON_CLICK_PER_MINUTE_4_CLICKS,
                MainPrefs.BUTTON_CLICK_PER_MINUTE_5_CLICKS, MainPrefs.BUTTON_CLICK_PER_MINUTE_6_CLICKS, MainPrefs.BUTTON_CLICK_PER_MINUTE_7_CLICKS,
                MainPrefs.BUTTON_CLICK_PER_MINUTE_8_CLICKS },
            new[] { ComponentsFormStore.PRICE_CLICK_PER_MINUTE_2_CLICKS, ComponentsFormStore.PRICE_CLICK_PER_MINUTE_3_CLICKS, ComponentsFormStore.PRICE_CLICK_PER_MINUTE_4_CLICKS,
                ComponentsFormStore.PRICE_CLICK_PER_MINUTE_5_CLICKS, ComponentsFormStore.PRICE_CLICK_PER_MINUTE_6_CLICKS, ComponentsFormStore.PRICE_CLICK_PER_MINUTE_7_CLICKS,
                ComponentsFormStore.PRICE_CLICK_PER_MINUTE_8_CLICKS });
        store.objButtonClickPerMinute = perMinute[0];
        store.objButtonTextClickPerMinute = perMinute[1];
        store.objPanelClickPerMinute = perMinute[2];

        // The 3000 row's price is -1, so its text reads "USD" while the other capacity rows show
        // their prices.
        var box = Rows(store.objTabList[ComponentsFormStore.TAB_3_CAPACITY].transform,
            new[] { MainPrefs.BUTTON_3000_CAPACITY, MainPrefs.BUTTON_500_CAPACITY, MainPrefs.BUTTON_900_CAPACITY, MainPrefs.BUTTON_1100_CAPACITY,
                MainPrefs.BUTTON_1400_CAPACITY, MainPrefs.BUTTON_2000_CAPACITY, MainPrefs.BUTTON_2500_CAPACITY },
            new[] { -1, ComponentsFormStore.PRICE_CAPACITY_500_CLICKS, ComponentsFormStore.PRICE_CAPACITY_900_CLICKS, ComponentsFormStore.PRICE_CAPACITY_1100_CLICKS,
                ComponentsFormStore.PRICE_CAPACITY_1400_CLICKS, ComponentsFormStore.PRICE_CAPACITY_2000_CLICKS, ComponentsFormStore.PRICE_CAPACITY_2500_CLICKS });
        store.objButtonCapacityPrice = box[0];
        store.objButtonTextCapacityPrice = box[1];
        store.objPanelCapacity = box[2];
    }
}
