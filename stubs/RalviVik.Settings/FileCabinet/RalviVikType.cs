// Stand-in for RalviVik.FileCabinet.Settings.RalviVikType of the maker's settings library: the type of a file
// cabinet field, carrying every name its callers in 003, 016 and 017 use.
namespace RalviVik.FileCabinet.Settings
{
	public enum RalviVikType
	{
		SINGLELINE,
		LONGTEXT,
		INT,
		DATE,
		MULTIKEYWORD,
		Integer,
		Decimal,
		Float,
		Date,
		DateTime,
		LargeText,
		MemoNoHistory,
		KeywordList,
		Annotations
	}
}
