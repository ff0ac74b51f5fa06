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
        // Checked every frame until the first ready ad plays.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            enabled = false;
            Debug.Log("Played");
        }
        else
        {
        }
    }
}
