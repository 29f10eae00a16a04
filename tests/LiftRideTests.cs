using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LiftRideTests
{
    [Fact]
    public void Floor5PressBringsTheCarUpAndOpensItsDoors()
    {
        var scene = new LiftScene();
        Engine.Step();
        scene.Ride(5);
        Assert.Equal(7.778f, scene.lift.transform.position.y, 0.02f);
        Assert.Equal(0f, scene.lift.GetComponent<Animator>().GetFloat("pospintulift"), 0.03f);
    }
}
