/*
 * Abstract log formatter that turns a LogRecord into a string.
 */
namespace torbera.logging
{
  using xslfo;

  public abstract class Formatter
  {
    protected Formatter()
    {
    }
    public abstract string format(LogRecord lr);
  }
}
