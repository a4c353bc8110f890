/// <summary>
/// Serializable quiz entry: question text, answer options, and the 1-based number of the correct
/// option.
/// </summary>
[System.Serializable]
public class QuestionAndAnswer1
{
    public string Question;
    public string[] Answers;
    public int CorrectAnswer;
}
