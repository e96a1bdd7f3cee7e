/*
 * Routes messages to callbacks: Register appends a callback to the list kept for its message, and
 * NotifyColleagues calls that list in registration order with the given argument. A message that
 * nothing registered for is silently ignored. There is no way to unregister.
 */
namespace SmartAudio.Core.Mediator
{
    using System;
    using System.Collections.Generic;

    public class MessageMediator
    {
        private readonly Dictionary<Messages, List<Action<object>>> _callbacks = new Dictionary<Messages, List<Action<object>>>();

        #region Public Methods

        public void Register(Messages message, Action<object> callback)
        {
            List<Action<object>> callbacks;
            if (!_callbacks.TryGetValue(message, out callbacks))
            {
                callbacks = new List<Action<object>>();
                _callbacks.Add(message, callbacks);
            }

            // Duplicates are not checked, so a callback registered twice runs twice per
            // notification.
            callbacks.Add(callback);
        }

        public void NotifyColleagues(Messages message)
        {
            // Callbacks of this overload always receive null.
            NotifyColleagues(message, null);
        }

        public void NotifyColleagues(Messages message, object args)
        {
            List<Action<object>> callbacks;
            if (!_callbacks.TryGetValue(message, out callbacks))
            {
                return;
            }

            // a callback may register another (a new HPSlider): call those registered now
            foreach (Action<object> callback in callbacks.ToArray())
            {
                // An exception thrown by a callback propagates to the caller and the remaining
                // callbacks in the list are skipped.
                callback(args);
            }
        }

        #endregion
    }
}
