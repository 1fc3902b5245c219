/*
 * Decides when to show a user feedback notification and records how the user responded, as a
 * lazily created singleton driven by GUI events. Nothing is shown until a feedback configuration
 * message arrives. After a connect, or a disconnect the user requested, CheckFeedbackNotification
 * checks the config flags, the install and last-event day delays and a percentage roll, and then
 * arms a one-shot timer. When that timer fires, it publishes a show request and re-arms itself to
 * publish a hide later, which is recorded as a snooze; user responses and connecting states stop
 * the timer. Event times and types persist in CytelioRegistry, and _notificationMgrLock guards the
 * timer, flags and config across event and timer threads.
 */
using System;
using System.Timers;
using System.Threading;
using System.Diagnostics;
using System.Reflection;

namespace DraroTix.Model
{
    public class FeedbackNotificationManager
    {
        /// <summary>
        /// These names are stored as strings in the registry and parsed back with Enum.TryParse, so
        /// renaming a member makes older stored values unparseable, which the delay check treats as
        /// expired.
        /// </summary>
        public enum UserFeedbackEventType
        {
            SnoozeNotification,
            IgnoreNotification,
            ShowFeedback,
            FeedbackSent
        }
        /// <summary>
        /// Touches Instance so the constructor runs and its event subscriptions exist before those
        /// events are published.
        /// </summary>
        public static void Create()
        { 
            _ = Instance;
        }

        public static FeedbackNotificationManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FeedbackNotificationManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns 0 until a feedback configuration has been received, and the configured rating
        /// after that, read under the lock.
        /// </summary>
        public uint GetLogsUploadFeedbackRating()
        {
            const uint _defaultLogsUploadFeedbackRating = 0;
            var rating = _defaultLogsUploadFeedbackRating;
            lock (_notificationMgrLock)
            {
                if (_feedbackConfig != null)
                {
                    rating = _feedbackConfig.LogsUploadFeedbackRating;
                }
            }
            return rating;
        }

        private object _notificationMgrLock = new object();

        /// <summary>
        /// Protected, so instances come through Instance. AutoReset false makes each Start fire
        /// once, which lets the elapsed handler choose the next interval and role. The switch level
        /// is set to Info here, overriding whatever level it had.
        /// </summary>
        protected FeedbackNotificationManager()
        {
            _notificationTimer = new System.Timers.Timer();
            _notificationTimer.Elapsed += new ElapsedEventHandler(OnNotificationTimerElapsed);
            _notificationTimer.AutoReset = false;
            _traceSwitchFeedbackNotificationManager.Level = TraceLevel.Info;

            EventManager.Instance.Subscribe(GuiEvents.FeedbackNotificationEvent, SaveNotificationType);
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, OnConnected);
            EventManager.Instance.Subscribe(GuiEvents.State_Disconnected, OnDisconnected);
            EventManager.Instance.Subscribe(GuiEvents.State_Connecting, OnTransitState);
            EventManager.Instance.Subscribe(GuiEvents.State_ConnectedUT, OnTransitState);
            EventManager.Instance.Subscribe(GuiEvents.UserFeedbackConfig, SetUserFeedbackConfig);
            EventManager.Instance.Subscribe(GuiEvents.Request_Disconnect, SetUserDisconnectFlag);
        }

        /// <summary>
        /// Marks the next State_Disconnected as user-requested, and OnDisconnected consumes the
        /// mark.
        /// </summary>
        private void SetUserDisconnectFlag(object obj)
        {
            lock (_notificationMgrLock)
            {
                _isUserDisconnect = true;
            }
        }

        /// <summary>
        /// Messages of any other type are ignored, and a later config replaces the earlier one
        /// whole.
        /// </summary>
        private void SetUserFeedbackConfig(object msg)
        {
            if (msg is S2cUserFeedbackConfig feedbackConfigMsg) 
            {
                lock (_notificationMgrLock)
                {
                    _feedbackConfig = feedbackConfigMsg;
                }
            }
        }

        /// <summary>
        /// Connecting or the ConnectedUT state cancels a pending show or hide and tells the GUI to
        /// hide; the publish runs after the lock is released.
        /// </summary>
        private void OnTransitState(object obj)
        {
            lock (_notificationMgrLock)
            {
                StopNotificationTimer();
            }

            EventManager.Instance.publish(GuiEvents.ShowFeedbackNotification, false);
        }

        /// <summary>
        /// Every State_Connected triggers a check, run under the lock like the other event-driven
        /// calls.
        /// </summary>
        private void OnConnected(object obj)
        {
            lock (_notificationMgrLock)
            {
                CheckFeedbackNotification();
            }
        }

