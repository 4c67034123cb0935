/// <summary>
/// Tag names that the scenes give their objects.
/// </summary>
public class Tags {
	public const string Player = "Player";
}
