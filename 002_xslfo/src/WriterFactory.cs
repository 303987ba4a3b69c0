/// <summary>
/// The writer of recorded drawing commands (DrawingCommandBuilder): the commands are replayed into
/// the page content stream when the page is written.
/// </summary>
internal static partial class WriterFactory
{
	private static readonly AreaWriter commandWriter = new CommandWriter();

	public static AreaWriter _1()
	{
		return commandWriter;
	}

	private class CommandWriter : AreaWriter
	{
		public void write(Page page, object obj)
		{
			DrawingCommandBuilder builder = obj as DrawingCommandBuilder;
			if (builder == null)
			{
				return;
			}
			page.AddDrawable(new Commands(builder));
		}
	}

	/// <summary>
	/// the recorded commands as a page drawable
	/// </summary>
	private class Commands : IRenderable
	{
		private DrawingCommandBuilder builder;

		public Commands(DrawingCommandBuilder builder)
		{
			this.builder = builder;
		}

		public void writeAsPDF(RenderContext rc, PdfGraphicsWriter pts)
		{
			pts.ExecuteCommands(rc, this.builder);
		}
	}
}
