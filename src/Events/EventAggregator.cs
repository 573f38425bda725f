/*
 * Routes application events to handlers by their exact static type. Subscribe stores each
 * Action<T> in a list keyed by typeof(T), and Publish invokes that list. The Unsubscribe overloads
 * remove one handler, all handlers of one type, or every handler. One shared instance, created on
 * first access, is reachable through Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CydaVik.Events {

    public class EventAggregator : IDisposable, IEventAggregator {
        private static IEventAggregator instance = null;

#pragma warning disable CA1720
        public static IEventAggregator Instance {
            get {
                if (instance == null) {
                    instance = new EventAggregator();
                }
                return instance;
            }
        }
#pragma warning restore CA1720

        private readonly ConcurrentDictionary<Type, List<object>> subscriptions = new ConcurrentDictionary<Type, List<object>>();

        public void Publish<T>(T message) where T : IApplicationEvent {
            if (subscriptions.TryGetValue(typeof(T), out List<object> actions)) {
                if (actions.Count > 0) {
#pragma warning disable CA1851
                    // Handlers are copied under the lock and invoked outside it, so a handler may
                    // subscribe or unsubscribe without disturbing this loop; such changes take
                    // effect on the next Publish.
                    object[] snapshot;
                    lock (actions) {
                        snapshot = actions.ToArray();
                    }
                    // The cast holds because Subscribe only adds Action<T> under typeof(T). Lookup
                    // uses the compile-time T, so publishing as a base type does not reach
                    // subscribers of a derived type. An exception from one handler stops the
                    // remaining ones.
                    snapshot.Cast<Action<T>>().ToList().ForEach(a => a.Invoke(message));
#pragma warning restore CA1851
                }
            }
        }

        public void Subscribe<T>(Action<T> action) where T : IApplicationEvent {
            // Duplicates are kept, so the same delegate subscribed twice runs twice per Publish.
            var list = subscriptions.GetOrAdd(typeof(T), a => new List<object>());
            lock (list) {
                list.Add(action);
            }
        }

        public void Unsubscribe() {
            // Lists are emptied, but their keys stay in the dictionary.
            foreach (var actions in subscriptions.Values) {
                lock (actions) {
                    actions.Clear();
                }
            }
        }

        public void Unsubscribe<T>() where T : IApplicationEvent {
            if (subscriptions.TryGetValue(typeof(T), out List<object> actions)) {
                lock (actions) {
                    actions.Clear();
                }
            }
        }

        public void Unsubscribe<T>(Action<T> action) where T : IApplicationEvent {
            if (subscriptions.TryGetValue(typeof(T), out List<object> actions)) {
                lock (actions) {
                    // Remove drops only the first equal delegate, matched by target and method.
                    actions.Remove(action);
                }
            }
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IDisposable reference; it drops every
        /// key and list.
        /// </summary>
        void IDisposable.Dispose() {
            subscriptions.Clear();
        }
    }
}
