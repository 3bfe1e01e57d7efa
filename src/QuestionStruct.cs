/// <summary>
/// Quiz question row holding a type, question text, four option strings and RightOption.
/// </summary>
public class QuestionStruct : ViSealedData
{
    public int Type;
    public string Question;
    public string Option1;
    public string Option2;
    public string Option3;
    public string Option4;
    public int	 RightOption;
}
