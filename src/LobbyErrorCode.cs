/// <summary>
/// Codes of the server's replies (error_code.code) as the lobby screens compare them; 0 is success.
/// </summary>
public enum LobbyErrorCode
{
	ERR_SUCCESS = 0,
}
