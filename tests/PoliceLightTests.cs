using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PoliceLightTests
{
    [Fact]
    public void LightsAlternateBlueAndRed()
    {
        EngineHost.RegisterScene(1, () =>
        {
            var lights = new GameObject("PoliceLight").AddComponent<PoliceLightScript>();
            lights.pBlue = new GameObject("pBlue");
            lights.pRed = new GameObject("pRed");
        });
        EngineHost.Reset();
        EngineHost.LoadScene(1);
        GameObject blue = null, red = null;
        foreach (var go in EngineHost.Objects)
        {
            if (go.name == "pBlue") blue = go;
            if (go.name == "pRed") red = go;
        }
        bool blueAlone = false, redAlone = false;
        for (int frame = 0; frame < 50; frame++)
        {
            EngineHost.Step(0.02f);
            blueAlone |= blue.activeSelf && !red.activeSelf;
            redAlone |= red.activeSelf && !blue.activeSelf;
        }
        Assert.True(blueAlone && redAlone);
    }
}
