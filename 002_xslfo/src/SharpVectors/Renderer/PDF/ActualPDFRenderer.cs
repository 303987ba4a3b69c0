/*
 * Creates a private PdfDocument on construction and exposes no members.
 */
namespace SharpVectors.Renderer.PDF
{
	public class ActualPDFRenderer 
	{
		private PdfDocument document = new PdfDocument();

		public ActualPDFRenderer(){}
	}

}
