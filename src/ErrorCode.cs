/// <summary>
/// Codes of the server's replies (error_code.code) as the character screens compare them; 0 is success.
/// </summary>
public enum ErrorCode
{
	Success = 0,
}
