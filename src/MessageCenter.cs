/*
 * Moves network replies and pushes from the network thread to the main thread. PushMessage
 * enqueues a command id and its bytes under a lock. Update drains the queue every frame and calls
 * the delegate registered for each command. addObsever and removeObserver combine and remove
 * handlers in one multicast delegate per command.
 */
using System.Collections.Generic;

public delegate void Callback_NetMessage_Handle(byte[] msgData);

/// <summary>
/// Hands each reply or push, by command id, to its observers on the main thread.
/// </summary>
public class MessageCenter : Singleton<MessageCenter>
{
    Dictionary<ProtocolCommand, Callback_NetMessage_Handle> _observers = new Dictionary<ProtocolCommand, Callback_NetMessage_Handle>();
    Queue<KeyValuePair<ProtocolCommand, byte[]>> _messages = new Queue<KeyValuePair<ProtocolCommand, byte[]>>();

    public void addObsever(ProtocolCommand command, Callback_NetMessage_Handle handle)
    {
        Callback_NetMessage_Handle handles;
        _observers.TryGetValue(command, out handles);
        // When the command has no entry, TryGetValue leaves handles null, and null plus handle is
        // just handle.
        _observers[command] = handles + handle;
    }

    public void removeObserver(ProtocolCommand command, Callback_NetMessage_Handle handle)
    {
        Callback_NetMessage_Handle handles;
        if (_observers.TryGetValue(command, out handles))
        {
            // Removing the last handler leaves a null entry rather than deleting the key, which is
            // why Update checks for null.
            _observers[command] = handles - handle;
        }
    }

    /// <summary>
    /// Called from the network thread.
    /// </summary>
    public void PushMessage(ProtocolCommand command, byte[] msgData)
    {
        lock (_messages)
        {
            _messages.Enqueue(new KeyValuePair<ProtocolCommand, byte[]>(command, msgData));
        }
    }

    void Update()
    {
        while (true)
        {
            KeyValuePair<ProtocolCommand, byte[]> message;
            lock (_messages)
            {
                if (_messages.Count == 0)
                {
                    return;
                }
                // Handlers run after the lock is released, so the network thread never waits on
                // handler work. Messages with no observer are dropped.
                message = _messages.Dequeue();
            }
            Callback_NetMessage_Handle handles;
            if (_observers.TryGetValue(message.Key, out handles) && handles != null)
            {
                handles(message.Value);
            }
        }
    }
}
