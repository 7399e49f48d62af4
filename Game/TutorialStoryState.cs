/// <summary>
/// Tutorial story progress, none, started or completed, numbered zero to two.
/// </summary>
public enum TutorialStoryState
{
	None,
	Started,
	Completed
}
