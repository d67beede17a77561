/// <summary>
/// FTP File Transfer Modes
/// </summary>
public enum FTPFileType
{
	/// <summary>
	/// File Type ASCII
	/// </summary>
	ASCII,
	/// <summary>
	/// File Type Binary
	/// </summary>
	Binary,
	/// <summary>
	/// File Type EBCDIC
	/// </summary>
	EBCDIC
};
