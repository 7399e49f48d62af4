/*
 * Rebuilds a story-to-state map from the player's JSON on every network refresh and answers
 * whether a given story is completed.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// How far the player is through each tutorial story, from the player's data.
/// </summary>
public class TutorialManager
{
    private Dictionary<TutorialStory, TutorialStoryState> m_states = new Dictionary<TutorialStory, TutorialStoryState>();

    public void OnNetworkRefresh(Dictionary<string, object> json)
    {
        m_states.Clear();
        foreach (KeyValuePair<string, object> story in json)
        {
            // Enum.Parse throws on a key or state naming no member, which ends the refresh with
            // only the earlier entries kept.
            m_states[(TutorialStory)Enum.Parse(typeof(TutorialStory), story.Key)] = (TutorialStoryState)Enum.Parse(typeof(TutorialStoryState), (string)story.Value);
        }
    }

    public bool IsStoryCompleted(TutorialStory story)
    {
        TutorialStoryState state;
        // A story with no entry counts as not completed.
        return m_states.TryGetValue(story, out state) && state == TutorialStoryState.Completed;
    }
}