        private void OnDisconnected(object obj, object obj2)
        {
            lock (_notificationMgrLock)
            {
                // Disconnects that were not preceded by Request_Disconnect do not trigger a check.
                if (_isUserDisconnect)
                {
                    _isUserDisconnect = false; // reset after single use
                    CheckFeedbackNotification();
                }
            }
        }

        /// <summary>
        /// Records a user response or a timeout snooze. Any pending timer is stopped first, even
        /// when the payload then turns out to be invalid.
        /// </summary>
        private void SaveNotificationType(object obj)
        {
            lock (_notificationMgrLock)
            {
                StopNotificationTimer();

                // The as cast gives null for anything that is not a boxed UserFeedbackEventType,
                // including null itself.
                var eventType = obj as UserFeedbackEventType?;
                if (!eventType.HasValue)
                {
                    Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": event type is null");
                    return;
                }
                // Round-trip "o" format with invariant culture, so
                // IsFeedbackNotificationDelayExpired can parse it back with the same format
                // string.
                var timeStr = DateTime.UtcNow.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
                CytelioRegistry.Instance.FeedbackNotificationLastEventTime = timeStr;
                CytelioRegistry.Instance.FeedbackNotificationLastEventType = eventType.ToString();

                // Only a sent feedback updates the report time, while every event overwrites the
                // last event time and type.
                if (eventType == UserFeedbackEventType.FeedbackSent)
                {
                    CytelioRegistry.Instance.FeedbackNotificationLastReportTime = timeStr;
                }

                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: event type: {eventType}, time: {timeStr}");
            }
        }

        /// <summary>
        /// Maps the last recorded event to its cooldown in days. Without a config the delay is 0,
        /// so any recorded event counts as expired.
        /// </summary>
        private uint GetFeedbackEventDaysDelayFromCfg(UserFeedbackEventType feedbackLastEvent)
        {
            if(_feedbackConfig == null)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": user feedback configuration is missing");
                return 0;
            }
            // there could be changes in GUI version without config update
            switch (feedbackLastEvent)
            {
                case UserFeedbackEventType.SnoozeNotification:
                case UserFeedbackEventType.ShowFeedback:
                    // if user closed either the notification or the feedback form by X - it is considered the same event as snooze
                    return _feedbackConfig.DelayNotificationAfterSnoozeDays;
                case UserFeedbackEventType.IgnoreNotification:
                    return _feedbackConfig.DelayNotificationAfterIgnoreDays;
                case UserFeedbackEventType.FeedbackSent:
                    return _feedbackConfig.DelayNotificationAfterSubmitDays;
                // Reached by values that Enum.TryParse accepts but that name no member, such as a
                // stored numeric string like "7".
                default:
                    Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning, $"{MethodBase.GetCurrentMethod().Name}: user feedback event type not defined: {feedbackLastEvent}");
                    return _feedbackConfig.DelayNotificationAfterSnoozeDays;
            }
        }

        /// <summary>
        /// Requires _feedbackConfig to be set, as CheckFeedbackNotification ensures. With an install
        /// delay of 10, day 10 passes; with 0, the install day. An unparseable install date does not block.
        /// </summary>
        public bool IsFeedbackNotificationDelayExpired()
        {
            // DateTime.Today has no time part, and the install date parses as midnight, so the
            // subtraction counts whole calendar days.
            var today = DateTime.Today;
            if (DateTime.TryParseExact(InstalledVersion.InstallDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime install))
            {
                var passedFromInstallDays = (today - install).Days;
                if (passedFromInstallDays < _feedbackConfig.DelayNotificationAfterInstallDays)
                {
                    Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: too few days since last install: {passedFromInstallDays}, delay: {_feedbackConfig.DelayNotificationAfterInstallDays}");
                    return false;
                }
            }
            else
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": cannot parse installation date");
            }

            // An empty stored time means no event was ever recorded, so only the install delay
            // applies.
            var lastEventTimeStr = CytelioRegistry.Instance.FeedbackNotificationLastEventTime;
            if (lastEventTimeStr == string.Empty)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": no last notification time saved");
                return true;
            }
            if (!DateTime.TryParseExact(lastEventTimeStr, "o", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime passFbNotification))
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": cannot parse last notification time");
                return true;
            }
            // Each parse failure of stored state returns true, so unreadable registry data lets
            // the notification through instead of blocking it.
            if (!Enum.TryParse(CytelioRegistry.Instance.FeedbackNotificationLastEventType, out UserFeedbackEventType feedbackLastEvent))
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning, MethodBase.GetCurrentMethod().Name + ": cannot parse last notification event type");
                return true;
            }
            // TimeSpan.Days truncates: 2 days 23 hours counts as 2, so with a delay of 3 the check
            // keeps failing until a full 3 days have passed.
            var passedFromLastNotificationDays = (today - passFbNotification).Days;
            var feedbackEventDaysDelay = GetFeedbackEventDaysDelayFromCfg(feedbackLastEvent);
            Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: days passed: {passedFromLastNotificationDays}, last notification event: {feedbackLastEvent}, delay: {feedbackEventDaysDelay}");
            if (passedFromLastNotificationDays >= feedbackEventDaysDelay)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each event handler calls this under _notificationMgrLock, since it reads the config and
        /// timer state that the timer thread also touches.
        /// </summary>
        public void CheckFeedbackNotification()
        {
            if (_feedbackConfig == null)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": invalid configuration");
                return;
            }
            if (!_feedbackConfig.IsUserFeedbackEnabled || !_feedbackConfig.IsFeedbackNotificationEnabled)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": disabled by configuration");
                return;
            }
            // A running timer means a show or a hide is already pending; returning here keeps that
            // schedule instead of restarting it.
            if (_notificationTimer.Enabled)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": notification timer is already running");
                return;
            }
            if (IsFeedbackNotificationDelayExpired())
            {
                // Next's upper bound is exclusive, so random is 1 to 100. A probability of 30
                // passes for 30 of the 100 values, 0 never passes and 100 or more always passes.
                var random = new Random().Next(1,101);
                var probability = _feedbackConfig.FeedbackNotificationProbabilityPercent;
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: random: {random}, probability: {probability}");
                if (random <= probability)
                {
                    // Seconds become milliseconds, so 5 gives 5000; true makes the first fire a
                    // show request.
                    StartNotificationTimer(_feedbackConfig.DelayNotificationAfterEventSec * 1000, true);
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when the one-shot timer fires. A show fire re-arms the
        /// timer as a hide after HideNotificationOnTimeoutSec. A hide fire is published and then
        /// reported as a snooze, so leaving the notification until it times out sets the snooze
        /// cooldown.
        /// </summary>
        private void OnNotificationTimerElapsed(Object state, ElapsedEventArgs e)
        {
            var showNotificationRequest = false;
            lock (_notificationMgrLock)
            {
                showNotificationRequest = _notificationTimerToShowRequest;
                if (showNotificationRequest)
                {
                    Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": show feedback notification: last event time: " + CytelioRegistry.Instance.FeedbackNotificationLastEventTime + 
                                    ", last event type: " + CytelioRegistry.Instance.FeedbackNotificationLastEventType + 
                                    ", last feedback report time: " + CytelioRegistry.Instance.FeedbackNotificationLastReportTime);
                } 
                else
                {
                    Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": hide feedback notification");
                }

                // If the user answers while the notification is shown, SaveNotificationType stops
                // this hide timer, so the snooze below is sent only on timeout.
                if (showNotificationRequest && _feedbackConfig != null)
                {
                    StartNotificationTimer(_feedbackConfig.HideNotificationOnTimeoutSec * 1000, false);
                }
            }

            // Publishing happens outside the lock, so subscribers run without it held; the snooze
            // event returns to SaveNotificationType through the subscription made in the
            // constructor.
            EventManager.Instance.publish(GuiEvents.ShowFeedbackNotification, showNotificationRequest);
            if (!showNotificationRequest)
            {
                EventManager.Instance.publish(GuiEvents.FeedbackNotificationEvent, UserFeedbackEventType.SnoozeNotification);
            }
        }

        /// <summary>
        /// The role flag is set before Start so the elapsed handler reads the role matching this
        /// interval; callers hold the lock.
        /// </summary>
        private void StartNotificationTimer(uint delay, bool isShowRequest)
        {
            Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: delay: {delay} ms, isShowRequest: {isShowRequest}");
            _notificationTimer.Interval = delay;
            _notificationTimerToShowRequest = isShowRequest;
            _notificationTimer.Start();
        }
        /// <summary>
        /// Does nothing when the timer is idle. The role flag is left as it was, and the next start
        /// rewrites it.
        /// </summary>
        private void StopNotificationTimer()
        {
            if (_notificationTimer.Enabled)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: delay: {_notificationTimer.Interval} ms, isShowRequest: {_notificationTimerToShowRequest}");
                _notificationTimer.Stop();
            }
        }

        private static FeedbackNotificationManager _instance = null;
        /// <summary>
        /// Public and static, shared by every instance; its level is forced to Info in the
        /// constructor.
        /// </summary>
        public static TraceSwitch _traceSwitchFeedbackNotificationManager = new TraceSwitch("FeedbackNotificationManager", "FeedbackNotificationManager:");

        private System.Timers.Timer _notificationTimer;
        /// <summary>
        /// True when the pending timer fire should show the notification, false when it should hide
        /// it.
        /// </summary>
        private volatile bool _notificationTimerToShowRequest;
        private S2cUserFeedbackConfig _feedbackConfig;
        /// <summary>
        /// Set by Request_Disconnect and cleared by the next State_Disconnected.
        /// </summary>
        private volatile bool _isUserDisconnect;
    }
}
