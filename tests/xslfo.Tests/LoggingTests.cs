/*
 * Checks that a Logger set to WARNING drops info records and writes warning records to its
 * StreamHandler with a 'warning:' prefix. Records written through always() get through with no
 * level prefix.
 */
using System.IO;
using System.Text;
using torbera.logging;
using Xunit;

public class LoggingTests
{
	[Fact]
	public void StreamHandlerGetsOnlyRecordsAtTheLoggersLevelOrAbove()
	{
		MemoryStream stream = new MemoryStream();
		Logger logger = new Logger("levels");
		logger.clearHandlers();
		logger.addHandler(new StreamHandler(stream));
		logger.setLevel(Level.WARNING);

		logger.info("an info record");
		logger.warning("a warning record");
		logger.always("an unlevelled record");

		string text = Encoding.UTF8.GetString(stream.ToArray());
		Assert.DoesNotContain("info record", text);
		Assert.Contains("warning:a warning record", text);
		Assert.Contains("an unlevelled record", text);
		Assert.DoesNotContain(":an unlevelled record", text);
	}
}
