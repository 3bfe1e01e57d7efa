/// <summary>
/// Kinds of level chapter.
/// </summary>
public enum CHAPTER_TYPE
{
	CHAPTER_NONE,
	CHAPTER_NORMAL,
	CHAPTER_ELITE,
}
