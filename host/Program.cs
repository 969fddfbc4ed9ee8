// The start: plays the part of the engine's player. It fills the scene table (the build settings),
// loads the first scene, runs frames, takes the player's taps from standard input and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program {

    /// <summary>
    /// Echoes every line that is neither blank nor starting with # behind "&gt; " before acting on
    /// it. The screen is reprinted only when Commands.run returns true, so an unknown command
    /// leaves just its error line. End of input or quit ends the run, and quit prints no screen.
    /// </summary>
    public static void Main(string[] args) {
        // fill puts the scene and prefab builders into EngineLoop's tables, so it runs before any
        // scene is loaded.
        BuildSettings.fill();
        SceneManager.LoadScene("splash");
        EngineLoop.RunFor(Commands.AfterCommand);
        Screen.print();
        string line;
        while ((line = Console.ReadLine()) != null) {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            if (line == "quit") break;
            if (!Commands.run(line)) continue;
            Screen.print();
        }
    }
}

/// <summary>The scene table: each scene's root script, and the scripts that sit on that scene.</summary>
public static class BuildSettings {
    /// <summary>
    /// Registers a builder under the scene name. On load it adds T to the scene's root, then hands
    /// each extra the canvas found below the root, or the root itself when there is no Canvas. T is
    /// added first so extras can reach it with GetComponentInParent, and every load builds the
    /// extras afresh.
    /// </summary>
    static void scene<T>(string name, params Action<Transform>[] extras) where T : Component {
        EngineLoop.Scenes[name] = root => {
            root.AddComponent<T>();
            Transform canvas = root.GetComponentInChildren<Canvas>() != null ? root.GetComponentInChildren<Canvas>().transform : root.transform;
            foreach (var extra in extras) extra(canvas);
        };
    }

    /// <summary>
    /// Returns an extra that makes a blank object named after T's class, for example
    /// "AssistantIcon", under the given parent, adds T and then runs setup on it.
    /// </summary>
    static Action<Transform> on<T>(Action<T> setup = null) where T : Component {
        return parent => {
            T component = EngineLoop.NewBlank(typeof(T).Name, parent).AddComponent<T>();
            if (setup != null) setup(component);
        };
    }

    // A save slot: its description and logo show only while it holds a game.
    static void slot(SaveGameSlotPrefab prefab, SaveGameSlot slot) {
        prefab.saveGameSlot = slot;
        // As children of continueGameObject, these two are inactive in the hierarchy whenever it
        // is, so Screen.render skips their texts.
        prefab.description.transform.SetParent(prefab.continueGameObject.transform);
        prefab.logo.transform.SetParent(prefab.continueGameObject.transform);
    }

    // A swatch of the club screen's colour picker, one a team colour.
    static void swatch(ColorPickerColor color) {
        // The picker is reached through the ClubScene that scene<T> added before the extras ran.
        // Swatches join picker.colors in creation order, one per T20Color.teamColors entry.
        ColorPicker picker = color.GetComponentInParent<ClubScene>().picker;
        color.transform.SetParent(picker.transform);
        picker.colors.Add(color);
    }

    // The aggression sliders' twelve cells (values 0 to 11) that the scene held.
    static void sliderCells(Transform canvas) {
        // Starts from canvas.parent, the scene's root when the canvas sits directly under it. Each
        // DraggableSlider gets twelve Image children, which drag's child-index form addresses as 0
        // to 11.
        foreach (var slider in canvas.parent.GetComponentsInChildren<DraggableSlider>())
            for (int i = 0; i < 12; i++) EngineLoop.NewBlank("cell", slider.transform).AddComponent<Image>();
    }

    // Blank images that the scene held in a container, filled by index: one a logo.
    static Action<Transform> logos<T>(Func<T, GameObject> container, Func<int> count) where T : Component {
        // count is called when the scene is built, not when fill runs, so a figure such as the
        // league's team count is read as the game stands at load time.
        return canvas => {
            Transform parent = container(canvas.GetComponentInParent<T>()).transform;
            for (int i = 0, n = count(); i < n; i++) EngineLoop.NewBlank("logo", parent).AddComponent<Image>();
        };
    }

