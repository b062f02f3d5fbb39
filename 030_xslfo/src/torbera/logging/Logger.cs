/*
 * A logger keyed by name with a level filter and a list of handlers. The static constructor
 * creates the root logger, the one getLogger returns, at WARNING. A message is passed on when the
 * logger's level is at or below the message level; always and debug skip that check. Handler list
 * access is guarded by one lock shared by all loggers, and Dispose disposes and removes every
 * handler.
 */
using System;
using xslfo.collections;

namespace torbera.logging {
  public class Logger : IDisposable {
    private static GenericMap loggers;
    private static byte[] loggersLock;
    private string name;
    private static byte[] handlersLock;
    private Level level = Level.WARNING;
    private VisitableList handlers = new VisitableList();

    ~Logger() {
      Dispose();
    }

    static Logger() {
      loggers = new GenericMap();
      loggersLock = new byte[0];
      handlersLock = new byte[0];
      // Creates the root logger so later getLogger calls return this one instance.
      getOrCreate("").setLevel(Level.WARNING);
    }

    /// <summary>
    /// Look-up and insertion happen under the same lock, so concurrent callers for one name get the
    /// same instance.
    /// </summary>
    private static Logger getOrCreate(string name) {
      Logger logger = null;
      lock(loggersLock) {
        logger = (Logger) loggers[name];
        if(logger == null) {
          logger = new Logger(name);
          loggers[name] = logger;
        }
      }
      return logger;
    }

    public static Logger getLogger() {
      return getOrCreate("");
    }

    public Logger(string name) {
      this.name = name;
      // Every new logger starts with one console handler.
      addHandler(new ConsoleHandler());
    }

    public Logger setLevel(Level level) {
      // Values below zero or above SEVERE are ignored and the current level stays.
      if((int) level >= 0 && level <= Level.SEVERE) {
        this.level = level;
      }
      return this;
    }

    public void warningUnsupportedAttributeValue(string attributeName, string value) {
      warning("The attribute '" + attributeName + "' currently does not support the value '" + value + "'");
    }

    public void warning(string msg) {
      warning(msg, (Exception) null);
    }

    public void warning(string msg, Exception ex) {
      if(level <= Level.WARNING) {
        log(Level.WARNING, msg, ex);
      }
    }

    public void warning(Exception ex) {
      if(level <= Level.WARNING) {
        log(Level.WARNING, (string) null, ex);
      }
    }

    public void severe(string msg) {
      severe(msg, (Exception) null);
    }

    public void severe(string msg, Exception ex) {
      if(level <= Level.SEVERE) {
        log(Level.SEVERE, msg, ex);
      }
    }

    public void severe(Exception ex) {
      if(level <= Level.SEVERE) {
        log(Level.SEVERE, (string) null, ex);
      }
    }

    public void always(string msg) {
      log(Level.ALWAYS, msg, (Exception) null);
    }

    public Logger config(string msg) {
      return config(msg, (Exception) null);
    }

    public Logger config(string msg, Exception ex) {
      if(level <= Level.CONFIG) {
        log(Level.CONFIG, msg, ex);
      }
      return this;
    }

    public void fine(string msg) {
      fine(msg, (Exception) null);
    }

    public void fine(string msg, Exception ex) {
      if(level <= Level.FINE) {
        log(Level.FINE, msg, ex);
      }
    }

    public void finer(string msg) {
      finer(msg, (Exception) null);
    }

    public void finer(string msg, Exception ex) {
      if(level <= Level.FINER) {
        log(Level.FINER, msg, ex);
      }
    }

    public Logger info(string msg) {
      info(msg, (Exception) null);
      return this;
    }

    public void info(string msg, Exception ex) {
      if(level <= Level.INFO) {
        log(Level.INFO, msg, ex);
      }
    }

    public void debug(string msg) {
      debug(msg, (Exception) null);
    }

    /// <summary>
    /// Published at INFO whatever the current level.
    /// </summary>
    public void debug(string msg, Exception ex) {
      log(Level.INFO, msg, ex);
    }

    /// <summary>
    /// Returns early when there are no handlers so no record is built; the record is then published
    /// to each non-null handler in insertion order.
    /// </summary>
    private void log(Level level, string msg, Exception ex) {
      lock(handlersLock) {
        if(handlers.Count == 0) {
          return;
        }
      }
      LogRecord record = new LogRecord(level, msg, ex);
      lock(handlersLock) {
        for(int i = 0; i < handlers.Count; i++) {
          Handler handler = (Handler) handlers[i];
          if(handler != null) {
            handler.publish(record);
          }
        }
      }
    }

    public Logger addHandler(Handler h) {
      lock(handlersLock) {
        handlers.Add(h);
      }
      return this;
    }

    /// <summary>
    /// Each handler is disposed before the list is emptied.
    /// </summary>
    public Logger clearHandlers() {
      lock(handlersLock) {
        foreach(Handler handler in handlers) {
          handler.Dispose();
        }
        handlers.Clear();
      }
      return this;
    }

    public void Dispose() {
      clearHandlers();
    }
  }
}
