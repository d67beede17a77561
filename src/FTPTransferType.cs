/// <summary>
/// FTP File Transfer Type
/// </summary>
public enum FTPTransferType
{
	/// <summary>
	/// FTP Active Mode
	/// </summary>
	Active,
	/// <summary>
	/// FTP Passive Mode
	/// </summary>
	Passive
};
