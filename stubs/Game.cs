// Stand-in for the game and its engine, the modules' host: only the members they call.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public class Transform
    {
        public string name;
        public float turnedZ;

        public void Rotate(float xAngle, float yAngle, float zAngle) => turnedZ += zAngle;
    }
}

namespace KSP.UI.Screens { internal class Placeholder { } }

public static class TimeWarp
{
    public static float fixedDeltaTime = 0.02f;
}

public class Vessel
{
    public List<Part> parts = new List<Part>();
    public bool Splashed;
}

public class Part
{
    public List<Transform> model = new List<Transform>();
    public Dictionary<string, double> resources = new Dictionary<string, double>();
    public double dynamicPressurekPa;

    public Transform FindModelTransform(string name) => model.Find(t => t.name == name);

    public Transform[] FindModelTransforms(string name) => model.FindAll(t => t.name == name).ToArray();

    /// <summary>
    /// Returns the full demand and stores its negative with no limit, while the game's Part returns
    /// only what its storage allows.
    /// </summary>
    public double RequestResource(string resourceName, double demand)
    {
        resources.TryGetValue(resourceName, out double amount);
        resources[resourceName] = amount - demand;
        return demand;
    }
}

public class PartModule
{
    public enum StartState { Flying }

    public Part part;
    public Vessel vessel;

    public virtual void OnStart(StartState state) { }
}
