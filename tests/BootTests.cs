using UnityEngine;
using Xunit;

public class BootTests : TestWorld
{
    [Fact]
    public void NoToTheSignInQuestionOpensTheHangarWithTheFirstLaunchCoins()
    {
        ToHangar();
        Assert.Equal("2000", GameObject.Find("CoinTextMain").GetComponent<UnityEngine.UI.Text>().text);
    }
}
