/*
 * Types out the current level's instructions letter by letter, playing a sound for each letter,
 * then shows a Play button. Start loads the list for the active scene's build index and types the
 * first entry. Each later time the object is enabled, it moves to the next entry and types it;
 * once on the last entry, it does nothing. The button stays hidden while a message is typing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InstructionText : MonoBehaviour
{
    public AudioSource typeSound;
    string message;
    Text textComp;
    int currentInstruction;
    public string[] currentLevelInstructions;

    bool StartCalled;
    GameObject InstructionPlayButton;
    
    /// <summary>
    /// Unity runs OnEnable before Start, so the StartCalled check leaves the first entry to Start.
    /// </summary>
    void OnEnable()
    {

        if(StartCalled)
        {
            // With three entries, enabling at index 0 or 1 moves to 1 or 2; at index 2 the
            // condition fails and nothing is retyped.
            if(currentInstruction < currentLevelTotalInstruction() - 1)
            {
                currentInstruction = currentInstruction + 1;

                // The entry is written first so that message can read it back, then the text is
                // cleared for typing.
                this.gameObject.GetComponent<Text>().text = currentLevelInstructions[currentInstruction];

                typeSound = GetComponent<AudioSource>();
                textComp = GetComponent<Text>();
                message = textComp.text;
                textComp.text = string.Empty;

                InstructionPlayButton.SetActive(false);

                StartCoroutine(TypeText());
                StartCalled = true;
            }      
        }
        
    }

   // use for initialization
   void Start () 
	{
        InstructionPlayButton = transform.parent.FindChild("Play").gameObject;
        InstructionPlayButton.SetActive(false);


        // Replaces any array assigned in the Inspector with the list for this scene.
        currentLevelInstructions = Instruction(SceneManager.GetActiveScene().buildIndex);
        currentInstruction = 0;

        this.gameObject.GetComponent<Text>().text = currentLevelInstructions[currentInstruction];

        typeSound = GetComponent<AudioSource>();
		textComp = GetComponent<Text>();
		message = textComp.text;
		textComp.text = string.Empty;
		StartCoroutine (TypeText ());

        StartCalled = true;
    }

    public int currentLevelTotalInstruction()
    {
        // Rebuilds the array on every call, so it matches the active scene.
        currentLevelInstructions = Instruction(SceneManager.GetActiveScene().buildIndex);
        return currentLevelInstructions.Length;
    }

    public float letterPause = 0.2f;

    /// <summary>
    /// Each letter waits letterPause seconds, so a 50-character message takes 10 seconds at the
    /// default 0.2.
    /// </summary>
    IEnumerator TypeText () 
	{
		foreach (char letter in message) 
		{
			textComp.text += letter;
			typeSound.Play ();
			yield return new WaitForSeconds (letterPause);
		}

        InstructionPlayButton.SetActive(true);
    }

    /// <summary>
    /// Levels 1 to 8 have their own lists; any other index, including 0, gets a single
    /// end-of-levels message.
    /// </summary>
    string[] Instruction(int Level)
    {
        if (Level == 1)
        {
            return new string[] { "Lunch time is going on. The guards are patrolling outside the cafetaria.", 
                                    "sneak to the control room to steal the map!", " Dont get caught!"};

        }

        if (Level == 2)
        {
            return new string[] {   "As you got the map, Learn the Map by holding down the hand icon",
                                    "Guard is on Patrol, If the officer catches you in any suspicious activity he will raise the alarm." };
        }


        if (Level == 3)
        {
            return new string[] {   "Move forward to escape, Guards are on high alert. ",
                                    " Disable the locks of the main door from the server room."};
        }


        if (Level == 4)
        {
            return new string[] { "Alarm was raised, Kill the guards and escape the jail corridoor" };
        }

        if (Level == 5)
        {
            return new string[] { "Escape the jail building. Guards will be on their way to catch you. kill anyone you see. " };
        }

        if (Level == 6)
        {
            return new string[] { "Escape the jail prison, Guards are coming to kill you!"};
        }

        if (Level == 7)
        {
            return new string[] { "Collect some rocks so that you can be able to light up thhe fire!" };
        }

        if (Level == 8)
        {
            return new string[] {"There should be a boat nearby, Find it and escape the island!."};
        }

        return new string[] { "No more Levels are available" };
    }

}
