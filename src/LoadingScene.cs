/*
 * Loads a scene by build index in the background while a progress panel is shown. LoadScene starts
 * the coroutine, which polls the operation each frame and maps its progress to 0–1 for the slider
 * and 0–100 for the text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LoadingScene : MonoBehaviour
{
    public GameObject progressPanel;
    public Slider progressSlider;
    public Text progressText;


    public void LoadScene(int sceneIndex)
    {
        StartCoroutine(LoadAsync(sceneIndex));
    }

    IEnumerator LoadAsync(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        progressPanel.SetActive(true);
        progressPanel.transform.position = new Vector3(0, 0, 0);
        while (!operation.isDone)
        {
            // Unity reports at most 0.9 before activation, so dividing by 0.9 lets the bar reach
            // 1; 0.45 shows as 50%.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            progressSlider.value = progress;
            progressText.text = ((progress ) * 100f).ToString() + "%";
            yield return null;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    
    }


}
