/*
 * Builds in code the objects that scene files would hold. Boot registers a builder for each scene
 * name and a prefab for each robot path, then loads "loading". BuildMenu and BuildGame create root
 * objects, then find existing children by path through Node and Template, set each one active or
 * inactive, and attach scripts. In the game scene, every window script gets a node under Canvas/UI
 * named after its type. Wire then fills the scripts' remaining public fields from a table of nodes
 * keyed by field name. Node, Template and Wire are shared steps that every builder runs through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine's part that a scene file would play: the builders of the scenes "loading", "menu" and
/// "game", which make the root objects, attach the scripts and wire their public fields.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the three scenes and the robot prefabs, then loads "loading".</summary>
    public static void Boot()
    {
        // The loading scene holds a single object carrying Loading.
        SceneManager.Register("loading", () => new GameObject("Loading").AddComponent<Loading>());
        SceneManager.Register("menu", BuildMenu);
        SceneManager.Register("game", BuildGame);
        // Distinct registers a path shared by several robots only once, and each prefab is named
        // after its path's last segment, so "a/b/robot" gives "robot".
        foreach (string path in GameConfig.Npc.prefabPath.Distinct())
            Resources.RegisterPrefab(path, BuildRobot(path.Split('/').Last()));
        SceneManager.LoadScene("loading");
        // One frame of zero length runs right after the load, before Program's timed loop begins.
        Engine.RunFrame(0f);
    }

    private static GameObject BuildRobot(string name)
    {
        GameObject robot = new GameObject(name);
        robot.AddComponent<OptionData>();
        robot.AddComponent<Touch2D>();
        robot.AddComponent<RoleAni>();
        robot.AddComponent<Animator>();
        robot.AddComponent<SpriteRenderer>();
        // The robot's name label gets a TextMesh, which show prints as text.
        robot.transform.Find("info/name").gameObject.AddComponent<TextMesh>();
        robot.transform.Find("effect").gameObject.AddComponent<Animator>();
        return robot;
    }

    private static void BuildMenu()
    {
        Transform canvas = new GameObject("Canvas").transform;
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        menu.loadingUI = Node(canvas, "loading", false);
        menu.btnRestart = Node(canvas, "btn_restart", false);
        // An empty path makes Node return the parent itself, so this deactivates the Light root
        // and stores it.
        menu.Light = Node(new GameObject("Light").transform, "", false);
        // The title is a Language text; the language window lists the three names.
        canvas.Find("title").gameObject.AddComponent<Language>().uiString_id = 611;
        // UI_Language is left out of the game scene's window scan, so it is built only in the
        // menu.
        UI_Language language = menu.gameObject.AddComponent<UI_Language>();
        language.thisUI = Node(canvas, "UI_Language", false);
        Template(language.thisUI, "window/scroll/grid");
        // The message objects and music source are built the same way in both menu and game.
        BuildCommon();
    }

    private static void BuildCommon()
    {
        new GameObject("BackgroundMusic").AddComponent<AudioSource>();
        SystemMsg msg = new GameObject("sysmsg").AddComponent<SystemMsg>();
        msg.UI_Msg = msg.transform.Find("msgs");
        // The message templates start hidden, each with its own script attached.
        msg.SysMsg = Node(msg.transform, "templates/msg", false);
        msg.SysMsg.gameObject.AddComponent<Destroy>();
        msg.SysMsg_Skill = Node(msg.transform, "templates/skill", false);
        msg.SysMsg_Skill.gameObject.AddComponent<Ani_SkillMsg>();
    }

    private static void BuildGame()
    {
        BuildCommon();
        new GameObject("BUAd").AddComponent<Example>();
        GameObject main = new GameObject("Main Camera");
        main.tag = "MainCamera";
        main.AddComponent<Camera>();
        main.AddComponent<BlurScript>();
        GameObject uiCamera = new GameObject("UICamera");
        uiCamera.AddComponent<Camera>();
        uiCamera.AddComponent<BlurScript>();
        uiCamera.AddComponent<WaterWaveScript>();
        GameObject otherCamera = new GameObject("OtherCamera");
        otherCamera.AddComponent<Camera>();
        // OtherCamera starts inactive, while the two other cameras stay active.
        otherCamera.SetActive(false);
        Transform smallScene = new GameObject("SmallScene").transform;
        smallScene.Find("Npc");
        new GameObject("Npc");

        Transform game = new GameObject("Game").transform;
        Transform ui = new GameObject("Canvas").transform.Find("UI");
        // The keys are the public field names that Wire matches, so a script's Transform field
        // named Game receives the "Game" root.
        Dictionary<string, Transform> nodes = new Dictionary<string, Transform>
        {
            { "Game", game }, { "UICamera", uiCamera.transform }, { "OtherCamera", otherCamera.transform },
            { "SmallScene", smallScene },
            { "Award", ui.Find("mainUI/btn_award") }, { "UI_Restore", Node(ui, "UI_Restore", false) },
            { "UI_back", Node(ui, "tip_back", false) }, { "Tip", ui.Find("tips") },
            { "UI_systemTip", Template(ui, "templates", "systemTip") },
            { "UI_systemTip_npc", Template(ui, "templates", "systemTip_npc") },
            { "UI_systemTip_blacktech", Template(ui, "templates", "systemTip_blacktech") },
            { "UI_systemTip_exchangegem", Template(ui, "templates", "systemTip_exchangegem") },
            { "uiAni", ui.Find("uiAni") },
            { "getmoney", Template(ui, "templates", "getmoney") }, { "getgem", Template(ui, "templates", "getgem") },
        };
        nodes["getmoney"].gameObject.AddComponent<Ani_GetMoney>();
        nodes["getgem"].gameObject.AddComponent<Ani_GetMoney>();
        Node(ui, "loading", false);
        Node(ui, "ui_cover", false);
        Node(ui, "changescene", false);
        // Each guide path under Canvas starts hidden.
        foreach (string path in GameConfig.Guide.Path) Node(GameObject.Find("Canvas").transform, path, false);

        // The planet's three race rows, each with its relation marker template.
        for (int i = 0; i < 3; i++)
        {
            Transform row = ui.Find("mainUI/scroll/grid/race" + i);
            // Each race row carries its index as OptionData.ID, so row 2 has ID 2.
            row.gameObject.AddComponent<OptionData>().ID = i;
            Transform marker = Node(row, "relation/grid/child", false);
            marker.gameObject.AddComponent<Destroy>();
        }

        // Every controller and window script sits on "Game"; GameLogic first, as it loads the save.
        Type[] windows = typeof(GameLogic).Assembly.GetTypes()
            .Where(t => t.GetField("thisUI") != null && t != typeof(UI_Language)).OrderBy(t => t.Name).ToArray();
        // The windows list holds every game type with a public thisUI field except UI_Language,
        // sorted by name, so components are added in the same order on every run.
        foreach (Type type in new[] { typeof(GameLogic), typeof(GameLogic2), typeof(GameNews), typeof(GuideTip), typeof(SystemTip), typeof(UI_Ani) }.Concat(windows))
        {
            Component c = game.gameObject.AddComponent(type);
            if (type.GetField("thisUI") != null)
            {
                // The window node is the Canvas/UI child named exactly after the type, so
                // UI_NpcDetail's thisUI becomes UI/UI_NpcDetail, hidden and given UI_Blur.
                Transform window = Node(ui, type.Name, false);
                window.gameObject.AddComponent<UI_Blur>();
                type.GetField("thisUI").SetValue(c, window);
            }
            // Wire runs after thisUI is set and skips fields already holding a value, so only
            // still-empty fields take nodes from the table.
            Wire(c, nodes);
        }

        // The windows' panels that open on a button start closed.
        foreach (string panel in new[] { "UI_Company/window/robotlist", "UI_Company/window/reduce", "UI_Company/window/changename",
            "UI_MyCompany/window/changename", "UI_MyCompany/window/rebuyshare", "UI_Outside/window/botlist", "UI_Outside/window/humanUI",
            "UI_Npc/window/reduce", "UI_Pay/window/exchange", "UI_Award/window/choice", "UI_Award2/window/choice",
            "UI_Technology/window/reduce", "UI_Goal/window/final" })
            Node(ui, panel, false);
        // The list templates ("child", OptionData.ID -99) and fixed rows the windows read.
        Template(ui, "UI_Company/window/robotlist/window/list/scroll/grid");
        // These fixed rows get an OptionData with its default values, so the windows can read it
        // from them.
        ui.Find("UI_Company/window/robot/haverobot").gameObject.AddComponent<OptionData>();
        Template(ui, "UI_Outside/window/botlist/list/scroll/grid");
        ui.Find("UI_Outside/window/info").gameObject.AddComponent<OptionData>();
        Template(ui, "UI_Earn/window/list/scroll/grid");
        Template(ui, "UI_LabDevice/window/list/scroll/grid");
        Template(ui, "UI_Goal/window/content/list/scroll/grid");
        Template(ui, "UI_CompanyRank/window/list/scroll/grid");
        Template(ui, "UI_MyCompany/window/record/scroll/grid");
        Template(ui, "UI_News/window/list/img_back/scroll/grid");
        for (int i = 0; i < GameConfig.Goal.TypeNameId.Length; i++)
            ui.Find("UI_Goal/window/list/scroll/grid/type" + i).gameObject.AddComponent<OptionData>().ID = i;
        for (int i = 0; i < GameConfig.Pay.IAPID.Length; i++)
            ui.Find("UI_Pay/window/list/offer" + i).gameObject.AddComponent<OptionData>().ID = i;
        for (int i = 0; i < GameConfig.Race.NameId.Length; i++)
            ui.Find("UI_ChooseRace/window/race" + i).gameObject.AddComponent<OptionData>().ID2 = i;

        // The labs (OptionData lab id, rubbish sprite 900-902) and the buildings (899, 101, 102).
        Transform labs = new GameObject("Lab").transform;
        for (int i = 0; i < GameConfig.Lab.NameId.Length; i++)
        {
            // The labs sit one above another, as the camera moves between them.
            Transform lab = labs.Find("lab" + i);
            // Each lab sits 3.9 units below the one before, so lab 2 stands at y -7.8.
            lab.localPosition = new Vector3(0f, -3.9f * i, 0f);
            lab.gameObject.AddComponent<OptionData>().ID = i;
            lab.gameObject.AddComponent<SpriteRenderer>();
            // Lab i's rubbish sprite gets index 900 + i, so lab 0 gives 900.
            Sprite(lab.Find("rubbish"), 900 + i, game);
        }
        Transform buildings = new GameObject("Building").transform;
        Sprite(buildings.Find("mycompany"), 899, game);
        Sprite(buildings.Find("tech1"), 101, game);
        Sprite(buildings.Find("tech2"), 102, game);
    }

    private static void Sprite(Transform node, int index, Transform game)
    {
        // Every clickable sprite gets a renderer, an animator and a Touch2D that holds its index
        // and the Game root.
        node.gameObject.AddComponent<SpriteRenderer>();
        node.gameObject.AddComponent<Animator>();
        Touch2D touch = node.gameObject.AddComponent<Touch2D>();
        touch.index = index;
        touch.Game = game;
    }

    /// <summary>Sets each still empty public Transform or Camera field named like a node.</summary>
    private static void Wire(Component c, Dictionary<string, Transform> nodes)
    {
        // Only public instance fields are considered, and static ones are skipped.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(c) != null || !nodes.TryGetValue(f.Name, out Transform node)) continue;
            // A Transform field takes the node itself, while a Camera field takes the node's
            // Camera component, as for a field named UICamera.
            if (f.FieldType == typeof(Transform)) f.SetValue(c, node);
            else if (f.FieldType == typeof(Camera)) f.SetValue(c, node.GetComponent<Camera>());
        }
    }

    /// <summary>The node at path under parent, made active or inactive.</summary>
    private static Transform Node(Transform parent, string path, bool active)
    {
        // An empty path stands for the parent itself.
        Transform node = path == "" ? parent : parent.Find(path);
        node.gameObject.SetActive(active);
        return node;
    }

    /// <summary>An inactive list template "child" (OptionData.ID -99) under list.</summary>
    private static Transform Template(Transform parent, string list, string name = "child")
    {
        // The template is found under the list node, by default at ".../grid/child", and hidden
        // there.
        Transform child = Node(parent.Find(list), name, false);
        child.gameObject.AddComponent<OptionData>().ID = -99;
        return child;
    }
}
