// Stand-in for the job configuration types of RalviVik.Jobs.Config, outside code that is not in the
// repository. The recognition contracts (023) only name these types as members and parameters, so
// they are empty here and travel as plain data contracts.
namespace RalviVik.Jobs.Config
{
	public class RecognizeActConfig { }

	public class TableZone { }

	public class ColumnDef { }

	public class TableDef { }

	public class TableZoneDef { }

	public class AnchorDef { }

	public class Anchor { }
}