    // The divisions screen's team images: one for each team of a division but the user's slot.
    static void divisionLogos(Transform canvas) {
        // Starts at i = 1, so a division of 8 teams gets 7 images. They are made under the scene's
        // root and added to divison1Teams or divison2Teams by division index.
        ShowDivisionsScene scene = canvas.GetComponentInParent<ShowDivisionsScene>();
        for (int d = 0; d < 2; d++)
            for (int i = 1; i < GameManager.currentGame.divisions[d].teams.Count; i++)
                (d == 0 ? scene.divison1Teams : scene.divison2Teams).Add(EngineLoop.NewBlank("logo", scene.transform).AddComponent<Image>());
    }

    // A list's content, which the scene held in its scroll view.
    static Action<Transform> listContent<T>(Action<T, RectTransform> assign) where T : Component {
        // The new object is renamed "content", and its RectTransform goes to assign together with
        // the T found above it.
        return on<TListViewContent>(list => { list.name = "content"; assign(list.GetComponentInParent<T>(), (RectTransform)list.transform); });
    }

    // A prefab's script where the code never asks for it or fetches it under a base type, and a part
    // it holds under a base type.
    static void prefab<T>(string path, Action<T> setup = null) where T : Component {
        // Keyed by path, so a later registration for the same path replaces an earlier one. The
        // builder adds T to the object it is given, then runs setup.
        EngineLoop.Prefabs[path] = go => {
            T component = go.AddComponent<T>();
            if (setup != null) setup(component);
        };
    }

