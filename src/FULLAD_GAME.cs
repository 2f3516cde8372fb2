using UnityEngine;
using System.Collections;

public class FULLAD_GAME : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Requests an interstitial when the scene starts, then waits for it in ReceiveAD.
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
		// Polls once per frame; the coroutine keeps running until the ad reports ready.
		while(!AdMobAndroid.isInterstitalReady())
			yield return null;

        // 화면에 보여준다.
		AdMobAndroid.displayInterstital ();
	}


}
