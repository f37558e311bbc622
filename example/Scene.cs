// Builds a scene's objects in code with their inspector values, as the engine would load them,
// starts its script, passes clicks on with one frame after each, and tells what the screen shows.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every object made through Make, in creation order; Screen lists only these, and in this order.
/// </summary>
public class Scene
{
    readonly List<GameObject> objects = new List<GameObject>();
    public MonoBehaviour Script;

    public Scene(string name, params string[] prefs)
    {
        // PlayerPrefs is static for the whole run, so clearing it keeps an earlier scene's values
        // out of this one.
        PlayerPrefs.DeleteAll();
        // Each entry needs an '='. The limit of 2 keeps any later '=' in the value, so "A=b=c"
        // stores "b=c" under A, always as text.
        foreach (string[] pref in prefs.Select(p => p.Split('=', 2)))
            PlayerPrefs.SetString(pref[0], pref[1]);

        // The name is recorded before building, so Application.loadedLevelName names this scene
        // until a click loads another.
        Application.LoadLevel(name);
        Camera.main = Make("Main Camera").AddComponent<Camera>();
        if (name == "Store") Script = Store();
        else if (name == "MainMenu") Script = Make("MyLeaderBoard").AddComponent<MyLeaderBoard>();
        else Script = Race();
        // Start runs only after every field is set, as after the engine loads inspector values.
        Script.gameObject.SendMessage("Start");
    }

    public void Click(string method)
    {
        Script.gameObject.SendMessage(method);
        // One Update after each click stands for the next frame.
        Script.gameObject.SendMessage("Update");
    }

    public string Screen()
    {
        // activeInHierarchy also drops a child whose own flag is on but whose parent is hidden,
        // such as Car2/Red while Car2 is off.
        List<GameObject> shown = objects.Where(o => o.activeInHierarchy).ToList();
        return string.Join("\n", new[] { "active: " + string.Join(", ", shown.Select(Path)) }
            .Concat(shown.Where(o => o.GetComponent<UILabel>() != null).Select(o => "label " + Path(o) + ": " + o.GetComponent<UILabel>().text))
            .Concat(shown.Where(o => o.GetComponent<UIButton>() != null).Select(o => "button " + Path(o) + ": " + (o.GetComponent<UIButton>().enabled ? "enabled" : "disabled"))));
    }

    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.SetActive(active);
        objects.Add(o);
        return o;
    }

    T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

    UIButton Button(string name)
    {
        UIButton button = Make<UIButton>(name);
        // Each button gets a Locked child, which Screen shows as "RaceBtn/Locked" while it stays
        // active.
        Make("Locked", button.gameObject);
        return button;
    }

    StoreMenu Store()
    {
        StoreMenu store = Make<StoreMenu>("StoreMenu");
        store.CarsToDisplay = new[] { 1000, 3000, 8000 }.Select((price, i) =>
        {
            // Car1 to Car3 get prices 1000, 3000 and 8000, and only Car1 starts active.
            ShowRoomDisplay car = Make<ShowRoomDisplay>("Car" + (i + 1), null, i == 0);
            car.MyPrice = price;
            // Each car gets four colour children with only Red active, which matches
            // ShowRoomDisplay's starting index of 0.
            car.Colours = new[] { "Red", "Blue", "Green", "Black" }.Select((colour, c) => Make(colour, car.gameObject, c == 0)).ToArray();
            return car.gameObject;
        }).ToArray();
        store.RaceBtn = Button("RaceBtn");
        store.BuyBtn = Button("BuyBtn");
        store.PriceTag = Make("PriceTag");
        store.Price = Make<UILabel>("Price");
        store.TotalPrice = Make<UILabel>("TotalPrice");
        store.Notify = Make<Notification>("Notification", null, false);
        store.Notify.Label = Make<UILabel>("Text", store.Notify.gameObject);
        store.L = Make("Loading", null, false);
        store.MainSound = new AudioClip { name = "MainSound" };
        return store;
    }

    MissionHandler Race()
    {
        MissionHandler mission = Make<MissionHandler>("MissionHandler");
        // Names cars prefix+1 to prefix+count, all hidden, so mission N gets N enemies.
        GameObject[] Cars(string prefix, int count) => Enumerable.Range(1, count).Select(i => Make(prefix + i, null, false)).ToArray();
        mission.EnemyCarL1M1 = Cars("EnemyM1_", 1);
        mission.EnemyCarsL1M2 = Cars("EnemyM2_", 2);
        mission.EnemyCarsL1M3 = Cars("EnemyM3_", 3);
        mission.EnemyCarsL1M4 = Cars("EnemyM4_", 4);
        mission.EnemyCarsL1M5 = Cars("EnemyM5_", 5);
        mission.CivilianCarsToDisplay = Cars("Civilian", 3);
        mission.GM = Make<GameManager>("GameManager");
        return mission;
    }
}