    public static void fill() {
        // The chained assignment makes heads and tails share one array, so a change to an entry
        // shows under both names.
        Animator.Events["heads"] = Animator.Events["tails"] = new[] { "coinFlipDone", "done" };
        Animator.Events["start_destroy"] = new[] { "animationCallbackAfterPlayerRemoved" };
        Animator.Events["animate_start"] = new[] { "startingAnimationDone" };
        prefab<AvailableTrainingPrefab>("prefabs/training/available_training_spot");
        prefab<RosterSubstituteBar>(Prefabs.ROSTER_SUBSTITUTES);
        prefab<RosterItemEmpty>(Prefabs.ROSTER_ITEM_EMPTY);
        prefab<SimSettingsOverlay>("prefabs/UI/Overlay/sim_settings_overlay");
        prefab<ShareOverlay>("prefabs/UI/Overlay/share_overlay");
        prefab<RosterItemBatterNotArrangeable>(Prefabs.ROSTER_ITEM_BATTER_NOT_ARRANGEABLE, item => item.avatar = EngineLoop.NewBlank("avatar", item.transform).AddComponent<BatterAvatarPrefab>());
        scene<Splash>("splash");
        scene<StartMenu>("start_menu", on<SaveGameSlotPrefab>(s => slot(s, SaveGameSlot.SLOT_1)), on<SaveGameSlotPrefab>(s => slot(s, SaveGameSlot.SLOT_2)));
        scene<LeaguePicker>("select_league", on<AssistantIcon>(), logos<LeaguePicker>(s => s.container, () => 3));
        scene<TeamSelectScene>("select_team", on<AssistantIcon>(), logos<TeamSelectScene>(s => s.container, () => GameManager.currentGame.league.teams.Count));
        scene<ShowDivisionsScene>("show_divisions", on<AssistantIcon>(), on<TBottonSlideUp>(), on<TTopSlideDown>(), divisionLogos);
        scene<MainMenuScene>("main_menu", on<MainMenuHeadlineManager>(), on<BankBalancePrefab>(), on<ShareButton>(), on<AssistantIcon>());
        // Makes one swatch per team colour (the colour value itself is unused here), then the
        // assistant icon, then a button named editColor. Because of that name, "press editColor"
        // reaches picker.onClickEdit.
        scene<ClubScene>("club", T20Color.teamColors.Select(c => on<ColorPickerColor>(swatch)).Append(on<AssistantIcon>())
            .Append(on<Button>(b => { b.name = "editColor"; b.onClick.AddListener(b.GetComponentInParent<ClubScene>().picker.onClickEdit); })).ToArray());
        scene<TrainingScene>("training", on<AssistantIcon>());
        scene<StadiumScene>("stadium", on<TicketPricePrefab>(), on<AssistantIcon>());
        scene<SponsorScene>("sponsors");
        scene<SponsorSelectScene>("sponsor_select", on<AssistantIcon>(), logos<SponsorSelectScene>(s => s.container, () => GameManager.currentGame.sponsoring.availableSponsors.Count));
        scene<MarketScene>("market", on<AssistantIcon>());
        scene<PlayerContractScene>("player_contract_negotiation", on<AssistantIcon>());
        scene<PlayerSelectScene>("player_select");
        scene<PlayerStatsScene>("player_stats");
        scene<PlayerView>("player_view", on<DefaultPlayerViewMainPanel>(p => p.GetComponentInParent<PlayerView>().mainPanel = p),
            canvas => { PlayerView view = canvas.GetComponentInParent<PlayerView>(); view.nameEditField.transform.SetParent(view.editInProgressNameObject.transform); });
        scene<FinancesScene>("finances");
        scene<InvestmentsScene>("investments", new[] { IAPItem.NINE_NINE_CENTS, IAPItem.TWO_NINE_NINE_CENTS, IAPItem.FOUR_NINE_NINE_CENTS, IAPItem.NINE_NINE_NINE_CENTS }
            .Select(item => on<LocalizedIAPTextPrefab>(label => { label.name = item.productID; label.iapProductID = item.productID; label.GetComponentInChildren<Text>().text = "%%"; })).Append(on<AssistantIcon>()).ToArray());
        scene<BoostsScene>("boosts", on<AssistantIcon>());
        scene<ChampionsLeagueScene>("champions_league", on<AssistantIcon>());
        scene<BattingLineupScene>("batting_lineup");
        scene<BowlingLineupScene>("bowling_lineup", listContent<BowlingLineupScene>((scene, content) => scene.content = content));
        scene<RosterOtherTeamScene>("roster_other");
        scene<RosterUserTeamScene>("roster_user", on<AssistantIcon>(), listContent<RosterUserTeamScene>((scene, content) => scene.content = content));
        scene<RosterBowlerSelectScene>("bowler_select");
        scene<RosterPreviewSelectLineupScene>("preview_select_lineup", listContent<RosterUserTeamScene>((scene, content) => scene.content = content));
        scene<ScorecardScene>("scorecard");
        scene<CalendarScene>("calendar", on<AssistantIcon>());
        scene<SeasonsScene>("seasons");
        scene<StandingsScene>("standings", on<AssistantIcon>());
        scene<Statistics>("statistics");
        scene<Preview>("preview", on<PreviewHeadlineManager>());
        scene<BattingViewScene>("batting_view", on<AssistantIcon>(), sliderCells);
        scene<BowlingViewScene>("bowling_view", on<AssistantIcon>(), sliderCells);
        // Finds the scene script through canvas.parent and makes the field editable, so drag can
        // move fielders.
        scene<FieldingTacticsScene>("fielding_tactics", on<AssistantIcon>(), canvas => canvas.parent.GetComponent<FieldingTacticsScene>().field.isEditable = true);
        scene<AttributeGrowthScene>("attribute_growth");
        scene<EndSeasonScene>("end_season");
    }
}

