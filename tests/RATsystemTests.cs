/*
 * Runs both turbines through Game.Fly for 50 ticks per case, then checks the charge on the ram-air
 * part, the ram-air rotor's turn and the turn of each water rotor.
 */
using System.Collections.Generic;
using Xunit;

public class RATsystemTests
{
    /// <summary>
    /// Columns are dynamic pressure, splashed, part count and forward rotation, then the expected
    /// charge, ram-air turn and water turn in degrees; the reversed case flips both turn signs.
    /// </summary>
    [Theory]
    [InlineData(2.5, true, 1, true, 2.5, 75, 30)]
    [InlineData(100, true, 1, true, 30, 3000, 30)] // charge capped, spin not
    [InlineData(0.002, true, 2, true, 0, 0, 0)] // below minDynPre; water turbine not alone
    [InlineData(2.5, false, 1, true, 2.5, 75, 0)] // water turbine not splashed
    [InlineData(2.5, true, 0, true, 2.5, 75, 0)] // no vessel
    [InlineData(2.5, true, 1, false, 2.5, -75, -30)]
    public void TurbinesChargeAndSpinInFlight(double dynamicPressure, bool splashed, int partCount, bool forward, double charge, double ramAirTurned, double waterTurned)
    {
        var ramAir = new RATsystem { IsForwardRotation = forward };
        var water = new RATForNAS { IsForwardRotation = forward };
        Game.Fly(ramAir, water, dynamicPressure, splashed, partCount, 50);
        Assert.Equal(charge, ramAir.part.resources.GetValueOrDefault("ElectricCharge"), 3);
        Assert.Equal(ramAirTurned, ramAir.part.model[0].turnedZ, 2);
        Assert.All(water.part.model, rotor => Assert.Equal(waterTurned, rotor.turnedZ, 2));
    }
}
