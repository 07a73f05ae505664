/// <summary>
/// One help entry for CONTROLLER.HelpText: a title and its description.
/// </summary>
public class HelpInfo
{
	public string title;
	public string desc;
}