/// <summary>The player's taps: click, press, type, drag, back, wait, show.</summary>
public static class Commands {
    /// <summary>
    /// Splits only at the first space, so "type name New Team" gives the command type with the rest
    /// "name New Team". Returns false only for an unknown command. wait runs the loop for its own
    /// time instead of AfterCommand, and show just asks for a reprint. An exception from any
    /// command is printed, after which the AfterCommand run still happens and true is returned.
    /// </summary>
    public static bool run(string line) {
        string[] parts = line.Split(' ', 2);
        string rest = parts.Length > 1 ? parts[1] : "";
        try {
            switch (parts[0]) {
                case "click": click(rest); break;
                case "press": press(rest.Trim()); break;
                case "type": type(rest); break;
                case "drag": drag(rest); break;
                case "back": EngineLoop.PressBack(); break;
                case "wait": EngineLoop.RunFor(float.Parse(rest, CultureInfo.InvariantCulture)); return true;
                case "show": return true;
                default: Console.WriteLine("unknown command: " + parts[0]); return false;
            }
        } catch (Exception e) {
            // Methods called through reflection in click throw TargetInvocationException; its
            // inner exception is what the method itself threw.
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.WriteLine(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace);
        }
        EngineLoop.RunFor(AfterCommand);
        return true;
    }

    /// <summary>
    /// The loop run made after the first scene loads and after every command except wait, show and
    /// unknown ones.
    /// </summary>
    public const float AfterCommand = 0.5f;

    /// <summary>
    /// Keeps LiveObjects order, which the first and last picks in click, nth and drag depend on.
    /// </summary>
    static IEnumerable<MonoBehaviour> live() {
        return EngineLoop.LiveObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>());
    }

    /// <summary>
    /// Reads "click [Type[#n].]method [words…]", split at the last dot, so "click
    /// PlayerStatsScene.onClickBack" asks that script alone. Without a type, it picks the last
    /// matching Overlay, else the first match not on the active scene's first root object, else any
    /// match.
    /// </summary>
    static void click(string rest) {
        string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string target = words[0];
        string[] args = words.Skip(1).ToArray();
        string typeName = null, method = target;
        int dot = target.LastIndexOf('.');
        if (dot > 0) {
            typeName = target.Substring(0, dot);
            method = target.Substring(dot + 1);
        }
        var candidates = live().Where(b => find(b, method, args.Length) != null).ToList();
        MonoBehaviour chosen;
        if (typeName != null) {
            chosen = nth(typeName, candidates);
        } else {
            GameObject root = SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault();
            chosen = candidates.LastOrDefault(b => b is Overlay)
                ?? candidates.FirstOrDefault(b => root == null || b.gameObject != root)
                ?? candidates.FirstOrDefault();
        }
        if (chosen == null) {
            Console.WriteLine("nothing on screen answers " + target);
            return;
        }
        MethodInfo m = find(chosen, method, args.Length);
        var ps = m.GetParameters();
        object[] values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++) {
            // The last parameter takes all remaining words joined by spaces: one string parameter
            // given the words New and Team receives "New Team". find ensures there are at least as
            // many words as parameters.
            string text = i == ps.Length - 1 ? string.Join(" ", args.Skip(i)) : args[i];
            Type t = ps[i].ParameterType;
            // Enum names parse ignoring case. Other types use Convert.ChangeType with the
            // invariant culture, so "2.5" reads with a dot on any locale. A word that does not
            // convert throws, and run prints the error.
            values[i] = t.IsEnum ? Enum.Parse(t, text, true) : Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
        }
        m.Invoke(chosen, values);
    }

    // The n-th of the candidates of the type that "Type#n" names, or the last one without "#n".
    static MonoBehaviour nth(string typeName, IEnumerable<MonoBehaviour> candidates) {
        // Compares the runtime class name exactly, so a base class name matches nothing. n counts
        // from 1, #0 acts like no suffix, and an n beyond the count gives null.
        int index = 0, hash = typeName.IndexOf('#');
        if (hash > 0) {
            index = int.Parse(typeName.Substring(hash + 1));
            typeName = typeName.Substring(0, hash);
        }
        var ofType = candidates.Where(b => b.GetType().Name == typeName).ToList();
        return index > 0 ? ofType.ElementAtOrDefault(index - 1) : ofType.LastOrDefault();
    }

    // Hands the object's drag handlers a pointer: over its k-th child (a slider's cell), or begun on
    // it, dragged to the point (x, y) and ended there (a fielder).
    static void drag(string rest) {
        string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        MonoBehaviour target = nth(words[0], live());
        if (target == null) {
            Console.WriteLine("nothing on screen is a " + words[0]);
            return;
        }
        var pointer = new PointerEventData();
        // "drag DraggableSlider 7" hits the eighth cell, while three words such as "drag Type 120
        // 40" set a screen point instead. The same pointer then goes through begin, drag and end
        // in that order, and any handler the component lacks is skipped.
        if (words.Length == 2) pointer.pointerCurrentRaycast = new RaycastResult { gameObject = target.transform.GetChild(int.Parse(words[1])).gameObject };
        else pointer.position = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
        (target as IBeginDragHandler)?.OnBeginDrag(pointer);
        (target as IDragHandler)?.OnDrag(pointer);
        (target as IEndDragHandler)?.OnEndDrag(pointer);
    }

    /// <summary>
    /// Searches public instance methods, inherited ones included. It takes the first with exactly
    /// argCount parameters or, when words were given, fewer parameters ending in a string that
    /// soaks up the rest; with 3 words, a method taking one string matches.
    /// </summary>
    static MethodInfo find(MonoBehaviour b, string name, int argCount) {
        return b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == name && (m.GetParameters().Length == argCount || (argCount > 0 && m.GetParameters().Length > 0 && m.GetParameters().Length < argCount && m.GetParameters().Last().ParameterType == typeof(string))));
    }

    /// <summary>
    /// The object name must match exactly. When several active objects carry T, the last in
    /// LiveObjects order wins.
    /// </summary>
    static T named<T>(string name) where T : Component {
        return EngineLoop.LiveObjects().Where(go => go.activeInHierarchy && go.name == name)
            .Select(go => go.GetComponent<T>()).LastOrDefault(c => c != null);
    }

    /// <summary>
    /// A button that is not interactable is reported and left untouched, as a real tap on it would
    /// do nothing.
    /// </summary>
    static void press(string field) {
        Button button = named<Button>(field);
        if (button == null) Console.WriteLine("no button " + field);
        else if (!button.interactable) Console.WriteLine(field + " is not interactable");
        else button.onClick.Invoke();
    }

    static void type(string rest) {
        string[] parts = rest.Split(' ', 2);
        InputField input = named<InputField>(parts[0]);
        // Everything after the field name becomes the text, spaces kept; giving no text empties
        // the field.
        if (input == null) Console.WriteLine("no input field " + parts[0]);
        else input.text = parts.Length > 1 ? parts[1] : "";
    }
}

