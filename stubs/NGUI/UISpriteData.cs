// Stand-in for NGUI's UISpriteData: where one sprite lies in its atlas.
public class UISpriteData
{
	public string name = "Sprite";
	public int x;
	public int y;
	public int width;
	public int height;
	public int borderLeft;
	public int borderRight;
	public int borderTop;
	public int borderBottom;
	public int paddingLeft;
	public int paddingRight;
	public int paddingTop;
	public int paddingBottom;

	public bool hasBorder { get { return (borderLeft | borderRight | borderTop | borderBottom) != 0; } }

	public void CopyFrom(UISpriteData sd)
	{
		name = sd.name;
		x = sd.x; y = sd.y; width = sd.width; height = sd.height;
		borderLeft = sd.borderLeft; borderRight = sd.borderRight; borderTop = sd.borderTop; borderBottom = sd.borderBottom;
		paddingLeft = sd.paddingLeft; paddingRight = sd.paddingRight; paddingTop = sd.paddingTop; paddingBottom = sd.paddingBottom;
	}
}
