/*
 * Shows a loading panel and loads a scene by build index in a coroutine, updating the slider and
 * percent text once per frame until the load is done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingSlider : MonoBehaviour
{
    public GameObject loadingPanel;
    public Slider loadingSlider;
    public Text loadingText;


    public void LoadLevel(int levelIndex)
    {
        StartCoroutine(LoadAsynchronously(levelIndex));
    }

    System.Collections.IEnumerator LoadAsynchronously(int levelIndex)
    {
        loadingPanel.SetActive(true);

        AsyncOperation operation = SceneManager.LoadSceneAsync(levelIndex);

        while (!operation.isDone)
        {
            // Dividing by 0.9 maps Unity's loading progress onto 0–1, so 0.45 becomes 0.5 and is
            // shown as 50 %.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);

            Debug.Log(progress);

            loadingSlider.value = progress;
            loadingText.text = progress * 100f + " %";

            yield return null;
        }
    }
}
