using UnityEngine;
using System.Collections;

public class TestAD : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
            // Same flow as FULLAD_GAME: request an interstitial, then wait for it.
            AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
            StartCoroutine("ReceiveAD");
        
    }

    // Update is called once per frame
    void Update()
    {

    }


    // 전면광고가 준비될 때까지 대기하는 코루틴 구현
    IEnumerator ReceiveAD()
	{
		// Checks once per frame and shows the ad as soon as it is ready.
		while(!AdMobAndroid.isInterstitalReady())
			yield return null;

        // 화면에 보여준다.
		AdMobAndroid.displayInterstital ();
	}

}
