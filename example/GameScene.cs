using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene that Unity would load from its scene file: the objects each script looks up, with the
/// fields set as the inspector would, woken in the order the scripts expect. Art is blank sprites.
/// </summary>
public class GameScene
{
    public const int GroundLayer = 8;
    public const int Weapons = 33;
    public PlayerControl player;
    public ArcheryControl archery;
    public ArrowControl arrow;
    public GameObject effect;
    public CameraMove cameraMove;
    public Manager manager;
    public FillterPanel fillterPanel;
    public ListEnemy listEnemy;
    public WeaponController weaponController;
    public ContentShop contentShop;
    public ScopeMenu scopeMenu;
    public ScopeManager scopeManager;
    public Palalat[] layers;
    public GameObject fps;
    public OpenURL openURL;
    public Button rateButton;
    public RateController rateController;
    public Star[] stars = new Star[5];

    /// <summary>Builds the scene, wakes it and plays its first frame (every Start).</summary>
    public static GameScene Build()
    {
        var s = new GameScene();
        GameObject cam = Obj("Main Camera", null, 4, 3);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        s.cameraMove = cam.AddComponent<CameraMove>();
        s.cameraMove.speed = 4;
        s.effect = Obj("Effect", cam.transform);
        Obj("AimLine", Obj("Aim", s.effect.transform).transform);
        s.effect.SetActive(false);
        GameObject scope = Obj("Scope", cam.transform);
        cam.SetActive(true);

        GameObject ui = Obj("Manager");
        ui.AddComponent<AudioSource>();
        Manager m = s.manager = ui.AddComponent<Manager>();
        m.fruit = Sprites(3);
        m._levelText = Ui<Text>("LevelText", ui);
        m._levelValue = Ui<Image>("LevelValue", ui);
        m._coinText = Ui<Text>("CoinText", ui);
        m.scoreText = Ui<Text>("ScoreText", ui);
        m.newText = Ui<Text>("NewText", ui);
        m.newText.gameObject.SetActive(false);
        m.hightScoreText = Ui<Text>("HighScoreText", ui);
        m.levelCompleteText = Ui<Text>("LevelCompleteText", ui);
        m.btnOffBgMusic = Obj("BtnOffBgMusic", ui.transform);
        m.btnOnBgMusic = Obj("BtnOnBgMusic", ui.transform);
        m.screenShots = Sprites(6);
        m.screenShoot = Obj("ScreenShot", ui.transform);
        m.screenShoot.AddComponent<SetActiveScreenShot>();
        m.sreenShotImage = m.screenShoot.AddComponent<Image>();
        m.screenShoot.SetActive(false);
        ui.SetActive(true);
        GameObject sound = Obj("SoundEffectManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundEffectManager>();
        sound.SetActive(true);
        GameObject filter = Obj("FillterPanel");
        filter.AddComponent<Image>();
        s.fillterPanel = filter.AddComponent<FillterPanel>();
        filter.SetActive(true);

        GameObject playerObj = Obj("Player");
        playerObj.tag = "Player";
        s.player = playerObj.AddComponent<PlayerControl>();
        PlayerRender render = Obj("PlayerRender", playerObj.transform).AddComponent<PlayerRender>();
        render.player = s.player;
        GameObject hand = Obj("HandRight", playerObj.transform, 0, 1);
        GameObject arm = Obj("Archery", playerObj.transform, 0, 1);
        s.archery = arm.AddComponent<ArcheryControl>();
        s.archery.speed = 60;
        s.archery.minAngle = 190;
        s.archery.maxAngle = 270;
        s.archery.handRight = hand;
        s.archery.archery = arm;
        GameObject arrow = Obj("Arrow", arm.transform, -1, 0);
        arrow.AddComponent<BoxCollider2D>().isTrigger = true;
        s.arrow = s.archery.arrowControl = arrow.AddComponent<ArrowControl>();
        arm.transform.localEulerAngles = new Vector3(0, 0, 230);
        GameObject weapon = Obj("Weapon", arm.transform);
        weapon.tag = "sprWeapon";
        weapon.AddComponent<SpriteRenderer>();
        WeaponSprite weaponSprite = weapon.AddComponent<WeaponSprite>();
        weaponSprite.weapon_spr = Sprites(Weapons);
        weaponSprite.weapon_anim_sprite = Sprites(Weapons);
        GameObject fruice0 = Obj("Fruice0", playerObj.transform);
        fruice0.tag = "fruice0";
        fruice0.AddComponent<SpriteRenderer>();
        playerObj.SetActive(true);

        Palalat far = Layer("LayerFar");
        far.autoScale = Palalat.AutoScale.scaleXYfix;
        far.staticCamera = true;
        Palalat near = Layer("LayerNear");
        near.autoScale = Palalat.AutoScale.scaleX;
        near.speed = -0.5f;
        near.scaleSpeedCamera = 1;
        near.autoRemoveCamera = true;
        near.delta = new Vector2(35.56f, 0);
        s.layers = new[] { far, near };
        far.gameObject.SetActive(true);
        near.gameObject.SetActive(true);

        // Stair i: its target, the spawn point to its right, the ground under it and an EnemySight at
        // each end.
        GameObject stairs = Obj("Stairs");
        var targets = new List<Transform>();
        var starts = new List<Transform>();
        for (int i = 0; i < 6; i++)
        {
            float x = 5 + 3 * i, y = 3 + 2 * i;
            targets.Add(Obj("Target" + i, stairs.transform, x, y).transform);
            starts.Add(Obj("Start" + i, stairs.transform, x + 2.5f, y).transform);
            GameObject ground = Obj("Ground" + i, stairs.transform, x, y - 1.5f);
            ground.layer = GroundLayer;
            ground.AddComponent<BoxCollider2D>().size = new Vector2(3, 0.4f);
            foreach (float end in new[] { -1.6f, 1.6f })
            {
                GameObject sight = Obj("EnemySight", stairs.transform, x + end, y);
                sight.tag = "EnemySight";
                BoxCollider2D box = sight.AddComponent<BoxCollider2D>();
                box.isTrigger = true;
                box.size = new Vector2(0.2f, 1);
            }
        }
        BoxCollider2D area = Obj("SpawnArea", stairs.transform, 12.5f, 8).AddComponent<BoxCollider2D>();
        area.size = new Vector2(18, 12);
        area.enabled = false;
        stairs.SetActive(true);

        // The enemies wake before ListEnemy takes them from its children and hides them.
        GameObject pool = Obj("ListEnemy");
        pool.SetActive(true);
        for (int i = 0; i < 4; i++)
        {
            Enemy(i, pool.transform, render, area);
        }
        s.listEnemy = pool.AddComponent<ListEnemy>();
        s.listEnemy.targetSpawnEnemy = targets;
        s.listEnemy.listCurrentPos = starts;

        GameObject shop = Obj("WeaponShop");
        s.contentShop = Obj("ContentShop", shop.transform).AddComponent<ContentShop>();
        s.contentShop.pageWidth = 10;
        for (int i = 1; i <= Weapons; i++)
        {
            GameObject item = Obj("Weapon" + i, s.contentShop.transform);
            Obj("Icon", item.transform);
            Obj("Selected", item.transform);
            Obj("Lock", item.transform);
        }
        WeaponController wc = s.weaponController = shop.AddComponent<WeaponController>();
        wc.coinText = Ui<Text>("CoinText", shop);
        wc.weapons = new GameObject[Weapons];
        wc.BtnSelected = new GameObject[Weapons];
        wc.BtnLock = new GameObject[Weapons];
        shop.SetActive(true);

        GameObject scopeShop = Obj("ScopeShop");
        s.scopeManager = scopeShop.AddComponent<ScopeManager>();
        s.scopeManager.scope = scope;
        ScopeMenu menu = s.scopeMenu = scopeShop.AddComponent<ScopeMenu>();
        menu.coinText = Ui<Text>("CoinText", scopeShop);
        menu.scopeObject = new GameObject[3];
        menu.btnBuy = new GameObject[3];
        menu.btnSelected = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            menu.scopeObject[i] = Obj("Scope" + i, scopeShop.transform);
            menu.btnBuy[i] = Obj("BtnBuy" + i, menu.scopeObject[i].transform);
            menu.btnSelected[i] = Obj("BtnSelected" + i, menu.scopeObject[i].transform);
        }
        scopeShop.SetActive(true);

        s.fps = Obj("FPS");
        s.fps.AddComponent<FPSDisplay>();

        GameObject links = Obj("OpenURL");
        s.openURL = links.AddComponent<OpenURL>();
        s.openURL.rateGame = Url("rate");
        s.openURL.moreGame = Url("more");
        s.openURL.likeGame = Url("like");
        links.SetActive(true);

        GameObject rateButton = Obj("RateButton");
        rateButton.AddComponent<RateButtonShow>();
        s.rateButton = rateButton.GetComponent<Button>();
        rateButton.SetActive(true);
        GameObject rate = Obj("RateController");
        s.rateController = rate.AddComponent<RateController>();
        s.rateController.rateDialog = Obj("RateDialog", rate.transform);
        for (int i = 0; i < 5; i++)
        {
            GameObject star = Obj("Star" + i, s.rateController.rateDialog.transform);
            s.stars[i] = star.AddComponent<Star>();
            Field(s.stars[i], "emptyStar", Obj("EmptyStar", star.transform));
            Field(s.stars[i], "fillStar", Obj("FillStar", star.transform));
            s.stars[i].Empty();
        }
        s.rateController.rateDialog.SetActive(false);
        rate.SetActive(true);

        Engine.Run(1);
        return s;
    }

