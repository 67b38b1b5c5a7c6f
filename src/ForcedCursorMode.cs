/// <summary>
/// Chooses a hardware or software cursor mode; Hardware is 1 and Software takes 2 implicitly.
/// </summary>
public enum ForcedCursorMode
{
	Hardware = 1,
	Software
}
