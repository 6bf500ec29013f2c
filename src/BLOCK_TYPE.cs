/// <summary>
/// Block kinds of the utility protocols (mail, ranking, market, shop, friends, arena, chat).
/// </summary>
public enum BLOCK_TYPE
{
	BT_NET = (int)ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_UI,
}
