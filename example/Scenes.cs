// The engine's part, scene side: builds the splash scene and the GamePlay level with each of the
// game's components where its code expects it. Art is blank placeholders named after their use.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds every scene object, prefab and placeholder asset in code and registers the two levels
/// with Host under the names "Splash" and "GamePlay"; Program calls Register before
/// Host.LoadLevelNow("Splash"), so the names are registered by then.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Next free spot of the grid that Element lays GUI elements on. It only grows during a build,
    /// and ScreenManagers sets it back to zero, so all screens of one GamePlay build share the
    /// count. None of their elements land on the same spot until 168 (14 by 12) slots are used;
    /// after that, positions repeat.
    /// </summary>
    static int miSlot;
    /// <summary>
    /// Static, so the same four Material instances serve every build of GamePlay. The ground boxes
    /// and GameManager._PathMaterial share the path material, and the coins and
    /// GameManager._CoinMaterial share the coin material, so a change made through GameManager
    /// shows on every ground box or coin at once.
    /// </summary>
    static Material mPathMaterial = new Material("Path"), mCoinMaterial = new Material("Coin");
    static Material mCrayonMaterial = new Material("Crayon"), mPlainMaterial = new Material("Plain");

    public static void Register()
    {
        // Both spellings map to layer 13, so a lookup by either name yields the same layer.
        LayerMask.AddName("hide", 13);
        LayerMask.AddName("Hide", 13);
        // Placeholder meshes for the keys "Mesh/PathPartXYUp51" to "Mesh/PathPartXZ110": numbers
        // 51 to 110 for each of the three sets, 180 meshes in all, each with four vertices and no
        // triangles.
        for (int i = 51; i <= 110; i++)
        {
            foreach (string set in new string[] { "PathPartXYUp", "PathPartXYDown", "PathPartXZ" })
            {
                Mesh mesh = new Mesh();
                mesh.name = set + i;
                mesh.vertices = new Vector3[] { new Vector3(0, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0) };
                Resources.Register("Mesh/" + set + i, mesh);
            }
        }
        Host.RegisterLevel("Splash", BuildSplash);
        Host.RegisterLevel("GamePlay", BuildGamePlay);
    }

    /// <summary>
    /// Parents first, then sets localPosition, so the position is relative to the parent, or world
    /// space when parent is null; components are added in the order given.
    /// </summary>
    static GameObject Obj(string name, Transform parent, Vector3 localPosition, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent;
        }
        go.transform.localPosition = localPosition;
        foreach (Type type in components)
        {
            go.AddComponent(type);
        }
        return go;
    }

    /// <summary>
    /// A rendered box with the shared plain material and a BoxCollider of the given size; trigger,
    /// tag and layer decide how the game's physics code sees it, e.g. tag "Path" on layer 9 for
    /// ground or "Obstacle" on layer 11.
    /// </summary>
    static GameObject Box(string name, Transform parent, Vector3 localPosition, Vector3 size, string tag, int layer, bool trigger)
    {
        GameObject go = Obj(name, parent, localPosition, typeof(MeshRenderer));
        go.renderer.material = mPlainMaterial;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        go.tag = tag;
        go.layer = layer;
        return go;
    }

    /// <summary>
    /// A GUI element at its own spot of a grid, so that no two elements overlap.
    /// </summary>
    static GameObject Element(string name, Transform screen, bool text, Type item)
    {
        // Example: slot 15 lies in column 15 % 14 = 1 and row 15 / 14 = 1, so its viewport spot is
        // x 0.05 + 0.065 = 0.115, y 0.04 + 0.08 = 0.12. The last column sits at x 0.895 and the
        // last row at y 0.92, both inside the screen.
        int slot = miSlot++;
        Vector3 position = new Vector3(0.05f + (slot % 14) * 0.065f, 0.04f + (slot / 14 % 12) * 0.08f, 1);
        // Both animation components get the grid spot as _EndPos; item is the GUIItemButton or
        // GUIItem component that ScreenPrefab asks for.
        GameObject go = Obj(name, screen, position, typeof(MenuItemEntryAnim), typeof(MenuItemExitAnim), item);
        go.GetComponent<MenuItemEntryAnim>()._EndPos = position;
        go.GetComponent<MenuItemExitAnim>()._EndPos = position;
        // Text elements get a GUIText, which Program's report prints in quotes. Images get a
        // texture named after the element, printed in brackets, e.g. [3_PlayBtn], and are shrunk
        // to 0.02 on each axis.
        if (text)
        {
            go.AddComponent<GUIText>().fontSize = 16;
        }
        else
        {
            go.AddComponent<GUITexture>().texture = new Texture2D(name);
            go.transform.localScale = new Vector3(0.02f, 0.02f, 1);
        }
        return go;
    }

    /// <summary>
    /// A screen prefab: its buttons by the names the code tests, then each public field of the
    /// screen filled with an element of its own, or with the button named in the map.
    /// </summary>
    static GameObject ScreenPrefab(string name, Type type, string buttons, string map, params GameObject[] extra)
    {
        // PrefabMode stays on for all objects made here and is switched off before returning.
        // Builders that add more prefab parts afterwards set it again themselves, as
        // ScreenManagers does after several ScreenPrefab calls.
        Host.PrefabMode = true;
        GameObject screen = new GameObject(name);
        Component manager = screen.AddComponent(type);
        // Name lookup for fields. It is filled with the buttons, then the extra objects under
        // their own names, then the aliases from map, in that order, so an alias can point at a
        // button or at an extra object.
        Dictionary<string, GameObject> byName = new Dictionary<string, GameObject>();
        foreach (string button in buttons.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            // Each button is an image element with a GUIItemButton, named exactly as given; this
            // name is what Program's tap, hold and drag commands look for.
            byName[button] = Element(button, screen.transform, false, typeof(GUIItemButton));
            if (button == "3_PlayBtn")
            {
                byName[button].AddComponent<PostEntryScale>();
            }
        }
        foreach (GameObject go in extra)
        {
            // Extra objects built outside the prefab become its children here.
            go.transform.parent = screen.transform;
            byName[go.name] = go;
        }
        // Each pair is "field=name"; e.g. "_PlayBtn=3_PlayBtn" makes the field _PlayBtn take the
        // 3_PlayBtn button instead of a new element. The name after "=" must already be in byName,
        // or the indexer throws KeyNotFoundException.
        foreach (string pair in map.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            byName[pair.Split('=')[0]] = byName[pair.Split('=')[1]];
        }
        // DeclaredOnly: fields inherited from a base class are skipped, and fields of types other
        // than those tested below are not set here.
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type t = field.FieldType;
            // Only GUIText fields and arrays get text elements; every other element made below is
            // an image.
            bool text = t == typeof(GUIText) || t == typeof(GUIText[]);
            if (t == typeof(Texture2D))
            {
                // A single texture is named after the field it fills.
                field.SetValue(manager, new Texture2D(field.Name));
            }
            else if (t == typeof(Texture2D[]))
            {
                // Six textures, all with the field's name; the zero array only sets the count, and
                // its values are ignored.
                field.SetValue(manager, Array.ConvertAll(new int[6], i => new Texture2D(field.Name)));
            }
            else if (t.IsArray && (t.GetElementType() == typeof(GUIText) || t.GetElementType() == typeof(GUITexture)))
            {
                // Six new elements named by the field name plus 0 to 5, each giving the component
                // of the array's element type.
                Array array = Array.CreateInstance(t.GetElementType(), 6);
                for (int i = 0; i < 6; i++)
                {
                    array.SetValue(Element(field.Name + i, screen.transform, text, typeof(GUIItem)).GetComponent(t.GetElementType()), i);
                }
                field.SetValue(manager, array);
            }
            else if (t == typeof(GUIText) || t == typeof(GUITexture) || t == typeof(Transform) || t == typeof(GameObject))
            {
                GameObject go;
                // A single field takes the object of the same name (a button, extra object or
                // alias) if there is one, else a new element named after the field. A Transform
                // field gets its transform, a GameObject field the object itself, and other types
                // the component of that type.
                if (!byName.TryGetValue(field.Name, out go))
                {
                    go = Element(field.Name, screen.transform, text, typeof(GUIItem));
                }
                field.SetValue(manager, t == typeof(GameObject) ? (object)go : t == typeof(Transform) ? go.transform : go.GetComponent(t));
            }
        }
        Host.PrefabMode = false;
        return screen;
    }

    static void BuildSplash()
    {
        // Splash has no ScreenManager, so Program's report prints the loaded level name in place
        // of screen names; the SplashScreen's runningTime is set to 5.
        Obj("Main Camera", null, new Vector3(0, 0, -10), typeof(Camera)).tag = "MainCamera";
        Obj("SplashScreen", null, Vector3.zero, typeof(SplashScreen)).GetComponent<SplashScreen>().runningTime = 5f;
        Obj("ExternalInterfaceHandler", null, Vector3.zero, typeof(ExternalInterfaceHandler));
    }

    /// <summary>
    /// The three screen managers and every screen prefab, by the names the code loads.
    /// </summary>
    static ScreenManager[] ScreenManagers()
    {
        // Back to the grid's first spot for each build of the screens.
        miSlot = 0;
        // The one "empty" prefab is placed in the screen list of all three managers; the other and
        // pop-up managers start on it.
        GameObject empty = ScreenPrefab("empty", typeof(EmptyscreenManager), "", "");
        // The first string names the buttons to create; the second maps screen fields onto them.
        GameObject mainMenu = ScreenPrefab("MainMenu", typeof(MainMenuScreenHandler),
            "3_RemoveAds 3_LeatherBoard 3_Achievement 3_PlayBtn 2_UnlockBtn 3_SelectCar 1_FreeCoinsBtn 4_ResetData Sound_on Sound_off 3_SettingsBtn",
            "_PlayBtn=3_PlayBtn _RemoveAdsBtn=3_RemoveAds _SettingBtn=3_SettingsBtn _HighScroreBtn=3_LeatherBoard _GameCenterBtn=3_Achievement _Coinsbtn=1_FreeCoinsBtn");
        GameObject carSelection = ScreenPrefab("CarSelection", typeof(NewMainMenuScreenHandler),
            "3_RemoveAds 3_LeatherBoard 3_Achievement 3_PlayBtn 3_BackBtn 3_NextCarBtn 3_PrevCarBtn 3_UnlockBtn 1_FreeCoinsBtn Sound_on Sound_off 3_SettingsBtn 2_FuelUpgradeBtn 2_DamageUpgradeBtn",
            "_PlayBtn=3_PlayBtn _BackBtn=3_BackBtn _NextCarBtn=3_NextCarBtn _PrevCarBtn=3_PrevCarBtn _UnlockBtn=3_UnlockBtn _Coinsbtn=1_FreeCoinsBtn _RemoveAdsBtn=3_RemoveAds _FuelUpgradeBtn=2_FuelUpgradeBtn _DamageResistanceUpgradeBtn=2_DamageUpgradeBtn");
        GameObject customSelection = ScreenPrefab("CustomSelection", typeof(CustomSelectionScreenHandler),
            "2_NextpathBtn 2_PrevpathBtn 2_UnlockPath 3_NextCrayonBtn 3_PrevCrayonBtn 3_UnlockCrayon 4_PlayBtn 1_FreeCoinsBtn",
            "_PathSelectionNextBtn=2_NextpathBtn _PathSelectionPrevBtn=2_PrevpathBtn _PathUnlockBtn=2_UnlockPath _CrayonSelectionNextBtn=3_NextCrayonBtn _CrayonSelectionPrevBtn=3_PrevCrayonBtn _CrayonUnlockBtn=3_UnlockCrayon _PlayBtn=4_PlayBtn _Coinsbtn=1_FreeCoinsBtn");
        GameObject loading = ScreenPrefab("LoadingScreen", typeof(LoadingScreen), "", "");
        // ScreenPrefab switched PrefabMode off on return, so it is set again for the two brake
        // boxes, which are handed to the GamePlay prefab as extra objects.
        Host.PrefabMode = true;
        // Tagged "BtnBoost" at height 997, near the GUI camera that BuildGamePlay places at height
        // 1000, and 12 units apart left and right.
        GameObject leftBreak = Box("LeftBreak", null, new Vector3(-6, 997, -1), new Vector3(1.5f, 1.5f, 1), "BtnBoost", 0, false);
        GameObject rightBreak = Box("RightBreak", null, new Vector3(6, 997, -1), new Vector3(1.5f, 1.5f, 1), "BtnBoost", 0, false);
        // Each gets a material of its own in place of the shared plain one Box assigned.
        leftBreak.renderer.material = new Material("LeftBreak");
        rightBreak.renderer.material = new Material("RightBreak");
        GameObject gamePlay = ScreenPrefab("GamePlay", typeof(GamePlayScreenManager), "1_PauseBtn BGControllerButton 2_FullHealth 2_ManualBoost",
            "_LeftBreak=LeftBreak _RightBreak=RightBreak", leftBreak, rightBreak);
        gamePlay.GetComponent<GamePlayScreenManager>()._WaitingTime = 2f;
        GameObject gameOver = ScreenPrefab("GameOver", typeof(GameOverScreenHadler),
            "3_RestartBtn 3_ReviveBtn 3_MenuBtn 2_UnlockBtn 1_FreeCoinsBtn Sound_on Sound_off 3_ShareBtn",
            "_Restart=3_RestartBtn _HomeBtn=3_MenuBtn _RestartBtn=3_RestartBtn _ShareBtn=3_ShareBtn");
        GameObject store = ScreenPrefab("Store", typeof(StoreManager), "2_BackBtn 2_Coin1Btn 2_Coin2Btn 2_Coin3Btn 2_Coin4Btn 2_Coin5Btn 2_Coin6Btn", "");
        GameObject settings = ScreenPrefab("Settings", typeof(SettingsScreenManager), "2_Back 2_TiltControl 2_TouchControl", "");
        // Set again after ScreenPrefab reset it: three slider rows are added to the Settings
        // prefab after it was built.
        Host.PrefabMode = true;
        // Knob names come from the enum names, e.g. "musicSlider", "sfxSlider" and
        // "CaliBerationSlider", which a drag command can use.
        HorozontalSlider.SliderType[] types = { HorozontalSlider.SliderType.music, HorozontalSlider.SliderType.sfx, HorozontalSlider.SliderType.CaliBeration };
        for (int i = 0; i < 3; i++)
        {
            // Rows at y 0.48, 0.56 and 0.64, each with the knob at x 0.5 between its left part at
            // 0.2 and its right part at 0.71.
            float y = 0.48f + i * 0.08f;
            GameObject knob = Obj(types[i] + "Slider", settings.transform, new Vector3(0.5f, y, 1), typeof(GUITexture), typeof(MenuItemExitAnim), typeof(HorozontalSlider));
            knob.transform.localScale = new Vector3(0.02f, 0.03f, 1);
            knob.GetComponent<GUITexture>().texture = new Texture2D("SliderKnob");
            HorozontalSlider slider = knob.GetComponent<HorozontalSlider>();
            slider.sliderType = types[i];
            slider.leftTexture = Obj(types[i] + "Left", settings.transform, new Vector3(0.2f, y, 1), typeof(GUITexture)).GetComponent<GUITexture>();
            slider.rightTexture = Obj(types[i] + "Right", settings.transform, new Vector3(0.71f, y, 1), typeof(GUITexture)).GetComponent<GUITexture>();
        }
        Host.PrefabMode = false;
        GameObject pause = ScreenPrefab("Pause", typeof(PauseScreenManager), "2_HomeBtn 2_RestartBtn 2_ResumeBtn 2_TiltControl 2_TouchControl", "");
        GameObject continueScreen = ScreenPrefab("Continue", typeof(ContinueScreenManager), "2_YesBtn 2_NoBtn 1_FreeCoinsBtn", "");
        GameObject crashed = ScreenPrefab("CrashedPopup", typeof(CrashedPop), "", "");
        GameObject scoreIncreaser = ScreenPrefab("ScoreIncreaser", typeof(ScoreIncreaser), "", "");
        GameObject highScore = ScreenPrefab("HighstScorePopUp", typeof(HighestScorePop), "", "");
        // Element does not touch PrefabMode, so it is set here around the extra image of the
        // high-score pop-up. The shift down comes after Element stored the grid spot as _EndPos,
        // so that end position is still the on-screen spot.
        Host.PrefabMode = true;
        // Its one image enters from below the screen; the pop-up closes once the image has arrived.
        Element("NewBest", highScore.transform, false, typeof(GUIItem)).transform.position += new Vector3(0, -1, 0);
        Host.PrefabMode = false;
        GameObject tutorial = ScreenPrefab("TueTorialPopUp", typeof(TuetorialPopUp), "", "");
        GameObject noCoins = ScreenPrefab("UDontHaveCoins", typeof(NotHaveEnoughCoinsPopUp), "", "");
        GameObject nextMultiplier = ScreenPrefab("NextMultiplier", typeof(NextMultiplierPopUp), "", "");

        // Three managers, one per layer of screens: main starts on MainMenu, and the other two on
        // "empty". Report prints their current screen names in scene order, joined by " | ".
        ScreenManager main = Obj("ScreenManager", null, Vector3.zero, typeof(ScreenManager)).GetComponent<ScreenManager>();
        main._Screens = new GameObject[] { mainMenu, carSelection, customSelection, loading, gamePlay, gameOver, empty };
        main._FirstScreen = "MainMenu";
        ScreenManager other = Obj("OtherScreenManager", null, Vector3.zero, typeof(ScreenManager)).GetComponent<ScreenManager>();
        other._Screens = new GameObject[] { store, settings, pause, continueScreen, crashed, scoreIncreaser, empty };
        other._FirstScreen = "empty";
        ScreenManager popUp = Obj("PopUpScreenManager", null, Vector3.zero, typeof(ScreenManager)).GetComponent<ScreenManager>();
        popUp._Screens = new GameObject[] { highScore, tutorial, noCoins, nextMultiplier, empty };
        popUp._FirstScreen = "empty";
        // BuildGamePlay and PopupManger's setup pick managers from this array by index, so the
        // order main, other, pop-up matters.
        return new ScreenManager[] { main, other, popUp };
    }

    /// <summary>
    /// A truck prefab: body, roof, wheels and the scripts that ride on it.
    /// </summary>
    static GameObject Truck(string name)
    {
        Host.PrefabMode = true;
        // Body box at (5, 0.5, 0), 3 by 1 by 1, tagged "Player" on layer 10, with a Rigidbody and
        // the five game scripts on the body itself.
        GameObject truck = Box(name, null, new Vector3(5, 0.5f, 0), new Vector3(3, 1, 1), "Player", 10, false);
        truck.AddComponent<Rigidbody>();
        foreach (Type type in new Type[] { typeof(CarController), typeof(ScoreHandler), typeof(CountRotation), typeof(CarDamageHandler), typeof(BoostHandler) })
        {
            truck.AddComponent(type);
        }
        // The roof is a trigger on the same layer, carrying TruckTopCollision.
        Box("Roof", truck.transform, new Vector3(0, 1.2f, 0), new Vector3(1.6f, 0.4f, 1), "Untagged", 10, true).AddComponent<TruckTopCollision>();
        // Two wheels at x -1 and 1. Each has a visible wheel, a separate WheelCollider object 0.3
        // higher, and a socket offset 0.5 along z.
        foreach (float x in new float[] { -1f, 1f })
        {
            WheelController wheel = Obj("Wheel", truck.transform, new Vector3(x, -0.5f, 0), typeof(MeshRenderer), typeof(WheelController)).GetComponent<WheelController>();
            wheel._WheelCollider = Obj("WheelCollider", truck.transform, new Vector3(x, -0.2f, 0), typeof(WheelCollider)).GetComponent<WheelCollider>();
            wheel._WheelSoccer = Obj("WheelSocket", truck.transform, new Vector3(x, -0.5f, 0.5f)).transform;
            // 1 << 9 = 512, the mask bit of layer 9, the layer Tile gives every ground box.
            wheel._Layer = 1 << 9;
        }
        Host.PrefabMode = false;
        return truck;
    }

    /// <summary>
    /// A tile of path segments, each 40.96 long: ground tagged "Path" with a kicker before a gap,
    /// then under "EnvironMent/Collider" the coins, fuel and (on hard segments) obstacles.
    /// </summary>
    static GameObject Tile(string name, int segments, bool hard)
    {
        Host.PrefabMode = true;
        GameObject tile = new GameObject(name);
        // Tile root at y -100, with segment s at x 40.96 * s; e.g. segment 3 starts at 122.88.
        tile.transform.position = new Vector3(0, -100, 0);
        for (int s = 0; s < segments; s++)
        {
            Transform segment = Obj("Segment" + s, tile.transform, new Vector3(40.96f * s, 0, 0)).transform;
            // Triples of start, end and top height: flat ground to 24, a ramp of 1-wide steps
            // rising 0.6 each up to 3.6 at 30, no ground from 30 to 36, then flat again to 40.96.
            float[] ground = { 0, 24, 0, 24, 25, 0.6f, 25, 26, 1.2f, 26, 27, 1.8f, 27, 28, 2.4f, 28, 29, 3, 29, 30, 3.6f, 36, 40.96f, 0 };
            for (int g = 0; g < ground.Length; g += 3)
            {
                // Each box is 4 high and centered 2 below its top, so its top face sits at the
                // given height; e.g. (29, 30, 3.6) gives a 1-wide box centered at x 29.5, y 1.6.
                Box("Ground", segment, new Vector3((ground[g] + ground[g + 1]) / 2, ground[g + 2] - 2, 0),
                    new Vector3(ground[g + 1] - ground[g], 4, 4), "Path", 9, false).renderer.material = mPathMaterial;
            }
            // Pickups and obstacles live under EnvironMent/Collider, with Obstacles_Handler on the
            // Collider object.
            Transform collider = Obj("Collider", Obj("EnvironMent", segment, Vector3.zero).transform, Vector3.zero, typeof(Obstacles_Handler)).transform;
            // Three coins at x 8, 10 and 12, one unit up, tagged "Coin" on layer 12; one fuel
            // pickup at x 16 tagged "Fuel1" on the same layer.
            for (int c = 0; c < 3; c++)
            {
                GameObject coin = Obj("Coin", collider, new Vector3(8 + 2 * c, 1, 0), typeof(MeshRenderer), typeof(CoinCollectionHandler));
                coin.renderer.material = mCoinMaterial;
                coin.tag = "Coin";
                coin.layer = 12;
            }
            {
                GameObject fuel = Obj("Fuel", collider, new Vector3(16, 1, 0), typeof(MeshRenderer), typeof(FuelCollectionHandler));
                fuel.tag = "Fuel1";
                fuel.layer = 12;
            }
            // Hard segments get one obstacle at x 8, a kinematic trigger box tagged "Obstacle" on
            // layer 11, also listed on an Obstacle component of its segment.
            if (hard)
            {
                GameObject obstacle = Box("Obstacle", collider, new Vector3(8, 0.4f, 0), new Vector3(0.8f, 0.8f, 1), "Obstacle", 11, true);
                obstacle.AddComponent<Rigidbody>().isKinematic = true;
                segment.gameObject.AddComponent<Obstacle>()._Obstacles = new Transform[] { obstacle.transform };
            }
            else if (segments == 15 && s % 3 == 0)
            {
                // Only non-hard tiles with 15 segments, the easy and medium ones here, get a
                // ColliderHandler pickup, on segments 0, 3, 6, 9 and 12.
                Box("PickUp", segment, new Vector3(4, 0.3f, 0), new Vector3(0.5f, 0.5f, 1), "Coin", 12, true).AddComponent<ColliderHandler>();
            }
        }
        Host.PrefabMode = false;
        return tile;
    }

    /// <summary>
    /// The first tile of an environment: scenery, not indexed by PathHandler. Its root is at the
    /// origin, as MeshCombination needs to bake its parts in world space where they stand.
    /// </summary>
    static GameObject Scenery()
    {
        Host.PrefabMode = true;
        // Two quad hills at x 0 and 10, 5 behind the track, and a WindFan with WheelRotaion, all
        // under one root carrying MeshCombination.
        GameObject scenery = Obj("Scenery", null, Vector3.zero, typeof(MeshFilter), typeof(MeshRenderer), typeof(MeshCombination));
        for (int i = 0; i < 2; i++)
        {
            GameObject hill = Obj("Hill", scenery.transform, new Vector3(10 * i, 2, 5), typeof(MeshFilter), typeof(MeshRenderer));
            hill.renderer.material = mPlainMaterial;
            hill.GetComponent<MeshFilter>().sharedMesh = Quad();
        }
        Obj("WindFan", scenery.transform, new Vector3(6, 3, 5), typeof(MeshRenderer), typeof(WheelRotaion));
        Host.PrefabMode = false;
        return scenery;
    }

    /// <summary>
    /// Unit square in the XY plane made of the triangles (0,1,2) and (2,1,3), with normals toward
    /// +z and UVs equal to the corner positions; each call makes a new Mesh.
    /// </summary>
    static Mesh Quad()
    {
        Mesh mesh = new Mesh();
        mesh.vertices = new Vector3[] { new Vector3(0, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0) };
        mesh.normals = new Vector3[] { Vector3.forward, Vector3.forward, Vector3.forward, Vector3.forward };
        mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 0), new Vector2(1, 1) };
        mesh.triangles = new int[] { 0, 1, 2, 2, 1, 3 };
        return mesh;
    }

    static void BuildGamePlay()
    {
        GameObject gameManagerObject = Obj("GameManager", null, Vector3.zero, typeof(GameManager), typeof(QualityManager));
        // GarbageCollectManager is looked up by name in the Game assembly at run time, not by
        // typeof.
        gameManagerObject.AddComponent(Type.GetType("GarbageCollectManager, Game"));
        GameManager gameManager = gameManagerObject.GetComponent<GameManager>();
        // The screens and their three managers come first and are handed to GameManager in the
        // order ScreenManagers returns them.
        ScreenManager[] screenManagers = ScreenManagers();
        gameManager._ScreenManager = screenManagers[0];
        gameManager._otherScreenManager = screenManagers[1];
        gameManager._popUpScreen = screenManagers[2];

        // The main camera starts at (0, 2, -10). The GUI camera sits 1000 above, where the touch
        // pads and brake boxes are placed, and is given to InputHandler below.
        GameObject mainCamera = Obj("Main Camera", null, new Vector3(0, 2, -10), typeof(Camera), typeof(ResizeCamera), typeof(CameraFallow));
        mainCamera.tag = "MainCamera";
        GameObject guiCamera = Obj("GUICamera", null, new Vector3(0, 1000, -10), typeof(Camera));
        gameManager._guiCamera = guiCamera.GetComponent<Camera>();

        // Car i costs costs[i]; car 0 costs nothing and is the only car available at first. The
        // same array also becomes GameManager._CarCost.
        int[] costs = { 0, 500, 1000, 2000, 3000, 5000 };
        gameManager._CarCost = costs;
        gameManager._CoinColor = new Color[] { Color.yellow, Color.red, Color.green, Color.blue, Color.white, new Color(1, 0.5f, 0) };
        gameManager._NextUnlock = 1;
        gameManager._Carmanager = new CarManager();
        gameManager._Carmanager._Cars = new List<Car>();
        for (int i = 0; i < 6; i++)
        {
            Car car = new Car();
            // Each truck prefab is named by CarType's name for i; ToString gives the number itself
            // where CarType has no such member.
            car._CarBody = Truck(((CarType)i).ToString());
            car._CarTexture = new Texture2D("Car" + i);
            car._IsAvailable = i == 0;
            car._UnlockCost = costs[i];
            // Every car has the same upgrade costs: 50 for fuel and 40 for damage resistance.
            car._FuelUpgradeCost = 50;
            car._DamageResistanceUpgradeCost = 40;
            gameManager._Carmanager._Cars.Add(car);
        }
        // Four crayons and three paths; in each list only the first is available. Costs rise by
        // 200 and 300 per index: crayons 0, 200, 400, 600 and paths 0, 300, 600.
        gameManager._Crayon = new Crayon[4];
        for (int i = 0; i < 4; i++)
        {
            gameManager._Crayon[i] = new Crayon();
            gameManager._Crayon[i]._IsAvailable = i == 0;
            gameManager._Crayon[i]._UnlockCost = 200 * i;
            gameManager._Crayon[i]._CrayonImage = new Texture2D("Crayon" + i);
            gameManager._Crayon[i]._CrayonTexture = new Texture2D("CrayonTexture" + i);
            gameManager._Crayon[i]._PathTexture = new Texture2D("PathTexture" + i);
        }
        gameManager._Path = new Path[3];
        for (int i = 0; i < 3; i++)
        {
            gameManager._Path[i] = new Path();
            gameManager._Path[i]._IsAvailable = i == 0;
            gameManager._Path[i]._UnlockCost = 300 * i;
            gameManager._Path[i]._PathImage = new Texture2D("Track" + i);
        }
        // Store packs pair coins and price by index; e.g. pack 2 gives 10000 coins for 4.99.
        int[] coinValues = { 1000, 3000, 10000, 12000, 25000, 60000 };
        float[] prices = { 0.99f, 1.99f, 4.99f, 5.99f, 9.99f, 19.99f };
        gameManager._StoreInfo = new Store[6];
        for (int i = 0; i < 6; i++)
        {
            gameManager._StoreInfo[i] = new Store();
            gameManager._StoreInfo[i]._CoinValue = coinValues[i];
            gameManager._StoreInfo[i]._PurchaseCost = prices[i];
        }
        // The static materials, through which Report reads the track texture and the coin color.
        gameManager._PathMaterial = mPathMaterial;
        gameManager._CrayonMaterial = mCrayonMaterial;
        gameManager._CoinMaterial = mCoinMaterial;
        // Background at z 10 with a sky child. The chained assignment gives the sky's renderer and
        // its OffSetManager1 the same Sky material, and GetComponentInChildren finds that
        // OffSetManager1 to set its x speed to 0.001.
        gameManager._BG = Obj("Background", null, new Vector3(0, 0, 10)).transform;
        GameObject sky = Obj("Sky", gameManager._BG, Vector3.zero, typeof(MeshRenderer), typeof(OffSetManager1));
        sky.renderer.material = sky.GetComponent<OffSetManager1>()._mMyMaterial = new Material("Sky");
        gameManager._BG.GetComponentInChildren<OffSetManager1>()._fSpeedX = 0.001f;
        GameObject wreck = Obj("Wreck", null, Vector3.zero, typeof(MeshRenderer));
        wreck.SetActive(false);
        gameManager._GameOverCar = wreck;

        // Shown in the menus, destroyed when a run starts.
        GameObject menuCar = Obj("MenuCar", null, new Vector3(-3, 0, 0), typeof(Rigidbody), typeof(WheelCollider), typeof(MoveCar), typeof(MeshRenderer));
        // The menu car does not fall under gravity; MoveCar gets the WheelCollider on the same
        // object.
        menuCar.rigidbody.useGravity = false;
        menuCar.GetComponent<MoveCar>()._WheelCollider = menuCar.GetComponent<WheelCollider>();
        GameObject arrow = Obj("PlayArrow", null, new Vector3(0, 3, 0), typeof(MeshRenderer), typeof(ScaleUpDwon));
        arrow.GetComponent<ScaleUpDwon>().speed = 0.01f;
        GameObject sign = Obj("BreakingSign", null, new Vector3(2, 4, 0), typeof(MeshFilter), typeof(MeshRenderer), typeof(SplitObjectScript));
        sign.GetComponent<MeshFilter>().sharedMesh = Quad();
        sign.renderer.material = mPlainMaterial;
        // Only the menu car and the arrow are listed; the breaking sign is not.
        gameManager._uiObjects = new GameObject[] { menuCar, arrow };

        // Off in the menus, switched on when a run starts.
        PathHandler pathHandler = Obj("PathHandler", null, Vector3.zero, typeof(PathHandler)).GetComponent<PathHandler>();
        // Sized 15, 15 and 20, the segment counts of the easy, medium and hard tiles; the arrays
        // start with null entries.
        pathHandler._EasyPathParts = new Transform[15];
        pathHandler._MediumPathParts = new Transform[15];
        pathHandler._HardPathParts = new Transform[20];
        GameObject[] tiles = { Scenery(), Tile("EasyTile", 15, false), Tile("MediumTile", 15, false), Tile("HardTile", 20, true) };
        // All four environments share one tile array: scenery, then the easy, medium and hard
        // tiles.
        pathHandler.CityPath = pathHandler.ForestPath = pathHandler.DesertPath = pathHandler.HilliPath = tiles;
        InputHandler inputHandler = Obj("InputHandler", null, Vector3.zero, typeof(InputHandler)).GetComponent<InputHandler>();
        inputHandler._Camera = gameManager._guiCamera;
        inputHandler._NormalTexture = new Texture2D("BreakNormal");
        inputHandler._PressedTexture = new Texture2D("BreakPressed");
        gameManager._inputhandler = inputHandler;
        // Two touch pads tagged "TP" at height 1000, each 8 wide and 10 high, centered at x -4 and
        // 4, so together they span x -8 to 8.
        GameObject pads = Obj("TouchPads", null, Vector3.zero);
        Box("LeftPad", pads.transform, new Vector3(-4, 1000, 0), new Vector3(8, 10, 1), "TP", 0, false);
        Box("RightPad", pads.transform, new Vector3(4, 1000, 0), new Vector3(8, 10, 1), "TP", 0, false);
        ChkPointManager chkPoints = Obj("ChkPointManager", null, Vector3.zero, typeof(ChkPointManager)).GetComponent<ChkPointManager>();
        chkPoints._CurrentChkPoint = 200;
        // The meter, named Bg1, gets its material the same way as the sky, with offsetcotoff 1;
        // GameManager keeps its transform.
        GameObject meter = Obj("Bg1", null, Vector3.zero, typeof(MeshRenderer), typeof(MeterOffsetManager));
        meter.renderer.material = meter.GetComponent<MeterOffsetManager>()._mMyMaterial = new Material("Meter");
        meter.GetComponent<MeterOffsetManager>().offsetcotoff = 1f;
        gameManager._Bg1 = meter.transform;
        // The pencil's mask is a separate root object; the main camera serves as both path camera
        // and ray-cast object.
        PencilPosition pencil = Obj("Pencil", null, Vector3.zero, typeof(MeshRenderer), typeof(PencilPosition)).GetComponent<PencilPosition>();
        pencil._Mask = Obj("PencilMask", null, Vector3.zero).transform;
        pencil._PathCamera = mainCamera.GetComponent<Camera>();
        pencil._RayCastObject = mainCamera.transform;
        // Seven objects, all switched off below; the touch pads' root is listed, so its two pads
        // go inactive with it.
        gameManager._SceneObjects = new GameObject[] { pathHandler.gameObject, inputHandler.gameObject, pads, chkPoints.gameObject, meter, pencil.gameObject, pencil._Mask.gameObject };
        foreach (GameObject go in gameManager._SceneObjects)
        {
            go.SetActive(false);
        }

        // Report reads the music source's playing state and volume, and the sfx volume, whenever
        // AudioManager.instance is set.
        AudioManager audio = Obj("AudioManager", null, Vector3.zero, typeof(AudioManager)).GetComponent<AudioManager>();
        audio._MusicSource = Obj("Music", audio.transform, Vector3.zero, typeof(AudioSource)).GetComponent<AudioSource>();
        audio._SfxSource = Obj("Sfx", audio.transform, Vector3.zero, typeof(AudioSource)).GetComponent<AudioSource>();
        audio._MusicSource.clip = new AudioClip("Music");
        audio._GameOverClip = new AudioClip("GameOver");
        audio._CoinClip = new AudioClip("Coin");
        audio._PurchaseClip = new AudioClip("Purchase");
        // Each level has its own ExternalInterfaceHandler; BuildSplash makes one too.
        Obj("ExternalInterfaceHandler", null, Vector3.zero, typeof(ExternalInterfaceHandler));
        Obj("EventManager", null, Vector3.zero, typeof(EventManager), typeof(EventHandler));
        // PopupManger gets the pop-up manager, the third one returned, which
        // GameManager._popUpScreen also holds.
        PopupManger popupManager = Obj("PopupManger", null, Vector3.zero, typeof(PopupManger)).GetComponent<PopupManger>();
        popupManager._ScreenManager = screenManagers[2];
        // Per car, fuel capacity 1 + i gives 1 to 6, and integer division makes damage resistance
        // 1, 1, 2, 2, 3, 3; the names match the truck prefabs.
        InitialCarProperties properties = Obj("InitialCarProperties", null, Vector3.zero, typeof(InitialCarProperties)).GetComponent<InitialCarProperties>();
        properties._CarProperties = new CarProperties[6];
        for (int i = 0; i < 6; i++)
        {
            properties._CarProperties[i] = new CarProperties();
            properties._CarProperties[i]._CarName = ((CarType)i).ToString();
            properties._CarProperties[i]._CurFuelCapacity = 1 + i;
            properties._CarProperties[i]._CurDamageResistance = 1 + i / 2;
            properties._CarProperties[i]._CurBoost = 1;
            properties._CarProperties[i]._CurScoreMultiplier = 1;
        }
        Obj("UVMap", null, Vector3.zero, typeof(UVMap));
    }
}
