using System;
using xslfo;

// Renders an XSL-FO file to a PDF file and prints the page count:
//   RenderFo.exe input.fo output.pdf
// With a stylesheet, transforms an XML file into FO first:
//   RenderFo.exe input.xml style.xsl output.pdf
class Program
{
	static int Main(string[] args)
	{
		FODocument doc = new FODocument();
		if (args.Length == 2)
		{
			doc.generate(args[0], args[1]);
		}
		else if (args.Length == 3)
		{
			using (System.IO.FileStream xml = System.IO.File.OpenRead(args[0]))
			using (System.IO.FileStream xsl = System.IO.File.OpenRead(args[1]))
			using (System.IO.FileStream pdf = System.IO.File.Create(args[2]))
			{
				doc.generate(xml, xsl, pdf);
			}
		}
		else
		{
			Console.Error.WriteLine("usage: RenderFo input.fo output.pdf | RenderFo input.xml style.xsl output.pdf");
			return 2;
		}
		Console.WriteLine("pages: " + doc.getPageCount());
		return 0;
	}
}
