using Xunit;

public class GameplayTests
{
    [Fact]
    public void PoliceLightsAlternateBlueAndRed()
    {
        Game.Load(1);
        bool blueAlone = false, redAlone = false;
        for (int frame = 0; frame < 50; frame++)
        {
            Game.Run(0.02f);
            blueAlone |= Game.Shown("pBlue") && !Game.Shown("pRed");
            redAlone |= Game.Shown("pRed") && !Game.Shown("pBlue");
        }
        Assert.True(blueAlone && redAlone);
    }
}