    static void Enemy(int i, Transform pool, PlayerRender render, BoxCollider2D area)
    {
        GameObject e = Obj("Enemy" + i);
        e.AddComponent<Rigidbody2D>();
        e.AddComponent<Animator>();
        CapsuleCollider2D body = e.AddComponent<CapsuleCollider2D>();
        body.size = new Vector2(0.8f, 2);
        // Child 0 > 4 > 1 > 0 the held weapon, child 1 the fruit, child 2 > 0 > 1 the health bar.
        GameObject rigid = Obj("Body", e.transform);
        for (int k = 0; k < 5; k++)
        {
            Obj("Part" + k, rigid.transform);
        }
        Transform holder = rigid.transform.GetChild(4);
        Obj("Hold0", holder);
        Obj("WeaponFruit", Obj("Hold1", holder).transform).AddComponent<SpriteRenderer>();
        GameObject fruice = Obj("Fruice", e.transform);
        Obj("Fruit", fruice.transform).AddComponent<SpriteRenderer>();
        GameObject bar = Obj("Bar", Obj("CanvasHealth", e.transform, 0, 1.5f).transform);
        Obj("Back", bar.transform);
        Obj("Fill", bar.transform).AddComponent<Image>();
        GameObject spear = Obj("Spear", e.transform, 0.5f, 0.3f);
        spear.AddComponent<SpriteRenderer>();
        EnemyControl c = e.AddComponent<EnemyControl>();
        c.isEnemyNoneWeapon = i % 2 == 0;
        c.randomEnemy = new[] { new RandomEnemy { level = area } };
        c.playerRender = render;
        c.spearControl = spear.AddComponent<SpearControl>();
        c.rigid = rigid.AddComponent<Rigidbody2D>();
        c.layer = 1 << GroundLayer;
        c.capCol2D = body;
        c.fruice = fruice;
        c.moveSpeedWalk = 1;
        e.transform.SetParent(pool);
        e.SetActive(true);
    }

    /// <summary>A root is made inactive, to be woken once its fields are set; a child stays active.</summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent == null)
        {
            go.SetActive(false);
        }
        else
        {
            go.transform.SetParent(parent);
        }
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    static T Ui<T>(string name, GameObject parent) where T : Component => Obj(name, parent.transform).AddComponent<T>();

    static Sprite[] Sprites(int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite(1, 1) { name = "sprite" + i };
        }
        return sprites;
    }

    static Palalat Layer(string name)
    {
        GameObject layer = Obj(name, null, 4, 3);
        layer.AddComponent<SpriteRenderer>().sprite = new Sprite(10, 5);
        return layer.AddComponent<Palalat>();
    }

    static UrlPlatform Url(string page) =>
        new UrlPlatform { android = "https://play.example.com/" + page, ios = "https://apps.example.com/" + page };

    /// <summary>Sets a private [SerializeField] field, as Unity's loader does.</summary>
    static void Field(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
}
