// Does the game's part: builds the parts, starts the modules, runs physics ticks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

var ramAir = new RATsystem();
var water = new RATForNAS();
// Arguments in order are dynamic pressure in kPa, splashed, part count and tick count; a missing
// or malformed one throws before anything runs.
Game.Fly(ramAir, water, double.Parse(args[0]), bool.Parse(args[1]), int.Parse(args[2]), int.Parse(args[3]));
// Prints 0 when no charge entry was ever written.
Console.WriteLine($"ElectricCharge: {ramAir.part.resources.GetValueOrDefault("ElectricCharge"):0.###}");
foreach (var rotor in ramAir.part.model.Concat(water.part.model)) Console.WriteLine($"rotor: {rotor.turnedZ:0.###} degrees");

public static class Game
{
    public static void Fly(RATsystem ramAir, RATForNAS water, double dynamicPressure, bool splashed, int partCount, int ticks)
    {
        ramAir.part = new Part { dynamicPressurekPa = dynamicPressure };
        // A part count of zero or less leaves the water module with no vessel.
        water.vessel = partCount > 0 ? new Vessel { Splashed = splashed } : null;
        for (int i = 0; i < partCount; i++) water.vessel.parts.Add(new Part());
        // The water module sits on the vessel's first part, or on a loose part when there is no
        // vessel.
        water.part = water.vessel?.parts[0] ?? new Part();
        // water.part is listed twice, so it gets two rotor transforms and the ram-air part one.
        foreach (var part in new[] { ramAir.part, water.part, water.part }) part.model.Add(new Transform { name = "RotateTransform" });
        PartModule[] modules = { ramAir, water };
        foreach (var module in modules) module.OnStart(PartModule.StartState.Flying);
        // Each tick calls the modules' non-public FixedUpdate, ram-air first, only after every
        // OnStart has run.
        for (int tick = 0; tick < ticks; tick++)
            foreach (var module in modules)
                module.GetType().GetMethod("FixedUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, null);
    }
}
