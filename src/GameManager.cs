/*
 * Tracks progress within a level and decides when the scene manager should reveal the exit or end
 * the game. The level is the active scene's build index, read in Start. Enemy deaths, collected
 * items and the sword-at-gate signal are each checked against level-specific thresholds, and
 * meeting one calls ShowExitPoint. Start must run before the other public methods, since it looks
 * up the scene manager and the instruction text that they use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;


using System.Collections;

public class GameManager : MonoBehaviour
{

    public int enemyDie;
    public int level;

    ManageScene LevelManager;

    //Checking Level 8 maseter sword collider collide with min gate
    public bool Level8IsEnded;
    GameObject MasterCollider;
    GameObject TempleOutGate;

    //Level 4 Master Sword - 

    public GameObject Sword;
    public GameObject Blade;



    Text InstructionText;

    GameObject Gte;

    public void EnemyDie()
    {
        Debug.Log("Enemy ! Died");
        enemyDie++;

        // Levels 3 to 5 need two kills and level 6 needs three; the check runs on every kill, so
        // each further kill calls ShowExitPoint again.
        if (level == 3 && enemyDie >= 2)
        {
            //Level 3 - main game manager
            LevelManager.ShowExitPoint();
        }

        if (level == 4 && enemyDie >= 2)
        {
            LevelManager.ShowExitPoint();
        }

        if (level == 5 && enemyDie >= 2)
        {
            LevelManager.ShowExitPoint();
        }

        if (level == 6 && enemyDie >= 3)
        {
            LevelManager.ShowExitPoint();
        }

    }

    public void PlayerDie()
    {
        LevelManager.gameOver();
    }

    public void Instruction_2(string instruction)
    {
        StartCoroutine(Instruction2_Play(instruction));
    }

    /// <summary>
    /// Waits one second, then shows the panel's background image along with the new text.
    /// </summary>
    IEnumerator Instruction2_Play(string instruction)
    {

        yield return new WaitForSeconds(1.0f);

        InstructionText.transform.parent.GetComponent<Image>().enabled = true;
        InstructionText.text = instruction;
    }

    public void DetectedByEnemy()
    {
        //Check if enemy kills the playe because of chase mode
        this.gameObject.GetComponent<AudioManager>().AlarmMusic();
        // Being seen ends the game only on levels 1 and 4; on other levels only the alarm music
        // plays.
        if (level == 1)
        {  //Kill player
            LevelManager.gameOver();
        }

        if (level == 4)
        {  //Kill player
            LevelManager.gameOver();
        }

    }

    public void PickUpSwordByPlayer()
    {
    }

    public void PickUpVase()
    {
    }


    // Use this for initialization
    void Start()
    {
        level = SceneManager.GetActiveScene().buildIndex;

        LevelManager = GameObject.Find("GameManager").GetComponent<ManageScene>();


        //LEvel 8 Master Sword Game
        MasterCollider = GameObject.Find("SubCOllider (1)");


        // The text starts empty with its background image hidden, until Instruction_2 fills it.
        InstructionText = GameObject.Find("Instruction").transform.FindChild("Text").GetComponent<Text>();
        InstructionText.text = string.Empty;
        InstructionText.transform.parent.GetComponent<Image>().enabled = false;
    }

    public void CollideWithMasterSword_Level4(Transform T)
    {
    }

    public void CollideWithMasterBlade_Level5(Transform T)
    {
    }


    //Level 8 Master Sword - Wait for Player To bring that sword
    public void GateCollider(bool CollideWithSword)
    {
        // A false signal clears the flag but does not hide an exit that is already shown.
        Level8IsEnded = CollideWithSword;
        if (CollideWithSword)
        {
            LevelManager.ShowExitPoint();
        }
    }

    int ItemsCollected;

    GameObject CollectedItem;
    public void SetCollectableItem(GameObject C)
    {
        CollectedItem = C;
    }

    public void CollectItem()
    {
        // SetCollectableItem must have been called first; Destroy takes effect at the end of the
        // frame, so the tag can still be read below.
        Destroy(CollectedItem);
        ItemsCollected++;

        // Keeps a per-tag count that persists in PlayerPrefs; a tag with no stored value starts
        // from 0.
        PlayerPrefs.SetInt(CollectedItem.tag, PlayerPrefs.GetInt(CollectedItem.tag) + 1);

        Debug.Log(CollectedItem.tag + " Collected" + PlayerPrefs.GetInt(CollectedItem.tag));

        // Level 1 needs one item and level 7 needs six.
        if (level == 1 && ItemsCollected >= 1)
        {
            LevelManager.ShowExitPoint();
        }

        if (level == 7 && ItemsCollected >= 6)
        {
            LevelManager.ShowExitPoint();
        }
    }
}
