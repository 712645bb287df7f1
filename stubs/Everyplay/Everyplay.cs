// Stand-in for the Everyplay SDK (gameplay recording). Nothing is captured: it keeps the recording
// state, the metadata and how many times the last recording was played.
using System.Collections.Generic;
using UnityEngine;

public static class Everyplay
{
    static bool recording, paused;

    public static bool HasRecording { get; private set; }
    public static int Replays { get; private set; }
    public static readonly Dictionary<string, object> Metadata = new Dictionary<string, object>();

    static Everyplay()
    {
        Host.Resetting += () => { recording = paused = HasRecording = false; Replays = 0; Metadata.Clear(); };
    }

    public static bool IsRecording() { return recording; }
    public static bool IsPaused() { return recording && paused; }

    public static void StartRecording()
    {
        recording = true;
        paused = false;
        Metadata.Clear();
    }

    public static void StopRecording()
    {
        if (!recording) return;
        recording = paused = false;
        HasRecording = true;
    }

    public static void PauseRecording() { if (recording) paused = true; }
    public static void ResumeRecording() { paused = false; }
    public static void SetMetadata(string key, object value) { Metadata[key] = value; }
    public static void PlayLastRecording() { if (HasRecording) Replays++; }
}
