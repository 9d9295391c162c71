/*
 * Sends protobuf requests over HTTP. SendMessage starts a coroutine that serializes the message
 * and posts it to the web root followed by the numeric command id. It then waits until the request
 * is done or Const.TimeOutSecond of real time has passed. After hiding the loading box if it was
 * shown, it calls the callback once with the outcome.
 */
using System;
using System.Collections;
using System.IO;
using ProtoBuf;
using UnityEngine;

public class HttpCommand
{
    public class NetResponse
    {
        public bool Succeeded;
        public byte[] msgData;
    }
}

/// <summary>
/// Requests over HTTP (login and register): the protobuf body is POSTed to {web root}/{command id}
/// and the reply body is the answer's protobuf.
/// </summary>
public class HttpManager : Singleton<HttpManager>
{
    public void SendMessage(ProtocolCommand command, IExtensible message, Action<HttpCommand.NetResponse> callback, bool showLoading)
    {
        StartCoroutine(Send(command, message, callback, showLoading));
    }

    IEnumerator Send(ProtocolCommand command, IExtensible message, Action<HttpCommand.NetResponse> callback, bool showLoading)
    {
        if (showLoading)
        {
            Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        }
        // The non-generic serializer is used because the message arrives only as IExtensible.
        MemoryStream body = new MemoryStream();
        Serializer.NonGeneric.Serialize(body, message);
        WWW www = new WWW(ServerManager.s_web_root + "/" + (int)command, body.ToArray());
        // Real time is used, so the timeout is not affected by Time.timeScale.
        float deadline = Time.realtimeSinceStartup + Const.TimeOutSecond;
        while (!www.isDone && Time.realtimeSinceStartup < deadline)
        {
            yield return null;
        }
        if (showLoading)
        {
            Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        }
        HttpCommand.NetResponse response = new HttpCommand.NetResponse();
        // A request that timed out is not done, so it counts as failed and msgData stays null,
        // like a request that returned an error.
        response.Succeeded = www.isDone && string.IsNullOrEmpty(www.error);
        response.msgData = response.Succeeded ? www.bytes : null;
        callback(response);
    }
}
