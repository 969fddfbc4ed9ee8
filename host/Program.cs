// The start: plays the part of the engine's player. It fills the scene table (the build settings),
// loads the first scene, runs frames, takes the player's taps from standard input and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program {

    public static void Main(string[] args) {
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
    static void scene<T>(string name, params Action<Transform>[] extras) where T : Component {
        EngineLoop.Scenes[name] = root => {
            root.AddComponent<T>();
            Transform canvas = root.GetComponentInChildren<Canvas>() != null ? root.GetComponentInChildren<Canvas>().transform : root.transform;
            foreach (var extra in extras) extra(canvas);
        };
    }

    static Action<Transform> on<T>(Action<T> setup = null) where T : Component {
        return parent => {
            var go = EngineLoop.NewBlank(typeof(T).Name, parent);
            T component = go.AddComponent<T>();
            if (setup != null) setup(component);
        };
    }

    // A swatch of the club screen's colour picker, one a team colour.
    static void swatch(ColorPickerColor color) {
        ColorPicker picker = color.GetComponentInParent<ClubScene>().picker;
        color.transform.SetParent(picker.transform);
        picker.colors.Add(color);
    }

    // The aggression sliders' twelve cells (values 0 to 11) that the scene held.
    static void sliderCells(Transform canvas) {
        foreach (var slider in canvas.parent.GetComponentsInChildren<DraggableSlider>())
            for (int i = 0; i < 12; i++) EngineLoop.NewBlank("cell", slider.transform).AddComponent<Image>();
    }

    // A prefab's script where the code never asks for it or fetches it under a base type, and a part
    // it holds under a base type.
    static void prefab<T>(string path, Action<T> setup = null) where T : Component {
        EngineLoop.Prefabs[path] = go => {
            T component = go.AddComponent<T>();
            if (setup != null) setup(component);
        };
    }

    public static void fill() {
        prefab<AvailableTrainingPrefab>("prefabs/training/available_training_spot");
        prefab<RosterSubstituteBar>(Prefabs.ROSTER_SUBSTITUTES);
        prefab<RosterItemEmpty>(Prefabs.ROSTER_ITEM_EMPTY);
        prefab<SimSettingsOverlay>("prefabs/UI/Overlay/sim_settings_overlay");
        prefab<ShareOverlay>("prefabs/UI/Overlay/share_overlay");
        prefab<RosterItemBatterNotArrangeable>(Prefabs.ROSTER_ITEM_BATTER_NOT_ARRANGEABLE, item => item.avatar = EngineLoop.NewBlank("avatar", item.transform).AddComponent<BatterAvatarPrefab>());
        scene<Splash>("splash");
        scene<StartMenu>("start_menu", on<SaveGameSlotPrefab>(s => s.saveGameSlot = SaveGameSlot.SLOT_1), on<SaveGameSlotPrefab>(s => s.saveGameSlot = SaveGameSlot.SLOT_2));
        scene<LeaguePicker>("select_league");
        scene<TeamSelectScene>("select_team");
        scene<ShowDivisionsScene>("show_divisions", on<AssistantIcon>(), on<TBottonSlideUp>(), on<TTopSlideDown>());
        scene<MainMenuScene>("main_menu", on<MainMenuHeadlineManager>(), on<BankBalancePrefab>(), on<ShareButton>(), on<AssistantIcon>());
        scene<ClubScene>("club", T20Color.teamColors.Select(c => on<ColorPickerColor>(swatch)).Append(on<AssistantIcon>())
            .Append(on<Button>(b => { b.name = "editColor"; b.onClick.AddListener(b.GetComponentInParent<ClubScene>().picker.onClickEdit); })).ToArray());
        scene<TrainingScene>("training", on<AssistantIcon>());
        scene<StadiumScene>("stadium", on<TicketPricePrefab>(), on<AssistantIcon>());
        scene<SponsorScene>("sponsors", on<AssistantIcon>());
        scene<SponsorSelectScene>("sponsor_select");
        scene<MarketScene>("market", on<AssistantIcon>());
        scene<PlayerContractScene>("player_contract_negotiation", on<AssistantIcon>());
        scene<PlayerSelectScene>("player_select");
        scene<PlayerStatsScene>("player_stats");
        scene<PlayerView>("player_view", on<DefaultPlayerViewMainPanel>(p => p.GetComponentInParent<PlayerView>().mainPanel = p));
        scene<FinancesScene>("finances");
        scene<InvestmentsScene>("investments", new[] { IAPItem.NINE_NINE_CENTS, IAPItem.TWO_NINE_NINE_CENTS, IAPItem.FOUR_NINE_NINE_CENTS, IAPItem.NINE_NINE_NINE_CENTS }
            .Select(item => on<LocalizedIAPTextPrefab>(label => { label.name = item.productID; label.iapProductID = item.productID; label.GetComponentInChildren<Text>().text = "%%"; })).ToArray());
        scene<BoostsScene>("boosts", on<AssistantIcon>());
        scene<ChampionsLeagueScene>("champions_league");
        scene<BattingLineupScene>("batting_lineup");
        scene<BowlingLineupScene>("bowling_lineup", on<AssistantIcon>(), on<TListViewContent>(list => { list.name = "content"; list.GetComponentInParent<BowlingLineupScene>().content = (RectTransform)list.transform; }));
        scene<RosterOtherTeamScene>("roster_other");
        scene<RosterUserTeamScene>("roster_user", on<AssistantIcon>(), on<TListViewContent>(list => { list.name = "content"; list.GetComponentInParent<RosterUserTeamScene>().content = (RectTransform)list.transform; }));
        scene<RosterBowlerSelectScene>("bowler_select");
        scene<RosterPreviewSelectLineupScene>("preview_select_lineup", on<AssistantIcon>());
        scene<ScorecardScene>("scorecard");
        scene<CalendarScene>("calendar", on<AssistantIcon>());
        scene<SeasonsScene>("seasons");
        scene<StandingsScene>("standings", on<AssistantIcon>());
        scene<Statistics>("statistics");
        scene<Preview>("preview", on<PreviewHeadlineManager>(), on<AssistantIcon>());
        scene<BattingViewScene>("batting_view", on<AssistantIcon>(), sliderCells);
        scene<BowlingViewScene>("bowling_view", on<AssistantIcon>(), sliderCells);
        scene<FieldingTacticsScene>("fielding_tactics", on<AssistantIcon>(), canvas => canvas.parent.GetComponent<FieldingTacticsScene>().field.isEditable = true);
        scene<AttributeGrowthScene>("attribute_growth");
        scene<EndSeasonScene>("end_season");
    }
}

