// Stand-in for the game's ad service, which is not rebuilt: each method that the scripts call prints its
// own name and does nothing else.
using System;
using System.Runtime.CompilerServices;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    static void Show([CallerMemberName] string ad = null) => Console.WriteLine("ad: " + ad);

    public void ShowInterstitial() => Show();
    public void Nativealargedestroy() => Show();
    public void NativeaSmalldestroy() => Show();
    public void nativeaddLargetopright() => Show();
    public void nativeaddLargetopleft() => Show();
    public void nativeaddsmalltopright() => Show();
    public void ShowSmartBannerAtTop() => Show();
    public void ShowBannerAtTopLeft() => Show();
    public void HideBanner() => Show();
    public void FailAd_Heyzapp_Unity_Admob() => Show();
}
