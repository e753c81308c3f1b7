using UnityEngine;
using Xunit;

// Jobs 1-10 of the shop (MainMenu, InAppPurchase).
public class ShopTests : GameTest
{
    [Fact]
    public void OpeningTheShopShowsTheFirstCarOwned()
    {
        Assert.Equal("MainMenu", host.scene);
        Assert.Equal("Falcon GT", Saw("nameTxt.text"));
        Assert.Equal("$: 0", Saw("priceTxt.text"));
        Assert.Equal("0.5", Saw("speedOfCar.value"));
        Assert.Equal("$: 0", Saw("Text_Cash.text"));
        Assert.Equal("1", Saw("pref Falcon"));
        Assert.Equal("(0.00, 2.00, -6.00)", Saw("camera.position"));
    }
}
