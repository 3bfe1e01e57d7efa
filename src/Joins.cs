// The line library's corner-join mode, as the line templates name it (LineTemplateContainer).
public enum Joins
{
	Weld
}
