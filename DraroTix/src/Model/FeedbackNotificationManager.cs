/*
 * Decides when to show a feedback toast and reacts to its buttons, driven by EventManager events
 * subscribed in the constructor. A connect, or a disconnect preceded by a user disconnect request,
 * runs CheckFeedbackNotification. That check needs a received S2cUserFeedbackConfig, compares the
 * install, snooze and submit delays with times persisted in CytelioRegistry, and after a
 * percentage draw starts a one-shot timer. When the timer fires the toast is shown and a snooze
 * event is published; toast buttons and other feedback events come back through
 * SaveNotificationType, which records the last event time and type.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Diagnostics;
using Microsoft.Toolkit.Uwp.Notifications;
using System.Reflection;
using System.Globalization;

namespace DraroTix.Model
{
    /// <summary>
    /// Singleton that, after a connect or a user-requested disconnect, may show a feedback toast
    /// once the configured delays have passed and a random draw succeeds. Last event time and type
    /// persist in CytelioRegistry across runs.
    /// </summary>
    public class FeedbackNotificationManager
    {
        /// <summary>
        /// Forces construction of the singleton so the subscriptions made in the constructor are
        /// active before any of those events is published.
        /// </summary>
        public static void Create() {
            _ = Instance;
        }

        /// <summary>
        /// Created on first access; construction registers the EventManager handlers and the toast
        /// activation handler.
        /// </summary>
        public static FeedbackNotificationManager Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new FeedbackNotificationManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Stored by name in CytelioRegistry; IgnoreNotification is the don't-ask-again choice and,
        /// once stored, stays as the last event type.
        /// </summary>
        public enum UserFeedbackEventType {
            SnoozeNotification,
            IgnoreNotification,
            ShowFeedback,
            FeedbackSent
        };

        private static FeedbackNotificationManager _instance = null;

        /// <summary>
        /// One-shot timer (AutoReset is false) that delays the toast after a qualifying connect or
        /// disconnect; its Enabled flag also marks a toast as pending.
        /// </summary>
        private Timer _notificationTimer;
        /// <summary>
        /// Null until a UserFeedbackConfig event arrives; the delays, the probability and the
        /// enable flags all come from it.
        /// </summary>
        private S2cUserFeedbackConfig _feedbackConfig;
        private object _notificationMgrLock = new object();
        /// <summary>
        /// Set by a user disconnect request and consumed by the next Disconnected event, so only
        /// user-requested disconnects can lead to a toast.
        /// </summary>
        private volatile bool _isUserDisconnect = false;

        private const uint _defaultLogsUploadFeedbackRating = 0;

        /// <summary>
        /// Toast argument key and values shared by the toast body, its buttons and
        /// OnToastActivated.
        /// </summary>
        private const string _toastActionKey = "feedbackAction";
        private const string _toastActionSend = "send";
        private const string _toastActionDontAsk = "dontAsk";

        public static TraceSwitch _traceSwitchFeedbackNotificationManager =
            new TraceSwitch("FeedbackNotificationManager", "FeedbackNotificationManager:");

        /// <summary>
        /// Retrieves the user feedback rating applied to support archive uploads
        /// </summary>
        /// <returns>User feedback rating for the support archive</returns>
        public uint GetLogsUploadFeedbackRating() {
            // Returns 0 until a configuration has been received.
            uint ret = _defaultLogsUploadFeedbackRating;

            lock (_notificationMgrLock) {
                if (null != _feedbackConfig) {
                    ret = _feedbackConfig.LogsUploadFeedbackRating;
                }
            }

            return ret;
        }

        protected FeedbackNotificationManager()
        {
            _notificationTimer = new Timer();
            _notificationTimer.Elapsed += new ElapsedEventHandler(OnNotificationTimerElapsed);
            _notificationTimer.AutoReset = false;

            // Forces Info level on this switch regardless of any configured level.
            _traceSwitchFeedbackNotificationManager.Level = TraceLevel.Info;

            EventManager.Instance.Subscribe(GuiEvents.FeedbackNotificationEvent, SaveNotificationType);
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, OnConnected);
            EventManager.Instance.Subscribe(GuiEvents.State_Disconnected, OnDisconnected);
            EventManager.Instance.Subscribe(GuiEvents.State_Connecting, OnTransitState);
            EventManager.Instance.Subscribe(GuiEvents.State_ConnectedUT, OnTransitState);
            EventManager.Instance.Subscribe(GuiEvents.UserFeedbackConfig, SetUserFeedbackConfig);
            EventManager.Instance.Subscribe(GuiEvents.Request_Disconnect, SetUserDisconnectFlag);

            ToastNotificationManagerCompat.OnActivated += OnToastActivated;
        }

        private void OnToastActivated(ToastNotificationActivatedEventArgsCompat e)
        {
            // Activations without the action key and unknown action values are ignored.
            var args = ToastArguments.Parse(e.Argument);
            if (!args.TryGetValue(_toastActionKey, out string action))
            {
                return;
            }

            Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": action: " + action);

            switch (action)
            {
                // Both the toast body and the Send button carry this value; recording ShowFeedback
                // here makes the snooze delay apply to the next prompt.
                case _toastActionSend:
                    EventManager.Instance.publish(GuiEvents.FeedbackNotificationEvent, UserFeedbackEventType.ShowFeedback);
                    EventManager.Instance.publish(GuiEvents.BringForward, null);
                    EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_UserFeedback);
                    break;

                case _toastActionDontAsk:
                    EventManager.Instance.publish(GuiEvents.FeedbackNotificationEvent, UserFeedbackEventType.IgnoreNotification);
                    break;
            }
        }

        private void SetUserDisconnectFlag(object obj)
        {
            lock (_notificationMgrLock)
            {
                _isUserDisconnect = true;
            }
        }

        private void SetUserFeedbackConfig(object msg)
        {
            var feedbackConfig = msg as S2cUserFeedbackConfig;

            if (null != feedbackConfig)
            {
                lock (_notificationMgrLock)
                {
                    _feedbackConfig = feedbackConfig;
                }
            }
        }

        /// <summary>
        /// Connecting and ConnectedUT cancel a pending toast so it does not appear in the middle of
        /// a state change.
        /// </summary>
        private void OnTransitState(object obj)
        {
            lock (_notificationMgrLock)
            {
                StopNotificationTimer();
            }
        }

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
                // Disconnects not preceded by Request_Disconnect are not checked; clearing the
                // flag means one request covers one disconnect.
                if (_isUserDisconnect)
                {
                    _isUserDisconnect = false;
                    CheckFeedbackNotification();
                }
            }
        }

        private void SaveNotificationType(object obj)
        {
            lock (_notificationMgrLock)
            {
                // Any feedback event cancels a pending toast before it is recorded.
                StopNotificationTimer();

                // Payloads that are not a UserFeedbackEventType become null here and are only
                // logged.
                var eventType = obj as UserFeedbackEventType?;
                if (null == eventType)
                {
                    Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": event type is null");
                    return;
                }

                // Round-trip UTC format, which IsFeedbackNotificationDelayExpired parses back with
                // the same o pattern.
                string eventTime = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);

                if (eventType == UserFeedbackEventType.FeedbackSent)
                {
                    // The report time is updated for FeedbackSent even when don't-ask-again is
                    // stored.
                    CytelioRegistry.Instance.FeedbackNotificationLastReportTime = eventTime;
                }

                // Once IgnoreNotification is stored, the last event time and type are not
                // overwritten, so the choice stays permanent.
                if (IsDontAskAgainSelected())
                {
                    Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info,
                        MethodBase.GetCurrentMethod().Name + $": keep {UserFeedbackEventType.IgnoreNotification}, event type: {eventType}, time: {eventTime}");
                    return;
                }

                CytelioRegistry.Instance.FeedbackNotificationLastEventTime = eventTime;
                CytelioRegistry.Instance.FeedbackNotificationLastEventType = eventType.ToString();

                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info,
                    MethodBase.GetCurrentMethod().Name + $": event type: {eventType}, time: {eventTime}");
            }
        }

        /// <summary>
        /// Maps the last recorded event to its waiting period: snooze and ShowFeedback use the
        /// snooze delay, FeedbackSent the submit delay, anything else the snooze delay; with no
        /// configuration it returns 0.
        /// </summary>
        private uint GetFeedbackEventDaysDelayFromCfg(UserFeedbackEventType feedbackLastEvent) {
            if (null == _feedbackConfig) {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning,
                    MethodBase.GetCurrentMethod().Name + ": user feedback configuration is missing");
                return _defaultLogsUploadFeedbackRating;
            }

            switch (feedbackLastEvent) {
                case UserFeedbackEventType.SnoozeNotification:
                case UserFeedbackEventType.ShowFeedback:
                    return _feedbackConfig.DelayNotificationAfterSnoozeDays;

                case UserFeedbackEventType.FeedbackSent:
                    return _feedbackConfig.DelayNotificationAfterSubmitDays;

                default:
                    // UserFeedbackEventType.IgnoreNotification cannot be the last notified event
                    Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning,
                        MethodBase.GetCurrentMethod().Name + ": user feedback event type not defined: " + feedbackLastEvent);
                    return _feedbackConfig.DelayNotificationAfterSnoozeDays;
            }
        }

        private static bool IsDontAskAgainSelected()
        {
            // True only when the stored type parses to IgnoreNotification; an unparseable or
            // absent value counts as not selected.
            return Enum.TryParse(CytelioRegistry.Instance.FeedbackNotificationLastEventType,
                out UserFeedbackEventType eventType) && eventType == UserFeedbackEventType.IgnoreNotification;
        }

        /// <summary>
        /// Checks whether there is a need to show user feedback notification
        /// </summary>
        /// <returns>True if to show notification, otherwise returns false</returns>
        public bool IsFeedbackNotificationDelayExpired()
        {
            // If user selects "Don't show again" type of question
            if (IsDontAskAgainSelected())
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info,
                    MethodBase.GetCurrentMethod().Name + ": the user selected \"Don't ask again\"");
                return false;
            }

            // Days are counted with TimeSpan.Days, which truncates, so 6 days 23 hours counts as
            // 6.
            DateTime currentDate = DateTime.Today;

            // An unparseable install date skips the install delay instead of blocking the toast.
            if (DateTime.TryParseExact(InstalledVersion.InstallDate, "yyyyMMdd", CultureInfo.InvariantCulture,
                    DateTimeStyles.None, out DateTime installDate))
            {
                int installDaysPassed = (currentDate - installDate).Days;

                // Installed 3 days ago with an install delay of 7 gives 3 < 7, so nothing is shown
                // yet.
                if (installDaysPassed < _feedbackConfig.DelayNotificationAfterInstallDays)
                {
                    Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info,
                        MethodBase.GetCurrentMethod().Name + $": too few days since last install: {installDaysPassed}, delay: {_feedbackConfig.DelayNotificationAfterInstallDays}");
                    return false;
                }
            }
            else
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning,
                    MethodBase.GetCurrentMethod().Name + ": cannot parse installation date");
            }

            // Check last time user's been notified
            string notificationLastTime = CytelioRegistry.Instance.FeedbackNotificationLastEventTime;
            // With no saved event time the user has never been prompted, so only the install delay
            // applies.
            if (notificationLastTime == string.Empty)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info,
                    MethodBase.GetCurrentMethod().Name + ": no last notification time saved");
                return true;
            }

            // An unparseable stored time or type lets the toast through instead of blocking it
            // forever.
            if (!DateTime.TryParseExact(notificationLastTime, "o", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime notificationDate))
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning,
                    MethodBase.GetCurrentMethod().Name + ": cannot parse last notification time");
                return true;
            }

            if (!Enum.TryParse(CytelioRegistry.Instance.FeedbackNotificationLastEventType, out UserFeedbackEventType notificationType))
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Warning,
                    MethodBase.GetCurrentMethod().Name + ": cannot parse last notification event type");
                return true;
            }

            // Last snooze 10 days ago with a snooze delay of 14 gives 10 < 14 and false; from day
            // 14 on it returns true, and a delay of 0 always passes.
            int passedDays = (currentDate - notificationDate).Days;
            uint passedDaysFromCfg = GetFeedbackEventDaysDelayFromCfg(notificationType);

            Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info,
                MethodBase.GetCurrentMethod().Name + $": days passed: {passedDays}, last notification event: {notificationType}, delay: {passedDaysFromCfg}");

            if (passedDays < passedDaysFromCfg)
            {
                return false;
            }

            return true;
        }

        public void CheckFeedbackNotification()
        {
            // Both callers in this class hold _notificationMgrLock; the checks run in order:
            // configuration, enable flags, pending timer, delays, then the random draw.
            if (null == _feedbackConfig)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": invalid configuration");
                return;
            }

            if (!_feedbackConfig.IsUserFeedbackEnabled ||
                !_feedbackConfig.IsFeedbackNotificationEnabled)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": disabled by configuration");
                return;
            }

            // A pending toast is not rescheduled, so repeated connects keep the first delay.
            if (_notificationTimer.Enabled)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ": notification timer is already running");
                return;
            }

            if (IsFeedbackNotificationDelayExpired())
            {
                // Draws 1 to 100 inclusive; with probability 25 the draws 1 to 25 pass, so 25
                // percent, while 0 never passes and 100 or more always does.
                int random = new Random().Next(1, 101);
                uint probability = _feedbackConfig.FeedbackNotificationProbabilityPercent;

                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info,
                    MethodBase.GetCurrentMethod().Name + $": random: {random}, probability: {probability}");

                if (random <= probability)
                {
                    // Seconds to milliseconds, e.g. 30 gives 30000 ms.
                    StartNotificationTimer(_feedbackConfig.DelayNotificationAfterEventSec * 1000);
                }
            }
        }

        private void OnNotificationTimerElapsed(object state, ElapsedEventArgs e)
        {
            // The timer fires on a thread-pool thread; the lock covers only this log line, and the
            // publish and toast run outside it.
            lock (_notificationMgrLock)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info,
                    MethodBase.GetCurrentMethod().Name + ": show feedback notification: last event time: " + CytelioRegistry.Instance.FeedbackNotificationLastEventTime +
                    ", last event type: " + CytelioRegistry.Instance.FeedbackNotificationLastEventType +
                    ", last feedback report time: " + CytelioRegistry.Instance.FeedbackNotificationLastReportTime);
            }

            // This publish comes back through SaveNotificationType, which stores the current time
            // as a snooze, so if the user ignores the toast the snooze delay governs the next
            // prompt.
            EventManager.Instance.publish(GuiEvents.FeedbackNotificationEvent, UserFeedbackEventType.SnoozeNotification);

            // The Don't ask button uses background activation, while the body and the Send button
            // carry the send action for OnToastActivated.
            ToastNotificationManager.ShowTextNotificationWithArgs(
                new Dictionary<string, string> { { _toastActionKey, _toastActionSend } },
                Properties.Resources.user_feedback_notification_title,
                Properties.Resources.user_feedback_notification_text,
                false,
                new ToastButton()
                    .SetContent(Properties.Resources.user_feedback_button_send_notification)
                    .AddArgument(_toastActionKey, _toastActionSend),
                new ToastButton()
                    .SetContent(Properties.Resources.user_feedback_button_dont_ask)
                    .AddArgument(_toastActionKey, _toastActionDontAsk)
                    .SetBackgroundActivation());
        }

        private void StartNotificationTimer(uint delay)
        {
            Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + $": delay: {delay} ms");
            // Interval is in milliseconds; Start sets Enabled, which CheckFeedbackNotification
            // reads to avoid scheduling twice.
            _notificationTimer.Interval = delay;
            _notificationTimer.Start();
        }

        private void StopNotificationTimer()
        {
            // Stops and logs only when a toast is pending; otherwise nothing happens.
            if (_notificationTimer.Enabled)
            {
                Log.WriteLineEx(_traceSwitchFeedbackNotificationManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + $": delay: {_notificationTimer.Interval} ms");
                _notificationTimer.Stop();
            }
        }
    }
}
