/*
 * Runs an in-game quit prompt by swapping two panels between the on-screen and off-screen
 * positions that SetMusic.InitSetImagePos sets, so Start calls it before parking the hint.
 * Confirming resumes time, saves score and shields, and returns to the start scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Hint : MonoBehaviour
{
    public Image hint;
    public Image set_image;

    // Start is called before the first frame update
    void Start()
    {
        SetMusic.InitSetImagePos();
        hint.transform.position = SetMusic._vect2;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setHintPos()
    {
        hint.transform.position = SetMusic._vect1;
        set_image.transform.position = SetMusic._vect2;
    }

    public void yesCallBack()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("StartGameScene");
        AllStaticDataMiddle.savePlayerData();
    }

    public void nosCallBack()
    {
        hint.transform.position = SetMusic._vect2;
        set_image.transform.position = SetMusic._vect1;
    }

}
