/*
 * Repeats a callback while a key is held, using two Windows Forms timers. Start arms a 500 ms
 * timer whose first tick fires the callback once and hands over to a 50 ms timer that fires it on
 * every tick until Stop. Each firing also sends the stored key string through SendKeys when that
 * string is non-empty.
 */
using System;
using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
  internal class KeyRepeater : IDisposable
  {
    private const int InitialDelay = 500;
    private const int RepeatDelay = 50;

    private KeyRepeaterDelegate m_keyRepeaterMethod;
    private string m_virtualString = string.Empty;
    private Timer m_initialTimer;
    private Timer m_repeatTimer;

    public KeyRepeater(KeyRepeaterDelegate keyRepeaterMethod)
    {
      m_keyRepeaterMethod = keyRepeaterMethod;
      InitializeTimers();
    }

    public KeyRepeaterDelegate KeyRepeaterDelegate
    {
      set{m_keyRepeaterMethod = value;}
    }

    public void Start()
    {
      // Stopping both timers first restarts the sequence from the full initial delay, even if
      // repeating is already under way.
      Stop();
      m_initialTimer.Start();
    }

    public void Stop()
    {
      m_initialTimer.Stop();
      m_repeatTimer.Stop();
    }
    
    private void InitializeTimers()
    {
      m_initialTimer = new Timer();
      m_repeatTimer = new Timer();
      m_initialTimer.Interval = InitialDelay;
      m_repeatTimer.Interval = RepeatDelay;
      m_initialTimer.Tick += new EventHandler(InitialTimerTick);
      m_repeatTimer.Tick += new EventHandler(RepeatTimerTick);
    }

    private void NotifyKeyRepeaterMethod()
    {
      if (m_keyRepeaterMethod != null)
      {
        m_keyRepeaterMethod();
      }
      if (m_virtualString != string.Empty)
      {
        SendKeys.Send(m_virtualString);
      }
    }

    private void InitialTimerTick(object sender, System.EventArgs e)
    {
      this.NotifyKeyRepeaterMethod();
      // The initial timer is stopped so it acts once; otherwise it would fire again every 500 ms
      // alongside the repeat timer.
      m_initialTimer.Stop();
      m_repeatTimer.Start();
    }

    private void RepeatTimerTick(object sender, System.EventArgs e)
    {
      this.NotifyKeyRepeaterMethod();
    }

    public void Dispose()
    {
      this.Stop();
      m_initialTimer.Dispose();
      m_repeatTimer.Dispose();
    }
  }
}
