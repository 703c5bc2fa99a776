/// <summary>
/// Block kinds, valued 0 to 4 in declaration order.
/// </summary>
public enum BlockType
{
	WOOD, STONE, IRON, COAL, SULFUR
}
