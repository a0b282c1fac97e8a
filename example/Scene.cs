using System;
using UnityEngine;

/// <summary>
/// Builds in code the objects that a level's scripts look up by name, where Unity would load them
/// from a scene.
/// </summary>
public static class Scene
{
    public static GameObject Obj(string name, params Type[] components) => Obj(name, null, components);

    public static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        var obj = new GameObject(name);
        if (parent != null) obj.transform.parent = parent.transform;
        foreach (var type in components) obj.AddComponent(type);
        return obj;
    }

    /// <summary>A tk2d button that sends message to target when tapped.</summary>
    public static GameObject Button(string name, GameObject target, string message, bool enabled = true)
    {
        var button = Obj(name).AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        button.enabled = enabled;
        return button.gameObject;
    }

    /// <summary>
    /// What every level controller looks up: the camera, FinalParticles (three), ParSound,
    /// TaskSounds (four), the Indicators (hidden) and a Next button off screen that sends OnNextBtn.
    /// </summary>
    public static T Level<T>(int indicators) where T : MonoBehaviour
    {
        Obj("Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        var particles = Obj("FinalParticles");
        var sounds = Obj("TaskSounds");
        for (int i = 0; i < 4; i++)
        {
            if (i < 3) Obj("Particle" + i, particles, typeof(ParticleSystem));
            Obj("TaskSound" + i, sounds, typeof(AudioSource));
        }
        Obj("ParSound", typeof(AudioSource));
        var marks = Obj("Indicators");
        for (int i = 0; i < indicators; i++) Obj("Indicator" + i, marks).SetActive(false);
        var controller = Obj(typeof(T).Name).AddComponent<T>();
        Button("NextBtn", controller.gameObject, "OnNextBtn").transform.localPosition = new Vector3(8, 0, 0);
        return controller;
    }
}
