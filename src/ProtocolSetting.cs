/// <summary>
/// Protocol constants of the character protocols: the mask each one uses while in flight and the success code.
/// </summary>
public static class ProtocolSetting
{
	public const int ERRORNO_SUCCESSFUL = 0;

	public enum ProtocolBlockTag
	{
		ProtocolBlockTag_Progress = (int)ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_UI,   //进度遮罩: the waiting panel
		ProtocolBlockTag_Normal = (int)ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_LOGIC,  //中等遮罩: background calls (sync, battle), no panel
	}
}
