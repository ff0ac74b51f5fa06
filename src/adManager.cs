using UnityEngine;
using UnityEngine.Advertisements;

public class adManager : MonoBehaviour
{
    string gameId = "YOUR_UNITY_ADS_GAME_ID";
    /// <summary>
    /// True requests test ads.
    /// </summary>
    bool testMode = true;
    // Start is called before the first frame update
    void Start()
    {
        Advertisement.Initialize(gameId, testMode);

        Debug.Log("Unity Ads initialized: " + Advertisement.isInitialized);
        Debug.Log("Unity Ads is supported: " + Advertisement.isSupported);
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so an ad plays as soon as one becomes ready.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            Debug.Log("Played");
        }
        else
        {
        }
    }
}
