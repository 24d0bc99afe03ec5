/*
 * Loads and shows interstitial ads for five placements kept as string IDs: pause, three result
 * screens and petrol. splashScript calls AdRequest 0.3 seconds into its start-up coroutine, and
 * each show method then displays only its own placement.
 */
using UnityEngine;

public class Advertisement : MonoBehaviour {

    string CG_pause = "YOUR_PAUSE_AD_ID";//Pause
    string CG_result1 = "YOUR_RESULT1_AD_ID";//First result
    string CG_result2 = "YOUR_RESULT2_AD_ID";//Second result
    string CG_result3 = "YOUR_RESULT3_AD_ID";//Third result
    string CG_petrol = "YOUR_PETROL_AD_ID";//Petrol
    /// <summary>
    /// Requests all five placements in one pass, in field order, using the same IDs that the show
    /// methods pass later.
    /// </summary>
    public void AdRequest()
    {

        AdmofiAndroid.requestInterstitalAd(CG_pause);
        AdmofiAndroid.requestInterstitalAd(CG_result1);
        AdmofiAndroid.requestInterstitalAd(CG_result2);
        AdmofiAndroid.requestInterstitalAd(CG_result3);
        AdmofiAndroid.requestInterstitalAd(CG_petrol);

    }

    public void AdShowpause()
    {
        AdmofiAndroid.showInterstitalAd(CG_pause);
    }

    public void AdShowresult1()
    {
        AdmofiAndroid.showInterstitalAd(CG_result1);
    }
    public void AdShowresult2()
    {
        AdmofiAndroid.showInterstitalAd(CG_result2);
    }
    public void AdShowresult3()
    {
        AdmofiAndroid.showInterstitalAd(CG_result3);
    }

    public void AdShowpetrol()
    {
        AdmofiAndroid.showInterstitalAd(CG_petrol);
    }
    
}
