/// <summary>
/// One resource that a skill, buff or character depends on: its name, and how many copies of it
/// one use needs at most at the same time (the preloader loads that many per use).
/// </summary>
[System.Serializable]
public class ResDepDesc
{
	public string ResName;
	public int TotalCount;
}
