// Stand-in for the game's server: the HTTP side, login/register (POST .../1), the server post (GET .../serverpost), and the routes to Services.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using ProtoBuf;
using ProtoCode;

namespace GameServer
{
    public partial class Server
    {
        void HttpLoop()
        {
            while (_running)
            {
                HttpListenerContext context;
                try
                {
                    context = _http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    HandleHttp(context);
                }
                catch (Exception e)
                {
                    Log("http error: " + e.Message);
                    try
                    {
                        context.Response.StatusCode = 500;
                    }
                    catch (Exception)
                    {
                    }
                }
                try
                {
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        void HandleHttp(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string[] segments = request.Url.AbsolutePath.Trim('/').Split('/');
            string last = segments[segments.Length - 1];
            if (request.HttpMethod == "POST" && last == ((int)ProtocolCommand.protobuf_Login).ToString())
            {
                C2SLogin login = Serializer.Deserialize<C2SLogin>(request.InputStream);
                S2CLogin reply;
                lock (sync)
                {
                    reply = Login(login.LoginInfo);
                }
                MemoryStream body = new MemoryStream();
                Serializer.Serialize(body, reply);
                Write(context.Response, "application/octet-stream", body.ToArray());
            }
            else if (request.HttpMethod == "GET" && last == "serverpost")
            {
                Log("<- serverpost");
                Dictionary<string, object> post = new Dictionary<string, object>
                {
                    { "needForceUpdate", needForceUpdate },
                    { "forceUpdateUrl", forceUpdateUrl },
                    { "showNotice", showNotice },
                    { "noticeTitle", noticeTitle },
                    { "noticeContent", noticeContent },
                    { "ad", ad },
                };
                JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
                Write(context.Response, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonSerializer.Serialize(post, options)));
            }
            else if (request.HttpMethod == "POST" && last == "log")
            {
                TakeLog(request);
            }
            else if (request.HttpMethod == "GET" && segments.Length > 1 && segments[segments.Length - 2] == "live")
            {
                Write(context.Response, "application/octet-stream", HotBundle(last));
            }
            else if (request.HttpMethod == "GET" && last == "translate")
            {
                Write(context.Response, "application/json; charset=utf-8", Translate(request));
            }
            else
            {
                Log("<- " + request.HttpMethod + " " + request.Url.AbsolutePath + ": 404");
                context.Response.StatusCode = 404;
            }
        }

        static void Write(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// LoginInfo is the JSON of {username, password, loginMethod, isRegister, token, channel}.
        /// </summary>
        S2CLogin Login(string loginInfo)
        {
            S2CLogin reply = new S2CLogin();
            JsonElement info;
            try
            {
                info = JsonDocument.Parse(loginInfo).RootElement;
            }
            catch (Exception)
            {
                Log("<- Login with bad LoginInfo: " + loginInfo);
                reply.errCode = NetMessageInfoDefine.unknown_error;
                return reply;
            }
            string username = Text(info, "username");
            string password = Text(info, "password");
            string method = Text(info, "loginMethod");
            bool register = Text(info, "isRegister") == "1" || Text(info, "isRegister") == "true";
            string key = username.Length > 0 ? username : method + Text(info, "token");
            Account account;
            accounts.TryGetValue(key, out account);

            if (register)
            {
                if (key.Length == 0)
                {
                    reply.errCode = NetMessageInfoDefine.S2C_Fail_InvalidAccountName;
                }
                else if (account != null)
                {
                    reply.errCode = NetMessageInfoDefine.S2C_Fail_AccountAlreadyExist;
                }
                else
                {
                    account = CreateAccount(key, password, method);
                }
            }
            else if (method == "Account_EvroLio_UI")
            {
                if (account == null)
                {
                    reply.errCode = NetMessageInfoDefine.S2C_Fail_AccountNotExist;
                }
                else if (account.password != password)
                {
                    reply.errCode = NetMessageInfoDefine.S2C_Fail_WrongPassword;
                }
            }
            else if (account == null)
            {
                account = CreateAccount(key, password, method);
            }
            if (reply.errCode == 0)
            {
                reply.accountId = account.accountId;
            }
            Log("<- Login " + method + (register ? " register " : " ") + key + ": " + (reply.errCode == 0 ? "account " + reply.accountId : "error " + reply.errCode));
            return reply;
        }

        static string Text(JsonElement info, string key)
        {
            JsonElement value;
            if (info.ValueKind != JsonValueKind.Object || !info.TryGetProperty(key, out value))
            {
                return string.Empty;
            }
            switch (value.ValueKind)
            {
                case JsonValueKind.String:
                    return value.GetString();
                case JsonValueKind.Number:
                    return value.GetRawText();
                case JsonValueKind.True:
                    return "true";
                default:
                    return string.Empty;
            }
        }
    }
}
