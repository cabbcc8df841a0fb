// Stand-in for the RalviVik.Bpw.DataContracts.Properties namespace of the maker's workflow server contracts:
// the XML namespace that the contracts of this assembly share on the wire.
namespace RalviVik.Bpw.DataContracts.Properties
{
	public static class ContractNamespaces
	{
		public const string Bpw = "http://schemas.example/bpw/datacontracts";
	}
}
