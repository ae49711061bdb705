// Stand-in for StrangeIoC's signals (strange.extensions.signal.impl): listeners added once each, and
// Dispatch calls them with the values.
using System;

namespace strange.extensions.signal.impl
{
    public class Signal<T>
    {
        private Action<T> _listeners;

        public void AddListener(Action<T> callback)
        {
            _listeners -= callback;
            _listeners += callback;
        }

        public void RemoveListener(Action<T> callback)
        {
            _listeners -= callback;
        }

        public void Dispatch(T value)
        {
            _listeners?.Invoke(value);
        }
    }

    public class Signal<T, U, V, W>
    {
        private Action<T, U, V, W> _listeners;

        public void AddListener(Action<T, U, V, W> callback)
        {
            _listeners -= callback;
            _listeners += callback;
        }

        public void RemoveListener(Action<T, U, V, W> callback)
        {
            _listeners -= callback;
        }

        public void Dispatch(T first, U second, V third, W fourth)
        {
            _listeners?.Invoke(first, second, third, fourth);
        }
    }
}