/// <summary>The player's taps: click, press, type, back, wait, show.</summary>
public static class Commands {
    public static bool run(string line) {
        string[] parts = line.Split(' ', 2);
        string rest = parts.Length > 1 ? parts[1] : "";
        try {
            switch (parts[0]) {
                case "click": click(rest); break;
                case "press": press(rest.Trim()); break;
                case "type": type(rest); break;
                case "back": EngineLoop.PressBack(); break;
                case "wait": EngineLoop.RunFor(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture)); return true;
                case "show": return true;
                default: Console.WriteLine("unknown command: " + parts[0]); return false;
            }
        } catch (Exception e) {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.WriteLine(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace);
        }
        EngineLoop.RunFor(AfterCommand);
        return true;
    }

    public const float AfterCommand = 0.5f;

    static IEnumerable<MonoBehaviour> live() {
        return EngineLoop.LiveObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<MonoBehaviour>());
    }

    static void click(string rest) {
        string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string target = words[0];
        string[] args = words.Skip(1).ToArray();
        string typeName = null, method = target;
        int index = 0;
        int dot = target.LastIndexOf('.');
        if (dot > 0) {
            typeName = target.Substring(0, dot);
            method = target.Substring(dot + 1);
            int hash = typeName.IndexOf('#');
            if (hash > 0) {
                index = int.Parse(typeName.Substring(hash + 1));
                typeName = typeName.Substring(0, hash);
            }
        }
        var candidates = live().Where(b => find(b, method, args.Length) != null).ToList();
        MonoBehaviour chosen;
        if (typeName != null) {
            var ofType = candidates.Where(b => b.GetType().Name == typeName).ToList();
            chosen = index > 0 ? ofType.ElementAtOrDefault(index - 1) : ofType.LastOrDefault();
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
            string text = i == ps.Length - 1 ? string.Join(" ", args.Skip(i)) : args[i];
            Type t = ps[i].ParameterType;
            values[i] = t.IsEnum ? Enum.Parse(t, text, true) : Convert.ChangeType(text, t, System.Globalization.CultureInfo.InvariantCulture);
        }
        m.Invoke(chosen, values);
    }

    static MethodInfo find(MonoBehaviour b, string name, int argCount) {
        return b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == name && (m.GetParameters().Length == argCount || (argCount > 0 && m.GetParameters().Length > 0 && m.GetParameters().Length < argCount && m.GetParameters().Last().ParameterType == typeof(string))));
    }

    static T named<T>(string name) where T : Component {
        return EngineLoop.LiveObjects().Where(go => go.activeInHierarchy && go.name == name)
            .Select(go => go.GetComponent<T>()).LastOrDefault(c => c != null);
    }

    static void press(string field) {
        Button button = named<Button>(field);
        if (button == null) Console.WriteLine("no button " + field);
        else if (!button.interactable) Console.WriteLine(field + " is not interactable");
        else button.onClick.Invoke();
    }

    static void type(string rest) {
        string[] parts = rest.Split(' ', 2);
        InputField input = named<InputField>(parts[0]);
        if (input == null) Console.WriteLine("no input field " + parts[0]);
        else input.text = parts.Length > 1 ? parts[1] : "";
    }
}

/// <summary>Prints the screen: scene, open overlays, active texts, buttons that are not interactable.</summary>
public static class Screen {
    static string path(Transform t) {
        string p = t.gameObject.name;
        for (Transform up = t.parent; up != null; up = up.parent) p = up.gameObject.name + "/" + p;
        return p;
    }

    public static void print() {
        Console.Write(render());
    }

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
