/// <summary>
/// Three bot kinds, valued 0 to 2 in declaration order.
/// </summary>
public enum BotType
{
	NORMAL, AGRESSIVE, PANIC, 
}
