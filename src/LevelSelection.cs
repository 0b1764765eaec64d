/*
 * Runs a level-select menu: on start it marks level 1 unlocked, then enables each level button
 * whose PlayerPrefs unlock flag is 1. Choosing a level stores its number and shows either the play
 * button or the text object, depending on that flag. Play then loads the scene for the stored
 * level number and starts a fade.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    public GameObject txt;
    public GameObject Fading;
    public GameObject playButton;
    public int LevelNumber=1;

    public GameObject[] LevelsImage;
    MainMenuSceneManager mainMenuSceneManager;

    // Start is called before the first frame update
    void Start()
    {
        mainMenuSceneManager=GameObject.Find("SceneManager").GetComponent<MainMenuSceneManager>();
        PlayerPrefs.SetInt("UnlockLevel1",1);
        // Indices 1 to 8 map to LevelsImage[0] to [7], so the array needs at least eight entries.
        for(int i=1;i<9;i++)
        {
            Debug.Log("Level found! : "+PlayerPrefs.GetInt("UnlockLevel"+i));
            if(PlayerPrefs.GetInt("UnlockLevel"+i)==1)
            {
                LevelsImage[i-1].GetComponent<Button>().interactable = true;
            }
            else
            {
                LevelsImage[i-1].GetComponent<Button>().interactable = false;
            }
        }
    }
    public void touch(int level)
    {
        LevelNumber=level;
        // A level with no saved key reads as 0, so it counts as locked.
        if(PlayerPrefs.GetInt("UnlockLevel"+LevelNumber)==1)
        {
            playButton.SetActive(true);
            txt.SetActive(false);
        }
        else
        {
            playButton.SetActive(false);
            txt.SetActive(true);
        }
    }
    public void Play()
    {
        ConsoliAds.Instance.ShowInterstitial(2);
        ConsoliAds.Instance.HideBanner();
        // For level 3 this loads "level3"; the fade begins without waiting for the load.
        SceneManager.LoadSceneAsync("level"+LevelNumber);
        Fading.GetComponent<Fading>().BeginFade(1);
    }
    public void MainMenu()
    {
        mainMenuSceneManager.MainMenu();
    }
}
