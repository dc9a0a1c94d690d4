/*
 * Runs an action once after a delay on the dispatcher thread, using a one-shot DispatcherTimer
 * that stops itself before it invokes the action.
 */
using System;
using System.Windows.Threading;

namespace dalvitix.utils {
  public class DispatcherUtil {

    public static void DelaySeconds(int delaySeconds, Action action) {
      DispatcherTimer dispatcherTimer = new DispatcherTimer();
      dispatcherTimer.Tick += (o, t) => {
        dispatcherTimer.Stop();
        action();
      };
      // The interval is delaySeconds plus 100 milliseconds, so 2 gives a 2.1-second wait.
      dispatcherTimer.Interval = new TimeSpan(0, 0, 0, delaySeconds, 100);
      dispatcherTimer.Start();
    }

    public static void DelayMilliseconds(int delayMilliseconds, Action action) {
      DispatcherTimer dispatcherTimer = new DispatcherTimer();
      dispatcherTimer.Tick += (o, t) => {
        dispatcherTimer.Stop();
        action();
      };
      dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, delayMilliseconds);
      dispatcherTimer.Start();
    }

  }
}