/// <summary>Prints the screen: scene, open overlays, active texts, buttons that are not interactable.</summary>
public static class Screen {
    static string path(Transform t) {
        string p = t.gameObject.name;
        // Prepends each ancestor's name, so a Text under content under Canvas prints as
        // "Canvas/content/Text".
        for (Transform up = t.parent; up != null; up = up.parent) p = up.gameObject.name + "/" + p;
        return p;
    }

    public static void print() {
        Console.Write(render());
    }

    /// <summary>
    /// Counts only objects active in the hierarchy. Overlays come first, then every non-empty Text
    /// with line breaks shown as " | ", so "Runs\n12" prints "Runs | 12", then only the buttons
    /// that are not interactable.
    /// </summary>
    public static string render() {
        var objects = EngineLoop.LiveObjects().Where(go => go.activeInHierarchy).ToList();
        var screen = new System.Text.StringBuilder("== scene: " + SceneManager.GetActiveScene().name + "\n");
        foreach (var overlay in objects.SelectMany(go => go.GetComponents<Overlay>()))
            screen.AppendLine("   overlay: " + overlay.GetType().Name);
        foreach (var text in objects.SelectMany(go => go.GetComponents<Text>()).Where(t => !string.IsNullOrEmpty(t.text)))
            screen.AppendLine("   " + path(text.transform) + ": " + text.text.Replace("\n", " | "));
        foreach (var button in objects.SelectMany(go => go.GetComponents<Button>()).Where(b => !b.interactable))
            screen.AppendLine("   [not interactable] " + path(button.transform));
        return screen.ToString();
    }
}
