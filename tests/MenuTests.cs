using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void StartPlacesTheLargeNativeAdTopRightAndShowsTheInterstitial()
    {
        var output = Play();
        Assert.Equal(new[] { "Nativealargedestroy", "nativeaddLargetopright", "ShowInterstitial" }, Ads(output));
        Assert.True(On("_main_menu_panel"));
    }
}
