/*
 * Typed publish and subscribe hub for application events. Handlers register per message type, and
 * removal can target every subscription, one type, or one handler.
 */
using System;

namespace CydaVik.Events
{
    public interface IEventAggregator
    {
        void Publish<T>(T message) where T : IApplicationEvent;

        void Subscribe<T>(Action<T> action) where T : IApplicationEvent;

        void Unsubscribe();

        void Unsubscribe<T>() where T : IApplicationEvent;

        void Unsubscribe<T>(Action<T> action) where T : IApplicationEvent;
    }
}
