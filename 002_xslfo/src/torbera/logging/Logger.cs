/*
 * Keeps named loggers in a static map, creating each once under a lock, and filters messages by a
 * per-logger level that starts at WARNING. Each logger made by the constructor starts with one
 * ConsoleHandler. The level methods check the level, build a LogRecord from the level, message and
 * optional parameters, and pass it to each non-null handler; class and method name arguments are
 * accepted but not recorded. always ignores the level, debug discards its message, and
 * clearHandlers or Dispose disposes and removes all handlers.
 */
using System;
using xslfo.collections;

namespace torbera.logging
{
	public class Logger : IDisposable
	{
		/// <summary>
		/// Cache keyed by logger name; only GetOrCreate reads or writes it, under loggersLock.
		/// </summary>
		private static GenericMap loggers = new GenericMap();
		private static object loggersLock = new object();
		private string name;
		private Level level = Level.WARNING;
		private ObjectList handlers = new ObjectList();

		~Logger()
		{
			// Finalization disposes the handlers; loggers held in the shared map stay reachable
			// and are not finalized this way.
			Dispose();
		}

		static Logger()
		{
			// Creates the logger that getLogger returns when the type is first initialized.
			GetOrCreate("").setLevel(Level.WARNING);
		}

		private static Logger GetOrCreate(string loggerName)
		{
			Logger logger;
			lock (loggersLock)
			{
				// A null lookup counts as a miss, so the first caller for a name creates and
				// stores the logger.
				logger = (Logger) loggers[loggerName];
				if (logger == null)
				{
					logger = new Logger(loggerName);
					loggers[loggerName] = logger;
				}
			}
			return logger;
		}

		public static Logger getLogger()
		{
			return GetOrCreate("");
		}

		/// <summary>
		/// Direct construction does not register the logger in the shared map, so getLogger never
		/// returns it.
		/// </summary>
		public Logger(string _name)
		{
			name = _name;
			addHandler(new ConsoleHandler());
		}

		public Logger setLevel(Level newLevel)
		{
			// Levels outside FINEST..SEVERE leave the current level unchanged.
			if (newLevel >= Level.FINEST && newLevel <= Level.SEVERE)
			{
				level = newLevel;
			}
			return this;
		}

		public Logger warning(string msg)
		{
			// A message passes when the logger's level is at or below the message's level.
			if (level <= Level.WARNING)
			{
				Log(Level.WARNING, msg);
			}
			return this;
		}

		public void warningUnsupportedAttributeValue(string attributeName, string value)
		{
			warning("The attribute '" + attributeName + "' currently does not support the value '" + value + "'");
		}

		public void warning(Type aclass, string methodName, string msg)
		{
			if (level > Level.WARNING)
			{
				return;
			}
			Log(Level.WARNING, aclass, methodName, msg);
		}

		public void warning(Type aclass, string methodName, string msg, object param)
		{
			warning(aclass, methodName, msg, new object[] { param });
		}

		public void warning(Type aclass, string methodName, string msg, object[] parameters)
		{
			if (level > Level.WARNING)
			{
				return;
			}
			// Only the parameters reach the record; aclass and methodName are dropped.
			Log(Level.WARNING, msg, parameters);
		}

		public Logger severe(string msg)
		{
			severe(null, null, msg, null);
			return this;
		}

		public void severe(Type aclass, string methodName, string msg)
		{
			severe(aclass, methodName, msg, null);
		}

		public void severe(Type aclass, string methodName, string msg, object param)
		{
			severe(aclass, methodName, msg, new object[] { param });
		}

		public void severe(Type aclass, string methodName, string msg, object[] parameters)
		{
			if (level > Level.SEVERE)
			{
				return;
			}
			Log(Level.SEVERE, msg, parameters);
		}

		public void always(string msg)
		{
			// Published with Level.NO_LEVEL whatever the logger's level.
			PublishWithoutLevel(msg);
		}

		public Logger config(string msg)
		{
			if (level <= Level.CONFIG)
			{
				Log(Level.CONFIG, msg);
			}
			return this;
		}

		public Logger fine(string msg)
		{
			fine(null, null, msg, null);
			return this;
		}

		public void fine(Type aclass, string methodName, string msg)
		{
			fine(aclass, methodName, msg, null);
		}

		public void fine(Type aclass, string methodName, string msg, object param)
		{
			fine(aclass, methodName, msg, new object[] { param });
		}

		public void fine(Type aclass, string methodName, string msg, object[] parameters)
		{
			if (level > Level.FINE)
			{
				return;
			}
			Log(Level.FINE, msg, parameters);
		}

		public Logger finer(string msg)
		{
			if (level <= Level.FINER)
			{
				Log(Level.FINER, msg);
			}
			return this;
		}

		public void finest(string msg)
		{
			finest(null, null, msg, null);
		}

		public void finest(Type aclass, string methodName, string msg)
		{
			finest(aclass, methodName, msg, null);
		}

		public void finest(Type aclass, string methodName, string msg, object param)
		{
			finest(aclass, methodName, msg, new object[] { param });
		}

		public void finest(Type aclass, string methodName, string msg, object[] parameters)
		{
			if (level > Level.FINEST)
			{
				return;
			}
			Log(Level.FINEST, msg, parameters);
		}

		private void Log(Level recordLevel, string msg)
		{
			Log(recordLevel, null, null, msg);
		}

		private void Log(Level recordLevel, Type aclass, string methodName, string msg)
		{
			// Discards class and method names and builds the record with no parameters.
			Log(recordLevel, msg, null);
		}

		private void Log(Level recordLevel, string msg, object[] parameters)
		{
			// With no handlers, no record is built.
			if (handlers.Count == 0)
			{
				return;
			}
			LogRecord record = new LogRecord(recordLevel, msg, parameters);
			for (int i = 0; i < handlers.Count; i++)
			{
				Handler h = (Handler) handlers[i];
				if (h != null)
				{
					h.publish(record);
				}
			}
		}

		private void PublishWithoutLevel(string msg)
		{
			if (handlers.Count == 0)
			{
				return;
			}
			LogRecord record = new LogRecord(Level.NO_LEVEL, msg);
			for (int i = 0; i < handlers.Count; i++)
			{
				Handler h = (Handler) handlers[i];
				if (h != null)
				{
					h.publish(record);
				}
			}
		}

		public Logger addHandler(Handler h)
		{
			handlers.Add(h);
			return this;
		}

		public Logger info(string msg)
		{
			if (level > Level.INFO)
			{
				return this;
			}
			Log(Level.INFO, msg);
			return this;
		}

		public Logger debug(string msg)
		{
			// Returns without logging at any level.
			return this;
		}

		public void info(Type aclass, string methodName, string msg)
		{
			if (level > Level.INFO)
			{
				return;
			}
			Log(Level.INFO, aclass, methodName, msg);
		}

		public void info(Type aclass, string methodName, string msg, object param)
		{
			info(aclass, methodName, msg, new object[] { param });
		}

		public void info(Type aclass, string methodName, string msg, object[] parameters)
		{
			if (level > Level.INFO)
			{
				return;
			}
			Log(Level.INFO, msg, parameters);
		}

		public Logger clearHandlers()
		{
			// Each handler is disposed before the list is emptied; logging then produces nothing
			// until addHandler is called again.
			foreach (Handler h in handlers)
			{
				h.Dispose();
			}
			handlers.Clear();
			return this;
		}

		public void Dispose()
		{
			clearHandlers();
		}
	}
}
