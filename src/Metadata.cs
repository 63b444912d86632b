/// <summary>
/// Store listing categories and languages named by App's metadata fields.
/// </summary>
public class Metadata
{
	public enum Genre { Games, Action, Adventure, Casual, Family, Strategy }
	public enum Language { English, Spanish, French, Chinese, German, Russian, Japanese }
}
