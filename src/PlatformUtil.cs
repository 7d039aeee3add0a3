using UnityEngine;

public class PlatformUtil
{
    private static AndroidJavaObject _jobj = null;
    private static PlatformUtil _instance = null;
    private PlatformUtil()
    {
    }

    public static PlatformUtil Instance()
    {
        if (_instance == null)
        {
            _instance = new PlatformUtil();
#if UNITY_ANDROID
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                _jobj = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
#endif
        }

        return _instance;
    }

    /// <summary>
    /// Android 调用原生分享
    /// </summary>
    public void OnNativeShare(string _content, Texture2D _texture2D)
    {
#if UNITY_ANDROID
        byte[] _textureBytes = _texture2D.EncodeToPNG();
        string _filePath = Application.persistentDataPath + "/ZombieRush.png";
        System.IO.File.WriteAllBytes(_filePath, _textureBytes);
        _jobj?.Call("nativeShare", _content, _filePath);
#endif
    }

    /// <summary>
    /// 一星好评
    /// </summary>
    public void OnStarAppraise()
    {
    }

    /// <summary>
    /// 查看排名
    /// </summary>
    public void OnShowRanking()
    {
    }

    /// <summary>
    /// GameCenter 提交得分
    /// </summary>
    public void OnUploadGameCenter(string _id, int _score)
    {
    }

    /// <summary>
    /// 恢复IAP
    /// </summary>
    public void OnRestoreIAP()
    {
#if UNITY_ANDROID
        _jobj?.Call("onRestoreIAP");
#endif
    }

    /// <summary>
    /// 普通商品
    /// </summary>
    public void OnBuyGoogs(string _id, double _price, int _product)
    {
#if UNITY_ANDROID
        _jobj?.Call("onBuyGoods", _id, _price, _product);
#endif
    }

    /// <summary>
    /// 订阅
    /// </summary>
    public void OnBuySubscribe(string _id, double _price, int _product)
    {
#if UNITY_ANDROID
        _jobj?.Call("onBuySubscribe", _id, _price, _product);
#endif
    }

    public void OnDetectionSubscribe(string _id)
    {
#if UNITY_ANDROID
        _jobj?.Call("onDetectionSubscribe", _id);
#endif
    }

    /// <summary>
    /// 手机震动
    /// </summary>
    public void OnShock(float _lenght)
    {
#if UNITY_ANDROID
        _jobj?.Call("onShock", _lenght);
#endif
    }

    /// <summary>
    /// 充值
    /// </summary>
    public void OnPurchase(string _id, double _price)
    {
#if UNITY_ANDROID
        _jobj?.Call("onPurchase", _id, _price);
#endif
    }

    /// <summary>
    /// Td
    /// </summary>
    public void OnTDEvent(string _id)
    {
#if UNITY_ANDROID
        _jobj?.Call("setTdEvent", _id);
#endif
    }

    public void OnTDLevel(int _level)
    {
#if UNITY_ANDROID
        _jobj?.Call("setTdLevel", _level);
#endif
    }

    public void OnTDCustomEvent(string _id, string _count)
    {
#if UNITY_ANDROID
        _jobj?.Call("setTdCustomEvent", _id, _count);
#endif
    }

    /// <summary>
    /// Ad
    /// </summary>
    public void OnShowAdBanner()
    {
#if UNITY_ANDROID
        _jobj?.Call("showAdBanner");
#endif
    }

    public void OnCloseAdBanner()
    {
#if UNITY_ANDROID
        _jobj?.Call("closeAdBanner");
#endif
    }

    public void OnShowAdRewarded(string _type)
    {
#if UNITY_ANDROID
        _jobj?.Call("showAdRewardedVideo", _type);
#endif
    }

    public void OnShowAdInterstitial(string _type)
    {
#if UNITY_ANDROID
        _jobj?.Call("showAdInterstitial", _type);
#endif
    }

    public void OnShowNative(int left, int top, int right, int bottom)
    {
#if UNITY_ANDROID
        _jobj?.Call("showNative", left, top, right, bottom);
#endif
    }

    public void OnCloseNative()
    {
#if UNITY_ANDROID
        _jobj?.Call("closeNative");
#endif
    }

    public void OnShowElect(int x, int y, int w, int h)
    {
#if UNITY_ANDROID
        _jobj?.Call("showElect", x, y, w, h);
#endif
    }

    public void OnCloseElect()
    {
#if UNITY_ANDROID
        _jobj?.Call("closeElect");
#endif
    }

    public void OnGoAppStore(string _type)
    {
#if UNITY_ANDROID
        Application.OpenURL(_type);
#endif
    }

    public void OnShowToast()
    {
#if UNITY_ANDROID
        _jobj?.Call("showToast", "this is unity");
#endif
    }

    public void OnShowISRewarded(string _type)
    {

    }
}
