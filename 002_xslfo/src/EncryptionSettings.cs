using xslfo.collections;

/// <summary>
/// The options of the security extension element: passwords and the permissions to deny. Made by
/// DocumentBase.ApplyEncryption and kept by the render context (dts()).
/// </summary>
internal partial class EncryptionSettings
{
	private DocumentBase document;
	private string userPassword;
	private string ownerPassword;
	private bool denyPrint;
	private bool denyExtract;
	private bool denyModify;

	public EncryptionSettings(DocumentBase document, GenericMap options)
	{
		this.document = document;
		this.userPassword = options.getString("user-password");
		this.ownerPassword = options.getString("owner-password");
		this.denyPrint = "true".Equals(options.getString("deny-print"));
		this.denyExtract = "true".Equals(options.getString("deny-extract"));
		this.denyModify = "true".Equals(options.getString("deny-modify"));
	}

	public DocumentBase GetDocument()
	{
		return document;
	}

	/// <summary>
	/// the user password, "" when none is given
	/// </summary>
	public string GetUserPassword()
	{
		return userPassword == null ? "" : userPassword;
	}

	/// <summary>
	/// the owner password, or null when none is given
	/// </summary>
	public string GetOwnerPassword()
	{
		return ownerPassword;
	}

	public bool IsPrintDenied()
	{
		return denyPrint;
	}

	public bool IsExtractDenied()
	{
		return denyExtract;
	}

	public bool IsModifyDenied()
	{
		return denyModify;
	}
}
