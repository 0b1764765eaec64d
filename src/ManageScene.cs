/*
 * Shows or hides the level's exit, game-over, tips and inventory panels when asked, and showing
 * the exit also saves the next level's unlock flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ManageScene : MonoBehaviour
{
    public GameObject ExitPoint;
    public GameObject GameOverPanel;
    public GameObject TipsPanel;
    public Text TipsText;
    public GameObject InventoryPanel;

    /// <summary>
    /// In scene level3, build index 3, this activates the exit and writes UnlockLevel4 = 1.
    /// </summary>
    public void ShowExitPoint()
    {
        ExitPoint.SetActive(true);
        // Opening the exit unlocks the next level in level selection
        PlayerPrefs.SetInt("UnlockLevel" + (SceneManager.GetActiveScene().buildIndex + 1), 1);
    }

    public void gameOver()
    {
        GameOverPanel.SetActive(true);
    }

    public void ShowTipsPanel(bool show, string tip)
    {
        TipsPanel.SetActive(show);
        // The tip text is set even when the panel is being hidden.
        TipsText.text = tip;
    }

    public void ShowInventoryPanel(bool show)
    {
        InventoryPanel.SetActive(show);
    }
}
