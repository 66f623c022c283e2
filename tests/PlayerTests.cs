using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    [Fact]
    public void Job1_RunsTurnsJumpsAndLands()
    {
        var hero = Player();
        EngineLoop.Frame();
        Input.SetAxis("Horizontal", 1);
        EngineLoop.Run(1);
        Assert.InRange(hero.transform.position.x, 5.8f, 6.2f);
        Input.SetAxis("Horizontal", -1);
        EngineLoop.Frame();
        Assert.True(hero.transform.localScale.x < 0);

        Input.SetAxis("Horizontal", 0);
        Input.SetButton("Jump", true);
        EngineLoop.Run(0.12f);
        Input.SetButton("Jump", false);
        EngineLoop.Run(0.2f);
        Assert.True(hero.transform.position.y > 1);
        EngineLoop.Run(1);
        Assert.Equal(0, hero.transform.position.y);
        Assert.True(hero.GetComponent<CharacterController>().isGrounded);
    }
}
