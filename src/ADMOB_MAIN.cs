using UnityEngine;

/// <summary>
/// Initialises AdMob once when the scene starts, then places a smart banner at bottom centre.
/// </summary>
public class ADMOB_MAIN : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // 초기화. 광고를 불러오기전에 초기화를 해야 함

        AdMobAndroid.init("YOUR_ADMOB_BANNER_ID");             // 여기에는 퍼블리셔ID(Key) 입력
        
        // 배너 생성 (스마트 배너, 화면 하단 중앙에 배치)
        AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
