// The example program: it does the Unity engine's part. It builds the one scene in code, calls Start,
// then plays a frame for each line of standard input, holding the buttons that the line names.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Clear the load request each frame, so that only a load asked for during this frame rebuilds the
/// scene.
/// </summary>
public static class Program {
    public static GameObject player, camera, gui;
    static int frames;

    public static void Main() {
        Build();
        string line;
        // A blank line still plays a frame, with no buttons held.
        while ((line = Console.ReadLine()) != null)
            Step(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
    }

    // The scene, the same for every level.
    public static void Build() {
        Time.deltaTime = Time.fixedDeltaTime; // every frame, Start's too, lasts one physics step, 0.02 s
        GameObject.scene.Clear();
        player = Make("Player", 0, 0, 1);
        player.AddComponent<Rigidbody>();
        SpherePlayer sphere = player.AddComponent<SpherePlayer>();
        sphere.planet = Make("Planet", -1.5f, 4, 2).transform;
        sphere.planet2 = Make("Planet", 1.5f, 7, 2).transform;
        sphere.planet3 = Make("Planet", -1.5f, 10, 2).transform;
        sphere.planet4 = Make("Planet", -4.5f, 6.5f, 1.5f).transform;
        sphere.planet5 = Make("Planet", 2, 11.5f, 1.5f).transform;
        sphere.planet6 = Make("Planet", -4, 1, 1.5f).transform;
        foreach (float[] at in new[] { new[] { 0, 2f }, new[] { 0, 8.5f }, new[] { -3, 8f }, new[] { 2, 4f }, new[] { -5, 4f } })
            Make("Ladder", at[0], at[1], 1).AddComponent<Collider>();
        Make("Finish", -1, 12.5f, 1).AddComponent<Collider>();
        camera = new GameObject();
        camera.AddComponent<camerafollow>().player = player;
        gui = new GameObject();
        gui.AddComponent<GUIText>();
        gui.AddComponent<GUIUpdate>();
        // Start goes out only once every object exists, so one object's Start can reach objects
        // made after it.
        foreach (GameObject o in GameObject.scene)
            o.SendMessage("Start");
    }

    static GameObject Make(string tag, float x, float y, float scale) {
        GameObject o = new GameObject { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        o.transform.lossyScale = new Vector3(scale, scale, scale);
        return o;
    }

    // One frame: Update on each script, the physics step, the triggers, then the level that was loaded.
    public static void Step(params string[] buttons) {
        Input.held = new HashSet<string>(buttons);
        Application.loadedLevelName = null;
        foreach (GameObject o in GameObject.scene)
            o.SendMessage("Update");
        Rigidbody body = player.GetComponent<Rigidbody>();
        Transform p = player.transform;
        // Velocity changes before position moves: from rest, one frame gives a velocity of -0.1962
        // and a drop of 0.0039.
        if (body.useGravity)
            body.velocity = body.velocity + Time.deltaTime * new Vector3(0, -9.81f, 0);
        p.position = p.position + Time.deltaTime * body.velocity;
        // Walk a copy, because OnTriggerEnter may destroy an object and so remove it from the
        // scene list.
        foreach (GameObject o in GameObject.scene.ToArray())
            if (o.GetComponent<Collider>() != null && Vector3.Distance(o.transform.position, p.position) < (o.transform.lossyScale.x + p.lossyScale.x) / 2)
                player.SendMessage("OnTriggerEnter", o.GetComponent<Collider>());
        Console.WriteLine("frame " + ++frames + ": player " + p.position + ", camera " + camera.transform.position + ", " + gui.GetComponent<GUIText>().text);
        if (Application.loadedLevelName != null) {
            Console.WriteLine("loading " + Application.loadedLevelName);
            Build();
        }
    }
}
