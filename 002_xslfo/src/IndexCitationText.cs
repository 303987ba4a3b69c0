using System.Text;

/// <summary>
/// The page numbers of an fo:index-item whose citations are not known yet when the item is read:
/// an inline whose text ("2, 4-5") is made from the citations of its ref-index-key when it is laid
/// out, and again before its page is written when pages are held back (RenderContext).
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
		CitationArea area = new CitationArea(fontSize, rc.dua(), key);
		area.updateDynamicContent(rc);
		rc.AddDeferredArea(area);
		return area;
	}

	private class CitationArea : InlineArea
	{
		private string key;

		public CitationArea(float fontSize, PageLayout page, string key)
			: base(fontSize, page)
		{
			this.key = key;
			setHasDynamicContent(true);
		}

		public override bool isWhiteSpace()
		{
			return false;
		}

		public override void updateDynamicContent(RenderContext rc)
		{
			ClearChars();
			ObjectList list = NodeListUtil._1(rc.dut(key));
			if (list == null)
			{
				if (rc.IsHoldingPages())
				{
					// laid out while the pages are held: a digit keeps the room till the pages are known
					AddChar('0');
				}
				return;
			}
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
				AddChar(sb[i]);
			}
		}
	}
}
