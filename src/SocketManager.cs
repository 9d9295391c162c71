/*
 * Keeps one TCP connection to the game server, writes framed protobuf messages, and passes
 * received frames to MessageCenter. Connect opens the socket and starts a background reader thread
 * for that connection. SendMessage writes each whole frame under a lock on the stream. When the
 * stream ends or fails, the reader closes its client and retries Connect every 3 seconds for as
 * long as _wantConnected is set.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The game server connection: a TCP stream of frames [int32 body length][int32 command id][protobuf body],
/// big-endian, to the web root's host at the web root's port + 1. A lost connection is dialled again every
/// few seconds; once it is back, isReConnectSucessful is raised for GameLogicManager.
/// </summary>
public class SocketManager
{
    static SocketManager _instance;
    public static SocketManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SocketManager();
            }
            return _instance;
        }
    }

    const int k_reconnectMillisecond = 3000;
    TcpClient _client;
    NetworkStream _stream;
    bool _wantConnected;
    /// <summary>
    /// Set true on the reader thread when a retry succeeds; this class never resets it.
    /// </summary>
    public bool isReConnectSucessful { get; set; }

    public bool IsConnceted
    {
        get { return _client != null && _client.Connected; }
    }

    public void Connect()
    {
        _wantConnected = true;
        if (IsConnceted)
        {
            return;
        }
        try
        {
            Uri root = new Uri(ServerManager.s_web_root);
            TcpClient client = new TcpClient();
            // The game port is the web root's port plus one, so a root on port 8080 connects to
            // 8081. With no port in the URL, Uri uses the scheme default, so http gives 81.
            client.Connect(root.Host, root.Port + 1);
            _client = client;
            _stream = client.GetStream();
            // The thread captures this particular client, so after a reconnect an old reader can
            // tell its own client from the current one.
            Thread reader = new Thread(() => Receive(client));
            reader.IsBackground = true;
            reader.Start();
        }
        catch (Exception e)
        {
            Debug.LogError("[SocketManager] connect failed: " + e.Message);
        }
    }

    public void Close()
    {
        _wantConnected = false;
        if (_client != null)
        {
            _client.Close();
            _client = null;
        }
    }

    public void SendMessage(ProtocolCommand command, IExtensible message)
    {
        if (!IsConnceted)
        {
            Debug.LogError("[SocketManager] not connected, dropped " + command);
            return;
        }
        MemoryStream body = new MemoryStream();
        Serializer.NonGeneric.Serialize(body, message);
        // A frame is the 8-byte header followed by the body. A 5-byte body gives a 13-byte frame,
        // with 5 in bytes 0-3 and the command id in bytes 4-7.
        byte[] frame = new byte[8 + body.Length];
        WriteInt(frame, 0, (int)body.Length);
        WriteInt(frame, 4, (int)command);
        // GetBuffer returns the stream's internal array, which can be longer than the data, so
        // only body.Length bytes are copied.
        Array.Copy(body.GetBuffer(), 0, frame, 8, body.Length);
        try
        {
            // The lock stops frames from different threads interleaving on the stream.
            lock (_stream)
            {
                _stream.Write(frame, 0, frame.Length);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("[SocketManager] send failed: " + e.Message);
        }
    }

    public static T ProtoBuf_Deserialize<T>(byte[] msgData)
    {
        return Serializer.Deserialize<T>(new MemoryStream(msgData));
    }

    /// <summary>
    /// Runs once a dropped connection is back: the session is entered again.
    /// </summary>
    public void DoReconnectEvent()
    {
        Singleton<GameLogicManager>.Instance.ReconnectionGame();
    }

    void Receive(TcpClient client)
    {
        byte[] header = new byte[8];
        try
        {
            NetworkStream stream = client.GetStream();
            while (ReadFull(stream, header))
            {
                byte[] body = new byte[ReadInt(header, 0)];
                if (!ReadFull(stream, body))
                {
                    break;
                }
                Singleton<MessageCenter>.Instance.PushMessage((ProtocolCommand)ReadInt(header, 4), body);
            }
        }
        catch (Exception)
        {
        }
        client.Close();
        // Retries only while a connection is still wanted and no other client has replaced this
        // one. Close clears the flag, and a successful Connect swaps _client; either one ends the
        // loop.
        while (_wantConnected && _client == client)
        {
            Thread.Sleep(k_reconnectMillisecond);
            // Cleared so Connect does not see the dead client as connected. On failure the old
            // client is put back so the loop condition still holds.
            _client = null;
            Connect();
            if (IsConnceted)
            {
                isReConnectSucessful = true;
            }
            else
            {
                _client = client;
            }
        }
    }

    /// <summary>
    /// Loops because a single Read can return fewer bytes than asked for. Returns false when the
    /// peer closes before the buffer is full.
    /// </summary>
    static bool ReadFull(Stream stream, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }

    /// <summary>
    /// Big-endian order: 0x01020304 is written as bytes 01 02 03 04.
    /// </summary>
    static void WriteInt(byte[] buffer, int offset, int value)
    {
        buffer[offset] = (byte)(value >> 24);
        buffer[offset + 1] = (byte)(value >> 16);
        buffer[offset + 2] = (byte)(value >> 8);
        buffer[offset + 3] = (byte)value;
    }

    static int ReadInt(byte[] buffer, int offset)
    {
        return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
    }
}
