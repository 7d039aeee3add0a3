#:project ../src/PlatformUtil.csproj
// Plays a game script's part: shares a screenshot with a line of text, buys goods and shows a rewarded ad.
using UnityEngine;

PlatformUtil platform = PlatformUtil.Instance();
platform.OnNativeShare("I survived wave 12 in ZombieRush!", new Texture2D(64, 32));
platform.OnBuyGoogs("gems", 6, 2);
platform.OnShowAdRewarded("revive");
