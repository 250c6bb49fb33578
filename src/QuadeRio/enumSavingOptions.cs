namespace QuadeRio
{
	/// <summary>
	/// The saving modes that ReadFolderStructure takes as iSavingType.
	/// </summary>
	public enum enumSavingOptions
	{
		PST,
		MSG,
		HTML,
		EML,
		Mbox,
		PDF,
		XPS,
		DOC,
		DOCX
	}
}
