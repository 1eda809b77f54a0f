// The host's part of Unity: builds what the game's scene held (objects, components and the fields
// that the game's scripts read), as the Unity editor had it set up. Numbers are the scene's.
using UnityEngine;

/// <summary>
/// Each helper below creates one object, names it and sets the fields the game's scripts read;
/// Build wires them into one scene.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The same name registers the builder and loads it, so both calls must agree.
    /// </summary>
    public const string Name = "Main";

    // Registers the scene (and the blank "Null" that ZCheckData loads) and loads it.
    public static void Start()
    {
        Engine.Reset();
        // Build is handed over, not called here; it runs when LoadScene asks for Name.
        Engine.AddScene(Name, Build);
        Engine.LoadScene(Name);
    }

    static GameObject Go(string name, GameObject parent, bool active = true)
    {
        // Parent is set before SetActive; an inactive object also hides its children from
        // activeInHierarchy, which Screen and GameObject.Find go by.
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject Go(string name, GameObject parent, Vector3 localPosition)
    {
        GameObject go = Go(name, parent);
        // Set after parenting, so the position is relative to the parent: Model i at (0, −1, 0)
        // under the player at y 1 sits at y 0.
        go.transform.localPosition = localPosition;
        return go;
    }

    static UILabel Label(string name, GameObject parent, string text)
    {
        // Labels are always built active; Screen lists them once their text is not empty.
        UILabel label = Go(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    // A button object named after its handler; the click calls the handler on the target.
    static GameObject Button(string name, GameObject parent, GameObject target, string function = null, bool active = true)
    {
        GameObject go = Go(name, parent, active);
        UIButtonMessage message = go.AddComponent<UIButtonMessage>();
        message.target = target;
        // With no function the object's own name is the handler: Button("ButtonStop", game, root)
        // calls ButtonStop on GUICamera, while SkateboardButtonAdd passes "ButtonAdd". A null
        // target makes UIButtonMessage send to the button itself.
        message.functionName = function ?? name;
        return go;
    }

    static Animation Clips(GameObject go, params object[] namesAndLengths)
    {
        Animation ani = go.AddComponent<Animation>();
        // Arguments come as name, length pairs and need an even count; each length must be a boxed
        // float such as 1f, since unboxing an int to float throws.
        for (int i = 0; i < namesAndLengths.Length; i += 2)
            ani.AddClip(new AnimationClip { length = (float)namesAndLengths[i + 1] }, (string)namesAndLengths[i]);
        return ani;
    }

    static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static RemoveProp Remover(string name, GameObject player, GameMain gameMain, float z, Vector3 size, params PropType[] types)
    {
        // A child of the player at local z, so it moves with it: −6 and −9 lie behind, 5 ahead.
        GameObject go = Go(name, player, new Vector3(0, 0, z));
        Box(go, Vector3.zero, size, true);
        RemoveProp remove = go.AddComponent<RemoveProp>();
        remove.propType = types;
        remove.gameMain = gameMain;
        return remove;
    }

    // A carousel of items (characters or skateboards): each item selects itself when clicked.
    static ShowObject Carousel(string name, int count, ShowObject.ShowType type, bool selectable)
    {
        // Carousel roots have no parent and stand at z −20, where the menu camera faces.
        GameObject root = Go(name, null, new Vector3(0, 0, -20));
        ShowObject show = root.AddComponent<ShowObject>();
        show.showType = type;
        show.showObject = new ZItem[count];
        for (int i = 0; i < count; i++)
        {
            // Item names drop "Show" and add the index: PlayerShow gives Player0 to Player5,
            // BoardShow gives Board0 to Board7.
            GameObject item = Go(name.Replace("Show", "") + i, root);
            ZItem z = item.AddComponent<ZItem>();
            z.indext = i;
            // The three state children get fixed suffixes that Screen reports once just one is
            // active; all three start active, so no mark shows until two are turned off.
            z.object_State = new[] { Go(item.name + "Locked", item), Go(item.name + "Owned", item), Go(item.name + "Selected", item) };
            z.object_Lock = Go(item.name + "Lock", item);
            if (selectable)
            {
                // The UIButtonMessage is what makes Host.Click send OnClick to the item; the
                // ZButtonMessage holds the carousel root, ButtonSelect and the item's index.
                item.AddComponent<UIButtonMessage>();
                ZButtonMessage select = item.AddComponent<ZButtonMessage>();
                select.target = root;
                select.function = "ButtonSelect";
                select.indext = i;
            }
            show.showObject[i] = z;
        }
        return show;
    }

    static Prop PropPrefab(string name, GameObject root, PropType type, Vector3 center, Vector3 size, float speed = 0)
    {
        GameObject go = Go(name, root);
        Prop prop = go.AddComponent<Prop>();
        prop.propType = type;
        prop.speed = speed;
        // Every prop's box is a trigger except a car's, which is solid.
        prop.collider = Box(go, center, size, type != PropType.Car);
        // Empty arrays, not null, for the lists this scene gives no entries.
        prop.collider_Object = new Collider[0];
        prop.goldPoint = new Vector3[0];
        prop.meshRenderer = go.AddComponent<MeshRenderer>();
        prop.showParticle = Go(name + "Particle", go).AddComponent<ParticleSystem>();
        return prop;
    }

    public static void Build()
    {
        // Lanes, left to right.
        var lanes = new[] { Go("Lane0", null, new Vector3(-2.5f, 0, 0)), Go("Lane1", null, Vector3.zero), Go("Lane2", null, new Vector3(2.5f, 0, 0)) };

        // The carousels in the menu scene (before the player's own skateboard, so ShowObject.Instance is the characters').
        ShowObject playerShow = Carousel("PlayerShow", 6, ShowObject.ShowType.Player, true);
        playerShow.control_Direction = true;
        ZRotation spin = playerShow.gameObject.AddComponent<ZRotation>();
        spin.y = true;
        spin.speed = 30;
        ShowObject skateboardShow = Carousel("SkateboardShow", 8, ShowObject.ShowType.Skateboard, true);

        // The player, standing on the road: its controller's box reaches from y 0 to 2.
        GameObject player = Go("Player", null, new Vector3(0, 1, 0));
        player.tag = "Player";
        CharacterController controller = player.AddComponent<CharacterController>();
        GameMain gameMain = player.AddComponent<GameMain>();
        PlayerControl control = player.AddComponent<PlayerControl>();
        PlayerChange change = player.AddComponent<PlayerChange>();
        foreach (ShowObject show in new[] { playerShow, skateboardShow })
        {
            show.gameMain = gameMain;
            show.target = player;
            // Both carousels send their choice to the player object, one to SelectPlayer and one
            // to SelectSkateboard.
            show.functionName = show == playerShow ? "SelectPlayer" : "SelectSkateboard";
        }

        control.controller = controller;
        control.gravityDown = 20;
        control.startSpeed = 10;
        control.jumpVelocity = 8;
        control.toObject = lanes;
        control.gameMain = gameMain;

        change.gameMain = gameMain;
        change.playerControl = control;
        // Six models, one per PlayerShow item; the skateboard list stays empty while each model
        // gets its own bone.
        change.showPlayer = new GameObject[6];
        change.showSkateboard = new GameObject[0];
        change.showSkateboardBone = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            change.showPlayer[i] = Go("Model" + i, player, new Vector3(0, -1, 0));
            Clips(change.showPlayer[i], "StartNormal", 1f, "Start", 0.5f, "Normal", 1f, "Run", 0.6f, "Left", 0.3f, "Right", 0.3f,
                "Up_0", 0.8f, "Up_1", 0.8f, "Up_2", 1.2f, "Down_0", 0.8f, "Down_1", 0.8f, "Die_0", 1f, "Die_1", 1f, "Die_2", 1f, "Die_3", 1f);
            // The bone sits 0.1 above its model's feet.
            change.showSkateboardBone[i] = Go("Model" + i + "Bone", change.showPlayer[i], new Vector3(0, 0.1f, 0));
        }
        // The one skateboard hangs on model 0's bone only.
        change.skateboard = Go("Skateboard", change.showSkateboardBone[0]);
        // Not selectable, so its items carry no buttons; it is reparented and zeroed so the boards
        // sit on the skateboard instead of at the carousel's z −20.
        ShowObject boards = Carousel("BoardShow", 8, ShowObject.ShowType.Null, false);
        boards.gameMain = gameMain;
        boards.transform.parent = change.skateboard.transform;
        boards.transform.localPosition = Vector3.zero;

        gameMain.playerControl = control;
        gameMain.addGoldShow = Go("AddGoldShow", player).AddComponent<ParticleSystem>();
        gameMain.playerChange = change;
        gameMain.showSkateboard = boards;
        gameMain.showObject = new[] { playerShow, skateboardShow };
        gameMain.particleAccelerate = Go("AccelerateFire", player).AddComponent<ParticleSystem>();
        gameMain.particle_Invincible = Go("InvincibleParticle", player).AddComponent<ParticleSystem>();
        // Built inactive; Screen adds its name to the player line only while it is active.
        gameMain.invincible_Object = Go("Invincible", player, false);

        // Behind the player: one counts the barriers and cars it passes (CheckTask reads it), one takes back the rest.
        RemoveProp counter = Remover("RemoveProp", player, gameMain, -6, new Vector3(12, 8, 1), PropType.Down, PropType.Jump, PropType.Car);
        Remover("RemoveAll", player, gameMain, -9, new Vector3(12, 20, 1));
        // Around the player, on after a relive and while boosting: takes back the props near it.
        gameMain.remProp = Remover("remProp", player, gameMain, 5, new Vector3(12, 8, 20)).GetComponent<BoxCollider>();
        gameMain.remPropAccelerate = Remover("remPropAccelerate", player, gameMain, 5, new Vector3(12, 8, 20)).GetComponent<BoxCollider>();
        // Disabled until the game enables them.
        gameMain.remProp.enabled = false;
        gameMain.remPropAccelerate.enabled = false;

        // The shadow follows the player on the ground; the road and the camera go with it.
        GameObject shadow = Go("Shadow", null, new Vector3(0, 0.01f, 0));
        shadow.AddComponent<FloowShadow>().target = player;
        // Centre −0.5 and height 1 put the road's top at y 0, where the player's controller box
        // starts.
        GameObject road = Go("Road", null, new Vector3(0, -0.5f, 0));
        Box(road, Vector3.zero, new Vector3(30, 1, 400), false);
        road.AddComponent<FlowMove>().targetObject = shadow;
        Floor floor = road.AddComponent<Floor>();
        // The two points lie at the box's ends, z ±200 of its 400 length, with y half its height
        // of 1.
        floor.showPoint = new[] { new Vector3(0, 0.5f, -200), new Vector3(0, 0.5f, 200) };
        // Half the box's 30 by 400.
        road.AddComponent<ZMesh>().size = new Vector2(15, 200);

        // A child of the shadow, 4 up and 6 behind, so it moves along with it.
        GameObject cameraObject = Go("Camera", shadow, new Vector3(0, 4, -6));
        StartCamera startCamera = cameraObject.AddComponent<StartCamera>();
        startCamera.gameRotation = Quaternion.Euler(15, 0, 0);
        // The menu rotation turns it 180° about y to face −z, toward the carousels at z −20; the
        // game rotation looks forward, 15° down.
        startCamera.menuRotation = Quaternion.Euler(10, 180, 0);
        cameraObject.transform.rotation = startCamera.menuRotation;
        gameMain.startCamera = startCamera;

        // The props: prefab templates under an inactive root, and their pools.
        GameObject prefabs = Go("Prefabs", null, false);
        PropCenter propCenter = Go("PropCenter", null).AddComponent<PropCenter>();
        Prop fly = PropPrefab("Fly", prefabs, PropType.Fly, new Vector3(0, 0.5f, 0), new Vector3(2, 1, 3));
        fly.goldCount = 8;
        fly.centerPoint = new Vector3(0, -6, 8);
        fly.showState = new Vector3(0, 4, 0);
        // Called once its goldCount, centerPoint and showState are set.
        fly.ShowState();
        // Order matters: 12 templates for the 12 pools, Gold at index 9. Jump's box spans y 0 to 1
        // and Down's y 1.25 to 2.75, overlapping the top of the player's 0-to-2 box.
        propCenter.propPrefabs = new[]
        {
            fly,
            PropPrefab("Car1", prefabs, PropType.Car, new Vector3(0, 1, 0), new Vector3(2, 2, 4), 5),
            PropPrefab("Car2", prefabs, PropType.Car, new Vector3(0, 1, 0), new Vector3(2, 2, 4), 3),
            PropPrefab("Car3", prefabs, PropType.Car, new Vector3(0, 1.25f, 0), new Vector3(2, 2.5f, 5), 4),
            PropPrefab("Car4", prefabs, PropType.Car, new Vector3(0, 1, 0), new Vector3(2, 2, 4), 6),
            PropPrefab("Car5", prefabs, PropType.Car, new Vector3(0, 1.5f, 0), new Vector3(2, 3, 6), 2),
            PropPrefab("Jump", prefabs, PropType.Jump, new Vector3(0, 0.5f, 0), new Vector3(2, 1, 0.5f)),
            PropPrefab("Down", prefabs, PropType.Down, new Vector3(0, 2, 0), new Vector3(2, 1.5f, 0.5f)),
            PropPrefab("Magnet", prefabs, PropType.Magnet, new Vector3(0, 1, 0), Vector3.one),
            PropPrefab("Gold", prefabs, PropType.Gold, Vector3.zero, Vector3.one),
            PropPrefab("Accelerate", prefabs, PropType.Accelerate, new Vector3(0, 1, 0), Vector3.one),
            PropPrefab("InvincibleProp", prefabs, PropType.Invincible, new Vector3(0, 1, 0), Vector3.one),
        };
        // Index 9 is Gold in the list above; inserting a template before it would spin another
        // prop.
        ZRotation goldSpin = propCenter.propPrefabs[9].gameObject.AddComponent<ZRotation>();
        goldSpin.y = true;
        goldSpin.speed = 180;
        propCenter.player = control;
        propCenter.gameMain = gameMain;
        propCenter.saveProp = new SaveProp[12];
        // One SaveProp per template, all made up front so none of the 12 is null.
        for (int i = 0; i < 12; i++) propCenter.saveProp[i] = new SaveProp();

        Go("ZSound", null).AddComponent<ZSound>();
        ZCheckData check = Go("ZCheckData", null).AddComponent<ZCheckData>();
        check.endTime = new[] { 2027, 12, 31 };
        check.sceneName = "Null";

        // BuildGui takes the carousel objects so their Add and Reduce buttons can target them.
        GUICamera gui = BuildGui(gameMain, player, playerShow.gameObject, skateboardShow.gameObject);
        CheckTask checkTask = Go("CheckTask", null).AddComponent<CheckTask>();
        checkTask.guiCamera = gui;
        checkTask.gameMain = gameMain;
        checkTask.propCenter = propCenter;
        checkTask.playerControl = control;
        // The counter behind the player, the one for Down, Jump and Car props.
        checkTask.removeProp = counter;
        // These links run both ways, so they are set only once both the GUI and CheckTask exist.
        gui.checkTask = checkTask;
        gameMain.guiCamera = gui;
        control.guiCamera = gui;
    }

    static GUICamera BuildGui(GameMain gameMain, GameObject player, GameObject playerShow, GameObject skateboardShow)
    {
        // AndroidJavaObject's replies look this object up by the name GUICamera, and most buttons
        // target it, so their handlers run here.
        GameObject root = Go("GUICamera", null);
        GUICamera gui = root.AddComponent<GUICamera>();
        gui.gameMain = gameMain;

        // Panel_Start and Panel_Particle are the only panels under the root built active, so the
        // first screen shows them.
        gui.panel_Start = Go("Panel_Start", root);
        gui.Sprite_Start = Go("Sprite_Start", gui.panel_Start);
        gui.Button_Start = Go("Button_Start", gui.panel_Start);

        GameObject menu = gui.panelMenu = Go("Panel_Menu", root, false);
        gui.menu_Gold = Label("menu_Gold", menu, "0");
        // Each button is named after the GUICamera method it calls.
        foreach (string name in new[] { "ButtonStartGame", "ButtonOptationOpen", "ButtonSelectPlayerOpen", "ButtonSelectSkateboardOpen",
            "ButtonShopOpen", "ButtonTask", "ButtonsurAdsOpen", "MoreGame" })
            Button(name, menu, root);
        gui.button_Ad = Go("Button_Ad", menu, false);
        // Active itself but under the inactive menu, so it shows only with the menu.
        gui.panel_SurtAds = Go("Panel_SurtAds", menu);
        Button("ButtonsurAdsClose", gui.panel_SurtAds, root);
        // The sponsor character (player 1).
        UITest0 sponsor = Go("Sponsor", menu).AddComponent<UITest0>();
        sponsor.go0 = Go("UITest", menu);
        UITest sponsorClick = sponsor.go0.AddComponent<UITest>();
        // A fresh event with GameMain.OnClicked0 as its one listener.
        sponsorClick.m_Event = new UnityEngine.Events.UnityEvent();
        sponsorClick.m_Event.AddListener(gameMain.OnClicked0);
        sponsor.go0.AddComponent<TestQUALAZO>();
        // No target, so the button's own object gets ButtonSelect0; the ZButtonMessage beside it
        // selects player 1 on the Player object.
        sponsor.go1 = Button("ButtonSelect0", menu, null, "ButtonSelect0");
        ZButtonMessage select0 = sponsor.go1.AddComponent<ZButtonMessage>();
        select0.uiBut = sponsor.go1.GetComponent<UIButtonMessage>();
        select0.target = player;
        select0.function = "SelectPlayer";
        select0.indext = 1;
        sponsor.go2 = Label("SponsorOwned", menu, "已拥有").gameObject;
        sponsor.go2.SetActive(false);
        UITest1 notice1 = Go("UITest1", menu).AddComponent<UITest1>();
        notice1.uuu = Label("UUU", notice1.gameObject, "公测").gameObject;
        // Targets the notice object itself, not GUICamera.
        Button("UUUClose", notice1.gameObject, notice1.gameObject);

        GameObject game = gui.panelGame = Go("Panel_Game", root, false);
        gui.game_Score = Label("game_Score", game, "0");
        gui.game_Gold = Label("game_Gold", game, "0");
        Button("ButtonStop", game, root);
        Button("ButtonShowBar", game, root);
        ShowBar bar = Go("ShowBar", game).AddComponent<ShowBar>();
        // The slider sits on the ShowBar object itself, so Screen lists its value under "ShowBar".
        bar.slider = bar.gameObject.AddComponent<UISlider>();
        bar.fullSprite = Go("ShowBarFull", bar.gameObject).AddComponent<UISprite>();
        gameMain.showBar = bar;
        gui.startAccelearteObject = Button("ButtonStartAccelearte", game, root);
        gui.startAccelearteObject.transform.localPosition = new Vector3(300, -200, 0);

        gui.panelStop = Go("Panel_Stop", root, false);
        foreach (string name in new[] { "ButtonContinue", "ButtonStopClose", "ButtonMenu" }) Button(name, gui.panelStop, root);

        gui.panelOptation = Go("Panel_Optation", root, false);
        Button("ButtonOptationClose", gui.panelOptation, root);
        Button("Button_ChangeSoundState", gui.panelOptation, root);
        gui.soundSwitch = new StatusSwitch[2];
        for (int i = 0; i < 2; i++)
        {
            string name = i == 0 ? "Music" : "Effects";
            StatusSwitch icon = gui.soundSwitch[i] = Go(name + "Switch", gui.panelOptation).AddComponent<StatusSwitch>();
            // Index 0 is off and index 1 on, for each of Music and Effects.
            icon.showObject = new[] { Label(name + "Off", icon.gameObject, name + " off").gameObject, Label(name + "On", icon.gameObject, name + " on").gameObject };
        }

        gui.panelPlayer = Go("Panel_Player", root, false);
        // These call ButtonAdd and ButtonReduce on the carousels themselves; the skateboard pair
        // has other names because Host.Click finds objects by name.
        Button("ButtonAdd", gui.panelPlayer, playerShow);
        Button("ButtonReduce", gui.panelPlayer, playerShow);
        Button("ButtonSelectPlayerClose", gui.panelPlayer, root);
        gui.panelSkateboard = Go("Panel_Skateboard", root, false);
        Button("SkateboardButtonAdd", gui.panelSkateboard, skateboardShow, "ButtonAdd");
        Button("SkateboardButtonReduce", gui.panelSkateboard, skateboardShow, "ButtonReduce");
        Button("ButtonSelectSkateboardClose", gui.panelSkateboard, root);

        GameObject shop = gui.panelShop = Go("Panel_Shop", root, false);
        Panel_Shop panelShop = shop.AddComponent<Panel_Shop>();
        panelShop.gameMain = gameMain;
        // The reward button and the taken label each get a sprite; the button's click goes to the
        // shop panel itself.
        panelShop.button_Reward = Button("Button_Reward", shop, shop).AddComponent<UISprite>();
        panelShop.button_HaveReward = Label("RewardTaken", shop, "已领取").gameObject.AddComponent<UISprite>();
        foreach (string name in new[] { "ShopOpenChest", "Pay9", "Pay49", "Pay100", "Pay150", "Pay290", "ButtonShopClose" }) Button(name, shop, root);

        GameObject relive = gui.panelRelive = Go("Panel_Relive", root, false);
        gui.label_ReliefTime = Label("label_ReliefTime", relive, "5");
        gui.label_Score = Label("label_Score", relive, "0");
        gui.endShowGold = new[] { Label("Price0", relive, "1500").gameObject, Label("Price1", relive, "3000").gameObject, Label("Price2", relive, "6000").gameObject };
        gui.coinButtonYes = Button("ButtonReliveYes", relive, root);
        gui.coinButtonNo = Button("ButtonReliveNo", relive, root);
        Button("BUttonReliveClose", relive, root);
        gui.panelAdsRelive = Go("Panel_AdsRelive", root, false);
        Button("ButtonAdsReliveClose", gui.panelAdsRelive, root);
        Button("Video_fuhuo", gui.panelAdsRelive, root);
        gui.panel_FreeRelive = Go("Panel_FreeRelive", root, false);
        Button("OnClickFreeReLifeButton", gui.panel_FreeRelive, root);
        Button("ButtonFreeReliveClose", gui.panel_FreeRelive, root);

        GameObject task = gui.panel_Task = Go("Panel_Task", root, false);
        gui.taskItem = new TaskItem[4];
        gui.newTaskItem = new TaskItem[4];
        for (int i = 0; i < 8; i++)
        {
            // i 0 to 3 give Task0 to Task3 at x 0, i 4 to 7 give NewTask0 to NewTask3 at x −600,
            // each row 100 lower: i 5 is NewTask1 at (−600, −100).
            TaskItem item = Go((i < 4 ? "Task" : "NewTask") + i % 4, task, new Vector3(i < 4 ? 0 : -600, -100 * (i % 4), 0)).AddComponent<TaskItem>();
            // Empty text, so Screen leaves the item out until text is set; the Ok marks start
            // hidden.
            item.showText = Label(item.gameObject.name + "Text", item.gameObject, "");
            item.showOk = Go(item.gameObject.name + "Ok", item.gameObject, false);
            if (i < 4) gui.taskItem[i] = item; else gui.newTaskItem[i % 4] = item;
        }
        Button("ButtonTaskClose", task, root);
        // The editor's tool that made the task list from one item.
        CreateItem taskList = Go("TaskList", root).AddComponent<CreateItem>();
        // Up to 4 items; the one built here is its first entry.
        taskList.max = 4;
        TaskItem first = Go("Task_Item_0", taskList.gameObject).AddComponent<TaskItem>();
        first.showText = Label("Task_Item_0Text", first.gameObject, "");
        taskList.haveObjectList.Add(first.gameObject);

        GameObject chest = gui.panel_Chest = Go("Panel_Chest", root, false);
        Panel_Chest panelChest = gui.panelChest = chest.AddComponent<Panel_Chest>();
        panelChest.gameMain = gameMain;
        panelChest.guiCamera = gui;
        // Open runs 1 s and Close 0.5 s.
        panelChest.ani = Clips(chest, "Open", 1f, "Close", 0.5f);
        panelChest.showReward = Go("Rewards", chest).AddComponent<TweenScale>();
        panelChest.rewardList = new GameObject[13];
        for (int i = 0; i < 13; i++)
        {
            // Index 0 is the gold entry, 1 to 5 number characters by i, 6 to 12 number skateboards
            // by i − 5, so 1 to 7; all start hidden.
            panelChest.rewardList[i] = Label("Reward" + i, panelChest.showReward.gameObject, i == 0 ? "金币" : i < 6 ? "角色" + i : "滑板" + (i - 5)).gameObject;
            panelChest.rewardList[i].SetActive(false);
        }
        panelChest.goldText = Label("ChestGold", chest, "");
        panelChest.showButton = Button("ButtonOpen", chest, chest);
        // Both buttons call ButtonOpen on the chest panel.
        panelChest.showButtonRe = Button("ButtonOpenNext", chest, chest, "ButtonOpen");

        GameObject end = gui.panel_End = Go("Panel_End", root, false);
        gui.end_Score = Label("end_Score", end, "0");
        gui.end_Gold = Label("end_Gold", end, "0");
        gui.end_Dis = Label("end_Dis", end, "0");
        // Two labels, the normal result first.
        gui.endObject = new[] { Label("EndNormal", end, "得分").gameObject, Label("NewRecord", end, "新纪录").gameObject };
        Button("ButtonEndMenu", end, root);

        gui.panel_Notice = Go("Panel_Notice", root, false);
        Button("ButtonNoticeClose", gui.panel_Notice, root);
        gui.panel_Gift = Go("Panel_Gift", root, false);
        Button("ButtonGiftClose", gui.panel_Gift, root);
        // Sent to the player object rather than GUICamera.
        Button("OnGetPlayer", gui.panel_Gift, player);
        gui.panel_Award = Go("Panel_Award", root, false);
        foreach (string name in new[] { "ButtonAwardGet", "ButtonAwardClose", "AddGold" }) Button(name, gui.panel_Award, root);
        gui.panel_TJJB = Go("Panel_TJJB", root, false);
        Button("AddTJJBGold", gui.panel_TJJB, root);
        Button("ButtonTJJBClose", gui.panel_TJJB, root);
        gui.panel_GetCoin = Go("Panel_GetCoin", root, false);
        gui.m_lable = Label("CoinText", gui.panel_GetCoin, "Coins: 0");
        Button("ButtonGetCoinClose", gui.panel_GetCoin, root);
        Button("freeCoins", gui.panel_GetCoin, root);

        Panel_Particle particle = gui.panel_Particle = Go("Panel_Particle", root).AddComponent<Panel_Particle>();
        particle.sprite_Invincible = Go("InvincibleFlash", particle.gameObject).AddComponent<UISprite>();
        // White with alpha 0, so the flash starts fully transparent.
        particle.sprite_Invincible.color = new Color(1, 1, 1, 0);

        GameObject prompt = Go("Panel_Prompt", root, false);
        gui.panel_Prompt = prompt.AddComponent<ZPanel_Prompt>();
        // Both call handlers on the prompt panel itself.
        Button("Button_Back", prompt, prompt);
        Button("Button_Pay", prompt, prompt);
        return gui;
    }
}
