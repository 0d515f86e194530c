// Stands in for the game's Unity scenes: each is built in code from the game's own scripts, with the
// objects, names, tags and Inspector values that those scripts look up or are given. A scene that
// holds none of the game's scripts ("Main", "temp") is empty.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
    public static void Build(string name)
    {
        Console.WriteLine("scene " + name);
        if (name == "VehicleSelection")
            VehicleSelection();
        else if (name == "LevelSelection")
            LevelSelection();
        else if (name.StartsWith("Level") && int.TryParse(name.Substring(5), out int level) && level >= 1 && level <= 20)
            Level();
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    // Puts the object at a world position with a box collider of the given size.
    static GameObject Box(GameObject made, float x, float y, float z, float width, float height, float depth, bool trigger = false)
    {
        made.transform.position = new Vector3(x, y, z);
        var collider = made.AddComponent<Collider>();
        collider.size = new Vector3(width, height, depth);
        collider.isTrigger = trigger;
        return made;
    }

    // A private serialized field, set as the engine sets it from the scene.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static GameObject Loading()
    {
        var loading = Make("loading", null, false);
        var bar = loading.AddComponent<CircularProgressBar>();
        bar.circularSilder = loading.AddComponent<Image>();
        bar.time = 1.5f;
        return loading;
    }

    static GameObject Camera()
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    static void VehicleSelection()
    {
        var selection = Make("VehicleSelection").AddComponent<ModSelection>();
        var mods = Make("mods");
        foreach (var mod in new[] { "bus", "truck", "pickUp", "tractor" })
            Make(mod + "Lock", Make(mod, mods), mod != "bus");
        selection.mods = mods.transform;
        selection.loading = Loading().transform;
        selection.unlockDailog = Make("unlockDailog", null, false).transform;
        selection.lowCash = Make("lowCash", null, false).transform;
        selection.Earning = Make("Earning").AddComponent<Text>();
    }

    // Tiles and buttons are colliders at screen points, seen by the camera's rays.
    static void LevelSelection()
    {
        Camera().transform.position = new Vector3(400, 240, -10);
        var selection = Make("LevelSelection").AddComponent<LevelSelection>();
        var levels = Make("levels");
        selection.levels = levels.transform;
        selection.page1 = Make("page1", levels);
        selection.page2 = Make("page2", levels, false);
        selection.Levels = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            var tile = Box(Make("tile" + (i + 1), i < 10 ? selection.page1 : selection.page2), 100 + i % 5 * 150, 300 - i % 10 / 5 * 120, 10, 100, 80, 1);
            Make("tile" + (i + 1) + " star", tile).AddComponent<Animation>();
            selection.Levels[i] = tile;
        }
        selection.leftButton = Box(Make("left"), 25, 240, 10, 40, 40, 1);
        selection.rightButton = Box(Make("right"), 775, 240, 10, 40, 40, 1);
        selection.backButton = Box(Make("back"), 60, 440, 10, 40, 40, 1);
        selection.nextButton = Box(Make("next"), 740, 440, 10, 40, 40, 1);
        selection.lockDialog = Make("lockDialog", null, false);
        selection.lockDialog.AddComponent<Animation>();
        selection.lockDialogOkButton = Box(Make("lockDialogOk", selection.lockDialog), 400, 240, 5, 40, 40, 1);
        var raceLeft = Make("RaceLeftText");
        selection.RaceLeftText = raceLeft.AddComponent<TextMesh>();
        for (int i = 0; i < 3; i++)
            Make("raceLeftSign" + i, raceLeft).AddComponent<SpriteRenderer>();
        selection.loading = Loading();
        selection.navi_Bars = Make("navi_Bars").transform;
        selection.earning = Make("earning").AddComponent<TextMesh>();
    }

    // Every level: the menu, the wheel, the truck and its cargo, the parking, the timer, a traffic
    // car on its loop, the follow camera and the ads.
    static void Level()
    {
        var ui = Make("UIcontroller");
        var menu = ui.AddComponent<UITriger>();
        ui.AddComponent<UIController>();
        menu.pauseDailog = Make("pauseDailog", ui, false).transform;
        menu.sucsesDailog = Make("sucsesDailog", ui, false).transform;
        Make("successTitle", menu.sucsesDailog.gameObject);
        Make("successTime", menu.sucsesDailog.gameObject).AddComponent<Text>();
        menu.gameOverDailog = Make("gameOverDailog", ui, false).transform;
        menu.loading = Loading().transform;
        menu.disablepause = Enumerable.Range(1, 5).Select(i => Make("control" + i, ui).transform).ToArray();
        Make("Steering").AddComponent<Rotation>().transform.position = new Vector3(100, 80, 0);
        Make("life");

        // The truck's trigger covers its load bed; children 1 to 4 are the cargo boxes in it, and
        // children 0 and 13 show once the truck is released from the parking.
        var truck = Box(Make("truck"), 0, 0, 0, 3, 3, 6, true);
        truck.tag = "truck1";
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<ObjectCounterTruck>();
        var health = truck.AddComponent<HealthPlayer>();
        health.healthDamaageReq = 25;
        health.Healthbarr = Make("healthBar");
        for (int i = 0; i < 14; i++)
            if (i >= 1 && i <= 4)
                Box(Make("box" + i, truck), i % 2 == 1 ? -0.5f : 0.5f, 0, i <= 2 ? -1 : 1, 0.5f, 0.5f, 0.5f).tag = "barrelbox";
            else
                Make("truckPart" + i, truck, i != 0 && i != 13);

        // The parking's trigger lies around the pose that GoalTrigger gives the truck.
        var parkingArea = Box(Make("parkingArea"), 3.79f, -1.07f, 30.83f, 8, 4, 12, true);
        var goal = parkingArea.AddComponent<GoalTrigger>();
        goal.Stones = Make("Stones", null, false).transform;
        goal.parking = Make("parking");
        var pointer = Make("MapPointerPlayer");
        Make("pointerPlayer", pointer);
        Make("pointerGoal", pointer, false);
        var arrow = Make("arrow");
        arrow.transform.position = new Vector3(0, 5, 0);
        arrow.AddComponent<LookAt>().target = parkingArea.transform;
        var timer = Make("timer").AddComponent<TimeScript>();
        timer.TimeString = timer.gameObject.AddComponent<Text>();

        var waypoints = Make("waypoints");
        foreach (var (x, z) in new[] { (100f, 30f), (130f, 30f), (130f, 0f), (100f, 0f) })
            Box(Make("way" + waypoints.transform.childCount, waypoints), x, 0, z, 4, 4, 4, true).tag = "way";
        var traffic = Box(Make("trafficCar"), 100, 0, 5, 2, 2, 4).AddComponent<Traffic>();
        traffic.speed = 10;
        traffic.wheel_rotation_speed = 30;
        traffic.waypoints = waypoints.transform;
        traffic.wheels = Enumerable.Range(1, 4).Select(i => Make("wheel" + i, traffic.gameObject).transform).ToArray();

        var follow = Camera().AddComponent<SmoothFollow>();
        Set(follow, "target", truck.transform);
        Set(follow, "rotationDamping", 3f);
        Set(follow, "heightDamping", 2f);
        var ads = Make("ads");
        ads.AddComponent<BannerCall>();
        ads.AddComponent<BoostCall>();
    }
}
