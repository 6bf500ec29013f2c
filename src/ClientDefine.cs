/// <summary>
/// Client-wide constants. Block holds the ENUM_PROTOCOL_BLOCK kinds the login and prototype
/// protocols pass to ProtocolManager.AddProtocolBlock: Block shows the waiting panel, Unblock blocks nothing.
/// </summary>
public static class ClientDefine
{
	public class BlockKind
	{
		public readonly int Block = (int)ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_UI;
		public readonly int Unblock = (int)ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_NOTHING;
	}

	public static readonly BlockKind Block = new BlockKind();
}
