/*
 * Animates an LED color by swapping a WPF brush from thread-pool timers. ColorTimerItem describes
 * one step of a pattern: a brush, the delay before it first appears, and its repeat period.
 * LedColorTimer starts one System.Threading.Timer per step, and each timer writes its brush into
 * Brush and raises PropertyChanged so bindings repaint. The static tables predefine colors,
 * brushes and patterns, grouped into arrays from which callers pick a pattern by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Media;

namespace Talvavio
{
    /// <summary>
    /// One step of a blink pattern; a pattern is an array of these, all running at once on separate
    /// timers.
    /// </summary>
    public class ColorTimerItem
    {
        public System.Windows.Media.Brush Brush;
        public int TimerOffsetMs;
        /// <summary>
        /// A period of -1 equals Timeout.Infinite, so the brush is set once after TimerOffsetMs and
        /// then stays.
        /// </summary>
        public int TimerPeriodMs;

        public ColorTimerItem(System.Windows.Media.Brush brush, int timerOffsetMs, int timerPeriodMs)
        {
            Brush = brush;
            TimerOffsetMs = timerOffsetMs;
            TimerPeriodMs = timerPeriodMs;
        }
        //struct not usable for new ColorTimerItem()
    }

    public class LedColorTimer : IDisposable, INotifyPropertyChanged
    {
        #region IPropertyNotify
        public event PropertyChangedEventHandler? PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Structure predefined
        public static System.Windows.Media.Color LedStateRunColor = System.Windows.Media.Color.FromRgb(80, 251, 30);
        public static System.Windows.Media.Color LedStateOffColor = System.Windows.Media.Color.FromRgb(141, 141, 0);
        public static System.Windows.Media.Color LedStateOnColor = System.Windows.Media.Color.FromRgb(255, 255, 0);

        public static System.Windows.Media.Color LedAlarmOffColor = System.Windows.Media.Color.FromRgb(155, 36, 35);
        public static System.Windows.Media.Color LedAlarmOnColor = System.Windows.Media.Color.FromRgb(255, 0, 0);

        public static System.Windows.Media.Color LedUserOffColor = System.Windows.Media.Color.FromRgb(255, 255, 255);
        public static System.Windows.Media.Color LedUserYellowColor = System.Windows.Media.Color.FromRgb(255, 255, 0);
        public static System.Windows.Media.Color LedUserRedColor = System.Windows.Media.Color.FromRgb(255, 0, 0);

        public static System.Windows.Media.Brush LedStateRunBrush = new SolidColorBrush(LedStateRunColor);
        public static System.Windows.Media.Brush LedStateOffBrush = new SolidColorBrush(LedStateOffColor);
        public static System.Windows.Media.Brush LedStateOnBrush = new SolidColorBrush(LedStateOnColor);

        public static System.Windows.Media.Brush LedAlarmOffBrush = new SolidColorBrush(LedAlarmOffColor);
        public static System.Windows.Media.Brush LedAlarmOnBrush = new SolidColorBrush(LedAlarmOnColor);

        public static System.Windows.Media.Brush LedUserOffBrush = new SolidColorBrush(LedUserOffColor);
        public static System.Windows.Media.Brush LedUserYellowBrush = new SolidColorBrush(LedUserYellowColor);
        public static System.Windows.Media.Brush LedUserRedBrush = new SolidColorBrush(LedUserRedColor);

        /// <summary>
        /// Index 0 gives the off brush and index 1 the on brush.
        /// </summary>
        public static System.Windows.Media.Brush[] LedStateBrush = { LedStateOffBrush, LedStateOnBrush };

        public static ColorTimerItem[] LedErrorTimerItemsOff = { new ColorTimerItem(LedStateOffBrush, 0, -1) };
        /// <summary>
        /// Two steps that share one period and are offset by half of it alternate: on at 0 ms, off
        /// at 800 ms, on again at 1600 ms, so each color lasts 800 ms.
        /// </summary>
        public static ColorTimerItem[] LedErrorTimerItemsOn = { new ColorTimerItem(LedStateOnBrush, 0, 1600), new ColorTimerItem(LedStateOffBrush, 800, 1600) }; // 1600 - 800
        public static ColorTimerItem[] LedErrorTimerItemsSystemError = { new ColorTimerItem(LedStateOnBrush, 0, -1) };
        /// <summary>
        /// Patterns picked by index 0 to 2. The off and system-error entries are single steps with
        /// period -1, so they show a steady color.
        /// </summary>
        public static ColorTimerItem[][] LedErrorTimerItems = { LedErrorTimerItemsOff, LedErrorTimerItemsOn, LedErrorTimerItemsSystemError };

        public static ColorTimerItem[] LedSystemErrorTimerItemsOff = { new ColorTimerItem(LedStateOffBrush, 0, -1) };
        public static ColorTimerItem[] LedSystemErrorTimerItemsOn = { new ColorTimerItem(LedStateOnBrush, 0, -1) };
        public static ColorTimerItem[][] LedSystemErrorTimerItems = { LedSystemErrorTimerItemsOff, LedSystemErrorTimerItemsOn };

        public static ColorTimerItem[] LedVpTimerItemsOff = { new ColorTimerItem(LedAlarmOffBrush, 0, -1) };
        public static ColorTimerItem[] LedT1TimerItemsOn = { new ColorTimerItem(LedAlarmOnBrush, 0, 400), new ColorTimerItem(LedAlarmOffBrush, 200, 400) };
        public static ColorTimerItem[] LedT2TimerItemsOn = { new ColorTimerItem(LedAlarmOnBrush, 0, 600), new ColorTimerItem(LedAlarmOffBrush, 300, 600) };
        public static ColorTimerItem[] LedVpTimerItemsOn = { new ColorTimerItem(LedAlarmOnBrush, 0, 800), new ColorTimerItem(LedAlarmOffBrush, 400, 800) };

        /// <summary>
        /// The T1, T2 and alarm-new tables share a four-entry index layout: index 0 is always the
        /// steady alarm-off pattern and index 3 the 800 ms alarm blink.
        /// </summary>
        public static ColorTimerItem[][] LedT1TimerItems = { LedVpTimerItemsOff, LedT1TimerItemsOn, LedVpTimerItemsOff, LedVpTimerItemsOn };
        public static ColorTimerItem[][] LedT2TimerItems = { LedVpTimerItemsOff, LedVpTimerItemsOff, LedT2TimerItemsOn, LedVpTimerItemsOn };
        public static ColorTimerItem[][] LedAlarmNewTimerItems = { LedVpTimerItemsOff, LedT1TimerItemsOn, LedT2TimerItemsOn, LedVpTimerItemsOn };

        public static ColorTimerItem[] LedUserTimerItemsOff = { new ColorTimerItem(LedUserOffBrush, 0, -1) };
        public static ColorTimerItem[] LedUserTimerItemsYellowOn = { new ColorTimerItem(LedUserYellowBrush, 0, -1) };
        public static ColorTimerItem[] LedUserTimerItemsYellowBlink = { new ColorTimerItem(LedUserYellowBrush, 0, 2000), new ColorTimerItem(LedUserOffBrush, 1000, 2000) };
        public static ColorTimerItem[] LedUserTimerItemsRedOn = { new ColorTimerItem(LedUserRedBrush, 0, -1) };
        /// <summary>
        /// Unlike the yellow blink, the red blink starts with the off brush at 0 ms and turns red
        /// at 1000 ms.
        /// </summary>
        public static ColorTimerItem[] LedUserTimerItemsRedBlink = { new ColorTimerItem(LedUserOffBrush, 0, 2000), new ColorTimerItem(LedUserRedBrush, 1000, 2000) };
        public static ColorTimerItem[] LedUserTimerItemsRedYellowBlink = { new ColorTimerItem(LedUserYellowBrush, 0, 2000), new ColorTimerItem(LedUserRedBrush, 1000, 2000) };
        /// <summary>
        /// Eight patterns chosen by index; indexes 0, 3 and 4 all give the steady off pattern.
        /// </summary>
        public static ColorTimerItem[][] LedUserTimerItems = { LedUserTimerItemsOff, LedUserTimerItemsRedOn, LedUserTimerItemsYellowOn, LedUserTimerItemsOff, LedUserTimerItemsOff, LedUserTimerItemsRedBlink, LedUserTimerItemsYellowBlink, LedUserTimerItemsRedYellowBlink };

        #endregion

        private System.Windows.Media.Brush brush;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the brush is unchanged,
        /// and it runs on the timer's thread-pool thread.
        /// </summary>
        public System.Windows.Media.Brush Brush { get => brush; set { brush = value; OnPropertyChanged(nameof(Brush)); } }

        /// <summary>
        /// One timer per step of the current pattern; LedColorTimerSetup replaces the whole set.
        /// </summary>
        private List<Timer> timers = new List<Timer>();
        public LedColorTimer(ColorTimerItem[] items)
        {
            LedColorTimerSetup(items);
        }


        /// <summary>
        /// Switches to a new pattern. It first disposes every existing timer, then starts one timer
        /// per item, using the item's brush as the timer state, its offset as the due time and its
        /// period as the period. An empty array leaves Brush at its last value with no timer
        /// running.
        /// </summary>
        public void LedColorTimerSetup(ColorTimerItem[] items)
        {
            foreach (var timer in timers)
            {
                timer.Dispose();
            }
            timers.Clear();

            foreach (var item in items)
            {
                Timer timer = new Timer(OnTimerLedColor, item.Brush, item.TimerOffsetMs, item.TimerPeriodMs);
                timers.Add(timer);
            }
        }

        /// <summary>
        /// Timer callback; the state object is the brush that LedColorTimerSetup passed to that
        /// timer.
        /// </summary>
        public void OnTimerLedColor(Object? stateInfo)
        {
            Brush = (System.Windows.Media.Brush)stateInfo;
        }


        #region IDisposable Support

        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// Only an explicit Dispose stops the timers; the finalizer path just sets disposedValue
        /// and leaves them alone.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    foreach (var timer in timers)
                    {
                        timer.Dispose();
                    }
                    timers.Clear();
                }

                disposedValue = true;
            }
        }


        // This code added to correctly implement the disposable pattern.
        ~LedColorTimer()
        {
            Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
