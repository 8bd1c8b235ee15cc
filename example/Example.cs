// Plays the Unity engine's part for the game's scripts: builds the scene in code, runs frames, turns
// typed commands into clicks, swipes, touches and triggers, and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the components that Run and State reach directly, all created in the constructor. The
/// scene list and PlayerPrefs are static, so building a second Example replaces the first one's
/// scene.
/// </summary>
public class Example
{
    public const string Usage = "commands: frame [N] | click METHOD [N] | swipe DX DY | touch DX DY | enter | exit | progress N";
    public Constants CS;
    public ChestQW Quest;
    public QWUved Notice;
    public GameObject QuestPanel;
    public SIM Shop;
    public TorsoS Torso;
    public DebugMenu Debug;
    public GameObject Player;
    public Enemy Enemy;
    public ballMassive Balls;

    /// <summary>
    /// One frame runs before any input, so the first printout already shows the state after Awake,
    /// Start and one Update. Commands are then read until standard input ends and ReadLine gives
    /// null.
    /// </summary>
    public static void Main()
    {
        Example game = new Example();
        Console.WriteLine(game.Run("frame"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(game.Run(line));
        }
    }

    /// <summary>
    /// Loads a new scene: Awake on all objects, then Start on all.
    /// </summary>
    public Example()
    {
        // Both stores are static, so they are emptied first. Without this, coins or objects from
        // an earlier Example would leak into this one; each test relies on that.
        PlayerPrefs.DeleteAll();
        GameObject.sceneObjects.Clear();
        // Every Update advances 0.1 s. At Speed 10 the player moves 1 unit per frame and the score
        // grows 0.1 per frame, so ten frames give z 10 and score 1.
        Time.deltaTime = 0.1f;
        CS = Make<Constants>("Constants");
        Quest = Make<ChestQW>("Quest");
        Quest.SpriteIconeQW = new List<Sprite> { new Sprite(), new Sprite(), new Sprite() };
        Quest.IconeQW = Make<Image>("QuestIcon");
        Quest.IconeUvedQW = Make<Image>("NoticeIcon");
        Quest.Exp_Bar = Make<Image>("QuestBar");
        Quest.TextPBQW = Make<Text>("QuestText");
        RandomLoot loot = Make<RandomLoot>("Apply");
        Quest.Apply = loot.gameObject;
        loot.CS = CS;
        loot.CQW = Quest;
        loot.Money = new List<int> { 50, 100, 150 };
        // The notice is added to the object that already carries the Animator; State reads its
        // "Open" flag through Notice.anim.
        Notice = Make<Animator>("Notice").gameObject.AddComponent<QWUved>();
        Notice.CQW = Quest;
        // The countdown starts at 4 s, which is 40 frames at 0.1 s each.
        Notice.timer = 4;
        loot.QWU = Notice;
        // Built inactive, so Update skips it and Click can't call its components until something
        // activates it.
        QuestPanel = Hidden("QuestPanel");
        Make<OpenQW>("QuestButton").QWI = QuestPanel;
        AddMoney reward = Make<AddMoney>("Reward");
        reward.Add = 100;
        reward.CS = CS;
        Shop = Make<SIM>("Shop");
        Shop.BS = new GameObject("BS");
        Shop.SW = Hidden("SW");
        Shop.SS = Hidden("SS");
        Torso = Make<TorsoS>("Torso");
        Torso.CS = CS;
        Torso.TButtons = new List<GameObject>();
        Torso.BPrice = new List<GameObject>();
        // Slot 0 is free and has no model, and slots 1 and 2 cost 100 and 250.
        int[] prices = { 0, 100, 250 };
        for (int i = 0; i < prices.Length; i++)
        {
            torsoItemCheck item = Make<torsoItemCheck>("Torso" + i);
            item.gameObject.AddComponent<Image>();
            item.Price = prices[i];
            // CharItem has one entry, read by State at index CS.SetPers. Nothing here changes
            // SetPers from 0; a null entry, as in slot 0, is reported as no model.
            item.CharItem = new List<GameObject> { i == 0 ? null : Hidden("Torso" + i + "Model") };
            Torso.TButtons.Add(item.gameObject);
            Torso.BPrice.Add(new GameObject("Price" + i));
        }
        Debug = Make<DebugMenu>("DebugMenu");
        Debug.CM = Make<CamMenu>("MenuCamera");
        Debug.DC = Make<Camera>("DebugCamera");
        // Only the game camera FC starts enabled; SwitchOn is expected to swap it with this one.
        Debug.DC.enabled = false;
        Player = new GameObject("Player");
        // The enter and exit commands pass this object's Collider to the enemy's trigger methods.
        Player.tag = "Player";
        Player.AddComponent<Collider>();
        Player.AddComponent<PlayerMotor>();
        Player.AddComponent<Score>();
        Player.AddComponent<Animator>();
        Debug.GC = Make<Camera>("FC");
        // FCamera starts off; after "enter" the tests expect it to be the only enabled camera.
        Make<Camera>("FCamera").enabled = false;
        Make<Image>("HpBar").enabled = false;
        Enemy = Make<Enemy>("Enemy");
        Balls = Make<ballMassive>("Balls");
        Balls.item = 1;
        Balls.balls = new List<GameObject>();
        for (int i = 0; i < 8; i++)
        {
            Balls.balls.Add(new GameObject("Ball" + i));
        }
        // Every object gets Awake before any gets Start, so a Start may rely on fields that
        // another object's Awake set.
        Send("Awake");
        Send("Start");
    }

    /// <summary>
    /// Each component gets its own new GameObject, which joins the scene list in its constructor.
    /// </summary>
    T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    /// <summary>
    /// The message goes to every object in the scene, not only active ones, except Update, which
    /// skips inactive objects.
    /// </summary>
    void Send(string method)
    {
        // Iterates a copy, so an object created or destroyed while handling the message doesn't
        // change the list being walked.
        foreach (GameObject go in GameObject.sceneObjects.ToArray())
        {
            if (method != "Update" || go.activeSelf)
            {
                go.SendMessage(method);
            }
        }
    }

    /// <summary>
    /// Carries out one typed command, runs its frames and returns the state, or the usage line.
    /// </summary>
    public string Run(string line)
    {
        // Extra spaces are dropped, so "  frame   3 " gives ["frame","3"]. An empty line gives
        // command "", which falls through to the usage text.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "frame")
        {
            // A missing or non-numeric count runs one frame. Zero or a negative count runs none
            // but still returns the state.
            for (int i = Number(words, 1, 1); i > 0; i--)
            {
                Send("Update");
            }
        }
        else if (command == "click" && words.Length > 1 && Click(words[1], Number(words, 2, 0)))
        {
            // Only a click that found its method runs a frame. That frame lets Constants copy the
            // coins from PlayerPrefs back into CS.
            Send("Update");
        }
        else if ((command == "swipe" || command == "touch") && words.Length == 3)
        {
            // Both offsets are required, and a word that isn't a number counts as 0.
            Swipe(command == "touch", new Vector2(Number(words, 1, 0), Number(words, 2, 0)));
        }
        else if (command == "enter" || command == "exit")
        {
            // Once the enemy has left the scene list, for instance through Destroy, no trigger is
            // sent and State reports it gone. The frame still runs.
            if (GameObject.sceneObjects.Contains(Enemy.gameObject))
            {
                // Every component on the enemy's object with a method of that name receives the
                // player's Collider.
                Enemy.gameObject.SendMessage(command == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Player.GetComponent<Collider>());
            }
            Send("Update");
        }
        else if (command == "progress" && words.Length == 2)
        {
            // Sets the counter directly and lets the next frame react. The tests expect 40 to end
            // up at MaxQW and -5 at 0.
            Quest.CurQW = Number(words, 1, 0);
            Send("Update");
        }
        else
        {
            // Also reached by a click whose method wasn't found and by commands with the wrong
            // number of words. No frame runs then.
            return Usage;
        }
        return State();
    }

    int Number(string[] words, int index, int fallback)
    {
        // For example, "frame x" gives the fallback 1, and "swipe a 5" gives 0 for the first
        // offset.
        return index < words.Length && int.TryParse(words[index], out int value) ? value : fallback;
    }

    /// <summary>
    /// A button press: the public method of that name on the first active component that has it.
    /// </summary>
    bool Click(string method, int value)
    {
        // Searches active objects in creation order and their components in the order added; the
        // first match wins.
        foreach (GameObject go in GameObject.sceneObjects.FindAll(g => g.activeSelf))
        {
            foreach (Component component in go.components)
            {
                // DeclaredOnly limits the search to methods declared on the component's own class,
                // so inherited members such as GetComponent can't be clicked.
                MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    // A method with parameters gets the number as its single argument, as in
                    // "click ButtonCheck 1". A missing number sends 0.
                    info.Invoke(component, info.GetParameters().Length == 0 ? null : new object[] { value });
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Press, drag by the given pixels and release, over three frames, by mouse or by finger.
    /// </summary>
    void Swipe(bool finger, Vector2 drag)
    {
        // The press is at the origin; the move and the release are both at the drag offset, so the
        // swipe's length equals the offset. For "swipe 0 -200" that is press at (0,0), move to
        // (0,-200), release there.
        TouchPhase[] phases = { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended };
        for (int step = 0; step < 3; step++)
        {
            Vector2 position = step == 0 ? Vector2.zero : drag;
            if (finger)
            {
                Input.touches = new Touch[] { new Touch { position = position, phase = phases[step] } };
            }
            else
            {
                Input.mousePosition = new Vector3(position.x, position.y, 0);
                // Step 0 is down and held, step 1 is held only, and step 2 is up only.
                Input.mouseDown = step == 0;
                Input.mouseHeld = step < 2;
                Input.mouseUp = step == 2;
            }
            // Each phase gets its own frame, so one swipe costs three Updates.
            Send("Update");
        }
        // Cleared afterwards so later frames see no leftover touch or release. After step 2,
        // mouseDown and mouseHeld are already false.
        Input.touches = new Touch[0];
        Input.mouseUp = false;
    }

    /// <summary>
    /// The tests match substrings of this text, so changing its wording or separators breaks them.
    /// </summary>
    public string State()
    {
        string torsos = "";
        string models = "";
        for (int i = 0; i < Torso.TButtons.Count; i++)
        {
            torsoItemCheck item = Torso.TButtons[i].GetComponent<torsoItemCheck>();
            Color color = item.GetComponent<Image>().color;
            // The price is shown only while that slot's price object is active.
            string price = Torso.BPrice[i].activeSelf ? " " + item.Price : "";
            // Any colour other than exactly yellow or white is reported as black.
            torsos += " " + item.gameObject + " " + (color.Equals(Color.yellow) ? "yellow" : color.Equals(Color.white) ? "white" : "black") + price + ",";
            GameObject model = item.CharItem[CS.SetPers];
            models += model != null && model.activeSelf ? " " + model : "";
        }
        string cameras = "";
        foreach (GameObject go in GameObject.sceneObjects)
        {
            // The null check covers objects without a Camera, so only enabled cameras are listed.
            cameras += go.GetComponent<Camera>()?.enabled == true ? " " + go : "";
        }
        string balls = "";
        foreach (GameObject ball in Balls.balls)
        {
            balls += ball.activeSelf ? " " + ball : "";
        }
        Score score = Player.GetComponent<Score>();
        // The fill is printed with at most two decimals, for example 0.5 rather than 0.50.
        string enemy = GameObject.sceneObjects.Contains(Enemy.gameObject)
            ? "enemy health " + Enemy.MinHealth + ", bar " + (Enemy.hpBar.enabled ? Enemy.hpBar.fillAmount.ToString("0.##") : "off")
            : "enemy gone";
        return "coins " + CS.Coins + ", diamonds " + CS.Dimonds
            + "\nquest " + Quest.RandomQW + ": " + Quest.TextPBQW.text + ", bar " + Quest.Exp_Bar.fillAmount.ToString("0.##")
            + ", apply " + On(Quest.Apply.activeSelf) + ", panel " + On(QuestPanel.activeSelf)
            + ", notice " + (Notice.anim.GetBool("Open") ? "open" : "closed") + ", timer " + Notice.timer.ToString("0.#")
            + "\nshop BS " + On(Shop.BS.activeSelf) + ", SW " + On(Shop.SW.activeSelf) + ", SS " + On(Shop.SS.activeSelf)
            + "\ntorso" + torsos + " selected " + Torso.SetSelected + ", models" + (models == "" ? " none" : models)
            + "\ncameras" + cameras + "; player z " + Player.transform.position.z.ToString("0.##")
            + ", speed " + Player.GetComponent<PlayerMotor>().Speed + ", score " + score.score.ToString("0.#") + ", fight " + score.fight
            + "\n" + enemy + "\nballs" + balls;
    }

    string On(bool shown)
    {
        return shown ? "on" : "off";
    }
}
