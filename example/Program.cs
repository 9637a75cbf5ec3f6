using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the scene on an Android phone, then takes one command a line from
/// standard input; frames run only on wait.
/// </summary>
public static class Program
{
    const string Usage = "usage: wait S | spawn | aim | shoot | reset | rearm | attack | run | clear | buyweapon | weapon N"
        + " | buyscope | scope N | noscope | music | closeshot | rate | stars N | link rate|more|like | camera | fps | state | quit";

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.platform = RuntimePlatform.Android;
        GameScene scene = GameScene.Build();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                if (!Command(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                {
                    Console.WriteLine(Usage);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        Application.Quit();
    }

    /// <summary>False for an unknown command or a bad number.</summary>
    static bool Command(GameScene s, string[] words)
    {
        string arg = words.Length > 1 ? words[1] : "";
        bool number = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) && n >= 0;
        int index = number && n == (int)n ? (int)n : -1;
        EnemyControl enemy = s.listEnemy.currenEnemy;
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "wait" when number: Engine.Run((int)Math.Round(n * 60)); break;
            case "spawn" when s.listEnemy.listEnemy.All(e => e.gameObject.activeSelf): Console.WriteLine("no free enemy in the pool"); break;
            case "spawn" when s.listEnemy.numStair >= s.listEnemy.listCurrentPos.Count: Console.WriteLine("no stair left"); break;
            case "spawn":
                s.listEnemy.GetEnemy();
                s.listEnemy.currenEnemy.SetRandomEnemy();
                break;
            case "aim": s.archery.TurnArchery(); break;
            case "shoot": s.archery.Shot(); break;
            case "reset": s.archery.SetArchery(); break;
            case "rearm": s.archery.SetArcheryAfterHit(); break;
            case "attack" or "run" when enemy == null: Console.WriteLine("no enemy yet: spawn one"); break;
            case "attack": enemy.AtTack(); break;
            case "run": enemy.isRunning = !enemy.isRunning; break;
            case "clear": s.listEnemy.ResetEnemy(); break;
            case "buyweapon": s.weaponController.OnClickBuyRandom(); break;
            case "weapon" when index >= 0 && index < GameScene.Weapons: s.weaponController.OnClickSelectWeapon(index); break;
            case "buyscope": s.scopeMenu.BtnBuyRandomScope(); break;
            case "scope" when index >= 0 && index <= 2: s.scopeMenu.BtnSelectScope(index); break;
            case "noscope": s.scopeMenu.BtnSelected(); break;
            case "music": s.manager.OnClickBgMusic(); break;
            case "closeshot": s.manager.screenShoot.GetComponent<SetActiveScreenShot>().ActiveFalse(); break;
            case "rate": s.rateButton.onClick.Invoke(); break;
            case "stars" when index >= 0 && index <= 5:
                for (int i = 0; i < 5; i++)
                {
                    if (i < index) s.stars[i].Fill(); else s.stars[i].Empty();
                }
                break;
            case "link" when arg == "rate": s.openURL.RateGame(); break;
            case "link" when arg == "more": s.openURL.MoreGame(); break;
            case "link" when arg == "like": s.openURL.LikeGame(); break;
            case "camera": s.cameraMove.move = !s.cameraMove.move; break;
            case "fps": s.fps.SetActive(!s.fps.activeSelf); break;
            case "state": State(s); break;
            default: return false;
        }
        return true;
    }

    static string Shown(GameObject o) => o.activeSelf ? "shown" : "hidden";

    static void State(GameScene s)
    {
        Manager m = s.manager;
        Console.WriteLine($"coins {m.coin}, level {m._level}, experience {m._expLevel} (bar {m._levelValue.fillAmount:0.00}), score {m.score}, "
            + $"best {m.bestScore}{(m.newText.gameObject.activeSelf ? " new" : "")}, music {(m.isBgMusic ? "on" : "off")}");
        var weapons = Enumerable.Range(0, GameScene.Weapons).Where(i => PlayerPrefs.GetInt("weapon" + i) >= 1);
        Console.WriteLine($"weapon {s.weaponController.numSelecting}, damage {s.player.damageWeapon}, owned [{string.Join(" ", weapons)}], "
            + $"shop page {Math.Round(-s.contentShop.transform.localPosition.x / s.contentShop.pageWidth) + 0}");
        var scopes = Enumerable.Range(0, 3).Where(i => PlayerPrefs.GetInt("scope" + i) >= 1);
        Console.WriteLine($"scope scale {s.scopeManager.scope.transform.localScale.x:0.0}, owned sizes [{string.Join(" ", scopes)}]");
        Console.WriteLine($"arm {s.archery.transform.eulerAngles.z:0.0}, effect {Shown(s.effect)} at {s.effect.transform.GetChild(0).GetChild(0).eulerAngles.z:0.0}, "
            + $"arrow at {s.arrow.transform.position} {(s.arrow.isFlying ? "flying" : "not flying")}, {Shown(s.arrow.gameObject)}");
        FieldInfo stair = typeof(EnemyControl).GetField("stair", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (EnemyControl e in s.listEnemy.listEnemy.Where(e => e.gameObject.activeSelf))
        {
            Console.WriteLine($"{e.gameObject.name}: stair {stair.GetValue(e)}, health {e.Health}/{e.maxHealth}, bar {e.healthBar.fillAmount:0.00}, "
                + $"at {e.transform.position}, velocity {e.myRigid.velocity}, scale x {e.transform.localScale.x:0.0}, "
                + $"{(e.isDie ? "dead" : "alive")}, fruit {Shown(e.fruice)}, spear at {e.spearControl.transform.position} {Shown(e.spearControl.gameObject)}");
        }
        Console.WriteLine($"camera x {s.cameraMove.transform.position.x:0.00}, layers x {string.Join(" ", s.layers.Select(l => l.transform.position.x.ToString("0.00")))}");
        Console.WriteLine($"filter {s.fillterPanel.GetComponent<Image>().color}, picture {Shown(m.screenShoot)}, rate dialog {Shown(s.rateController.rateDialog)}, "
            + $"stars filled {s.stars.Count(star => star.transform.GetChild(1).gameObject.activeSelf)}");
    }
}
