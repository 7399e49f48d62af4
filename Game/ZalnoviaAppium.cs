using System.Collections.Generic;

/// <summary>
/// Records an Appium test script while the game is played; comments mark where the player went.
/// </summary>
public static class ZalnoviaAppium
{
    private static bool s_recording;
    private static List<string> s_lines = new List<string>();

    public static string TestScript { get { return string.Join("\n", s_lines); } }

    public static void StartRecording()
    {
        s_recording = true;
    }

    public static void StopRecording()
    {
        s_recording = false;
    }

    public static void AddComment(string comment)
    {
        if (s_recording)
        {
            s_lines.Add("# " + comment);
        }
    }

    public static void Clear()
    {
        s_lines.Clear();
    }
}
