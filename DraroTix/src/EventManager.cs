/*
 * Delivers published events, by key, to callbacks registered on a single shared instance.
 * Callbacks that take only the message and callbacks that take the message plus an extra data
 * object are kept in two separate dictionaries under the same keys, so one publish reaches both
 * kinds. Subscribe and UnSubscribe edit the per-key lists. publish calls the message-only
 * callbacks first and then the data callbacks, each in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace DraroTix
{
    /// <summary>
    /// event manager class
    /// </summary>
    public class EventManager
    {
        /// <summary>
        /// singleton instance maintained in static class property
        /// </summary>
        public static EventManager Instance { get; } = new EventManager();

        static TraceSwitch m_TraceSwitchEventManager = new TraceSwitch("EventManager", "EventManager:");

        /// <summary>
        /// Keys are matched using the key object's Equals and GetHashCode. A key's list stays in
        /// the dictionary, possibly empty, after its callbacks are removed.
        /// </summary>
        Dictionary<object, List<Action<object>>> _subscribers = new Dictionary<object, List<Action<object>>>();
        Dictionary<object, List<Action<object, object>>> _subscribersWithData = new Dictionary<object, List<Action<object, object>>>();

        //
        // API
        //

        public void Subscribe(object key, Action<object> callback, string comments = "")
        {
            Log.WriteLineEx(m_TraceSwitchEventManager, TraceLevel.Verbose, $"Subscribe {key} {comments}");

            if (!_subscribers.TryGetValue(key, out var list))
            {
                list = _subscribers[key] = new List<Action<object>>();
            }

            // There is no duplicate check, so a callback added twice is invoked twice on each
            // publish.
            list.Add(callback);
        }

        public void Subscribe(object key, Action<object, object> callback, string comments = "")
        {
            Log.WriteLineEx(m_TraceSwitchEventManager, TraceLevel.Verbose, $"Subscribe {key} {comments}");

            if(!_subscribersWithData.TryGetValue(key, out var list))
            {
                list = _subscribersWithData[key] = new List<Action<object, object>>();
            }

            list.Add(callback);
        }

        public void UnSubscribe(object key, Action<object> callback, string comments = "")
        {
            Log.WriteLineEx(m_TraceSwitchEventManager, TraceLevel.Verbose, $"UnSubscribe {key} {comments}");

            if (!_subscribers.TryGetValue(key, out var list))
            {
                return;
            }

            // List.Remove drops only the first matching delegate, so a callback subscribed twice
            // needs two calls to remove it; an unknown key or callback does nothing.
            list.Remove(callback);
        }

        public void UnSubscribe(object key, Action<object, object> callback, string comments = "")
        {
            Log.WriteLineEx(m_TraceSwitchEventManager, TraceLevel.Verbose, $"UnSubscribe {key} {comments}");

            if (!_subscribersWithData.TryGetValue(key, out var list))
            {
                return;
            }

            list.Remove(callback);
        }

        public void publish(object key, object message = null)
        {
            // Passes null as the data, so data callbacks receive null as their second argument.
            publish(key, message, null);
        }

        public void publish(object key, object message, object data)
        {
            Log.WriteLineEx(m_TraceSwitchEventManager, TraceLevel.Verbose, $"publish {key} {message} {data}");

            if (_subscribers.TryGetValue(key, out var list))
            {
                // Invokes a copy of the list, so a callback that subscribes or unsubscribes under
                // the same key during publish does not change the list being iterated; such
                // changes take effect on the next publish. An exception from a callback propagates
                // and skips the remaining callbacks.
                var snapshot = new List<Action<object>>(list.ToArray());
                snapshot.ForEach(x => x(message));
            }

            if (_subscribersWithData.TryGetValue(key, out var listWithData))
            {
                var snapshotWithData = new List<Action<object, object>>(listWithData.ToArray());
                snapshotWithData.ForEach(x => x(message, data));
            }
        }
    }
}
