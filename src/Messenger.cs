/*
 * Keeps one combined delegate per event name in a static dictionary shared program-wide: adding
 * combines, removing strips, and Broadcast invokes what is stored. Broadcasting with no listeners,
 * or with a signature unlike the stored one, does nothing, as the cast yields null.
 */
using System;
using System.Collections.Generic;

public static class Messenger
{
    static Dictionary<string, Delegate> _listeners = new Dictionary<string, Delegate>();

    public static void AddListener(string eventType, Action handler) => _listeners[eventType] = Delegate.Combine(Get(eventType), handler);

    public static void AddListener<T, U>(string eventType, Action<T, U> handler) => _listeners[eventType] = Delegate.Combine(Get(eventType), handler);

    public static void RemoveListener(string eventType, Action handler) => _listeners[eventType] = Delegate.Remove(Get(eventType), handler);

    public static void Broadcast(string eventType) => (Get(eventType) as Action)?.Invoke();

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2) => (Get(eventType) as Action<T, U>)?.Invoke(arg1, arg2);

    static Delegate Get(string eventType) => _listeners.GetValueOrDefault(eventType);
}
