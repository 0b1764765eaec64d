/*
 * Plays the alarm source it is given when AlarmMusic is called.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioSource Alarm;

    public void AlarmMusic()
    {
        Alarm.Play();
    }
}
