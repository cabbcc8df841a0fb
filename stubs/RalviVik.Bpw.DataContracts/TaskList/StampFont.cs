// Stand-in for StampFont of RalviVik.Bpw.DataContracts.TaskList (maker's workflow server contracts): the font
// a decision's stamp or its info text is written in, kept as name, size and style.
using System.Drawing;
using System.Runtime.Serialization;
using RalviVik.Bpw.DataContracts.Properties;

namespace RalviVik.Bpw.DataContracts.TaskList
{
	[DataContract(Namespace = ContractNamespaces.Bpw)]
	public class StampFont
	{
		public StampFont()
		{
		}

		public StampFont(Font font)
		{
			Name = font.Name;
			FontSize = font.Size;
			Style = font.Style;
		}

		[DataMember] public string Name { get; set; }
		[DataMember] public float FontSize { get; set; }
		[DataMember] public FontStyle Style { get; set; }

		public Font ToFont()
		{
			return new Font(Name, FontSize, Style);
		}
	}
}
