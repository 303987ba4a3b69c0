using System.Text;

/// <summary>
/// The page numbers of an fo:index-item whose citations are not known yet when the item is read:
/// an inline whose text ("2, 4-5") is made from the citations of its ref-index-key when it is laid
/// out.
/// </summary>
internal partial class IndexCitationText : FixedTextNode, FlowableNode
{
	private string key;

	public IndexCitationText(string key)
	{
		this.key = key;
		SetText("");
	}

	public InlineArea make(float fontSize, RenderContext rc)
	{
		InlineArea area = new InlineArea(fontSize, rc.dua());
		ObjectList list = NodeListUtil._1(rc.dut(key));
		if (list != null)
		{
			StringBuilder sb = new StringBuilder();
			foreach (TextNode2 citation in list)
			{
				if (sb.Length > 0)
				{
					sb.Append(", ");
				}
				citation.getText(sb, "-");
			}
			for (int i = 0; i < sb.Length; i++)
			{
				area.AddChar(sb[i]);
			}
		}
		return area;
	}
}
