/// <summary>
/// Tutorial stories TutorialManager tracks; the JSON keys must match these names exactly.
/// </summary>
public enum TutorialStory
{
    SecondMatch,
    FirstUpgradeCard,
}
