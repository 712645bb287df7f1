/*
 * Checks Everyplay's paused state at Start, so a recording paused earlier continues instead of a
 * new one starting.
 */
using UnityEngine;

/**
 * Starts an Everyplay recording when the scene starts, or resumes it if it is paused.
 */
public class AutoStartRecording : MonoBehaviour
{
    void Start()
    {
        if (Everyplay.IsPaused())
            Everyplay.ResumeRecording();
        else
            Everyplay.StartRecording();
    }
}
